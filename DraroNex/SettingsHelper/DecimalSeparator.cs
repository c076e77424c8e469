/*
 * Accepts only the names listed in Values, "Dot" or "Comma".
 */
namespace DraroNex.SettingsHelper;

public static class DecimalSeparator
{
    public static bool IsValid(string test) => Values.Contains(test);
    public static string[] Values { get; } = ["Dot", "Comma"];
}
