/*
 * Validates the TERMINATOR setting as empty or an integer from 0 to 255; the settings-changing
 * handler cancels anything else, and Values lists two preset codes.
 */
using System.Configuration;

namespace DraroNex.SettingsHelper;

public static class Terminator
{
    public static bool IsValid(string test, bool emptyAllowed = true)
    {
        if (emptyAllowed) switch (test) { case "": return true; }
        // The 0 to 255 range keeps the value comparable with the single byte the line readers in
        // Utility check against it.
        return int.TryParse(test, out var i) && i is >= 0 and <= 255;
    }

    public static void SettingChanging(Object? sender, SettingChangingEventArgs e)
    {
        if (e.SettingName != "TERMINATOR") return; // check only this setting
        if (IsValid(e.NewValue.ToString() ?? string.Empty, true)) return; // proceed only if new value is bad
        
        e.Cancel = true;
    }
    
    public static int[] Values { get; } = [10, 13];
}
