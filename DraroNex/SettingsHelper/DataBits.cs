/*
 * Validates data bits as a positive integer; offers seven or eight.
 */
namespace DraroNex.SettingsHelper;

public static class DataBits
{
    public static bool IsValid(string test)
    {
        return int.TryParse(test, out var i) && i > 0;
    }

    public static int[] Values { get; } = [7, 8];
}
