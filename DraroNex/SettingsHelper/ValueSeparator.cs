/*
 * Accepts only "Comma", "Semicolon" or "Tab", as listed in Values.
 */
namespace DraroNex.SettingsHelper;

public static class ValueSeparator
{
    public static bool IsValid(string test) => Values.Contains(test);

    public static string[] Values { get; } = ["Comma", "Semicolon", "Tab"];
}
