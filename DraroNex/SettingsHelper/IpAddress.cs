/*
 * Treats any non-empty text as a valid IP address setting.
 */
namespace DraroNex.SettingsHelper;

public static class IpAddress
{
    public static bool IsValid(string test)
    {
        return !string.IsNullOrEmpty(test);
    }
}
