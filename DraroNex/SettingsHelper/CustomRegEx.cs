using System.Text.RegularExpressions;

namespace DraroNex.SettingsHelper;

public static class CustomRegEx
{
    /// <summary>
    /// Determines if a regular expression is valid.
    /// </summary>
    /// <param name="customRegEx">The regular expression to check.</param>
    /// <returns>True if the regular expression is valid, false otherwise.</returns>
    public static (bool, string) IsValid(string customRegEx)
    {
        if (customRegEx.Length == 0)
            return (true, string.Empty);

        // An empty pattern counts as valid and returns no message.
        try
        {
            _ = new Regex(customRegEx, RegexOptions.CultureInvariant); //valid reg ex
            // Needs "(" not followed by "?", so "(\d+)" passes but "(?:\d+)" alone fails. The
            // returned string carries the error message.
            if (Regex.IsMatch(customRegEx, "\\([^?].*?\\)"))
                return (true, string.Empty); //contains parentheses, for reg ex data
            return (false, $"\"{customRegEx}\" - must contain a capturing group (matched subexpression).");
        }
        catch (Exception e) //not a valid reg ex
        {
            return (false, e.Message);  
        }
    }
}
