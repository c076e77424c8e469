/*
 * Validates the SIZE setting as an integer from 1 to 1048576; the settings-changing handler also
 * allows an empty value and cancels anything else.
 */
using System.Configuration;

namespace DraroNex.SettingsHelper;

public static class Size
{
    public static bool IsValid(string test, bool emptyAllowed = false)
    {
        if (emptyAllowed && test == string.Empty) return true;
        if (int.TryParse(test, out var i))
        {
            // Both bounds are inclusive: 0 fails, 1 and 1048576 pass, 1048577 fails.
            if (i < 1 || i > 1048576) return false;
            return true;
        }
        return false;
    }

    public static void SettingChanging(Object? sender, SettingChangingEventArgs e)
    {
        if (e.SettingName != "SIZE") return; // check only this setting
        if (IsValid(e.NewValue.ToString() ?? string.Empty, true)) return; // proceed only if new value is bad
        
        e.Cancel = true;
    }
}
