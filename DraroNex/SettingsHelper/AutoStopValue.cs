/*
 * Validates the two auto-stop threshold settings: empty text passes, otherwise it must be an
 * invariant-culture decimal written exactly as that decimal prints itself, and the
 * settings-changing handler cancels any other new value.
 */
using System.Configuration;
using System.Globalization;

namespace DraroNex.SettingsHelper;

public static class AutoStopValue
{
    public static bool IsValid(string test)
    {
        if (test.Length == 0) return true;
        if (!decimal.TryParse(test, NumberStyles.Number, CultureInfo.InvariantCulture, out var result)) return false;
        // Rejects text that parses but is written differently, e.g. "1,000" parses to 1000 but
        // "1000" differs, and "+5" differs from "5".
        if (test != result.ToString(CultureInfo.InvariantCulture)) return false; // normalize
        return true;
    }

    public static void SettingChanging(Object? sender, SettingChangingEventArgs e)
    {
        if (e.SettingName is not ("AUTOSTOPLESSTHAN" or "AUTOSTOPGREATERTHAN")) return; // check only this setting
        if (IsValid(e.NewValue.ToString() ?? string.Empty)) return; // proceed only if new value is bad

        e.Cancel = true;
    }
}
