/*
 * Accepts "None" or a time format that can format the current time and then parse that text back
 * with the same culture info; a format that fails either step is rejected.
 */
using System.Globalization;

namespace DraroNex.SettingsHelper;

public static class TimeFormat
{
    public static bool IsValid(string test, DateTimeFormatInfo dtfi)
    {
        if (test == "None") return true;
        try
        {
            _ = DateTime.ParseExact(DateTime.Now.ToString(test, dtfi), test, dtfi);
            return true;
        }
        catch (FormatException)
        {
            return false;
        }
    }

    public static string[] Values { get; } = ["None", "HH:mm:ss", "HH:mm:ss.fff", "HH:mm:ss,fff"];
}
