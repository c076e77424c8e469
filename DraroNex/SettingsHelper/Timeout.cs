/*
 * Validates the TIMEOUT setting as an integer from 1 to 10000; the settings-changing handler also
 * allows an empty value and cancels anything else.
 */
using System.Configuration;

namespace DraroNex.SettingsHelper;

public static class Timeout
{
    public static bool IsValid(string test, bool emptyAllowed = false)
    {
        if (emptyAllowed) switch (test) { case "": return true; }
        if (int.TryParse(test, out var i))
        {
            // Both bounds are inclusive, so 0 and 10001 fail while 1 and 10000 pass.
            if (i < 1 || i > 10000) return false;
            return true;
        }
        return false;
    }

    public static void SettingChanging(Object? sender, SettingChangingEventArgs e)
    {
        if (e.SettingName != "TIMEOUT") return; // check only this setting
        if (IsValid(e.NewValue.ToString() ?? string.Empty, true)) return; // proceed only if new value is bad
        
        e.Cancel = true;
    }
}
