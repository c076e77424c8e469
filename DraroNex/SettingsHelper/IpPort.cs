using System.Configuration;

namespace DraroNex.SettingsHelper;

public static class IpPort
{
    /// <summary>
    /// TCP port range 1..65535; 0 and non-numbers fail.
    /// </summary>
    public static bool IsValid(string test)
    {
        if (!int.TryParse(test, out var i)) return false;
        if (i is < 1 or > 65535) return false;
        return true;
    }

    /// <summary>
    /// Cancels an IPPORT change outside 1..65535 or non-numeric.
    /// </summary>
    public static void SettingChanging(Object? sender, SettingChangingEventArgs e)
    {
        if (e.SettingName != "IPPORT") return; // check only this setting
        if (IsValid(e.NewValue.ToString() ?? string.Empty)) return; // proceed only if new value is bad
        
        e.Cancel = true;
    }
}
