/*
 * Accepts only "Raw TCP", the single protocol listed in Values.
 */
namespace DraroNex.SettingsHelper;

public static class IpProtocol
{
    public static bool IsValid(string test) => Values.Contains(test);

    public static string[] Values { get; } = ["Raw TCP"];
}
