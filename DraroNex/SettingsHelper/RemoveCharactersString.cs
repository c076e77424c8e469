/*
 * Accepts empty text, any text under UTF-16, or text that survives encoding to bytes and decoding
 * back unchanged.
 */
using System.Text;

namespace DraroNex.SettingsHelper;

public static class RemoveCharactersString
{
    public static bool IsValid(string text, Encoding encoding)
    {
        if (string.IsNullOrEmpty(text)) return true;
        if (Equals(encoding, Encoding.Unicode)) return true;
        return encoding.GetString(encoding.GetBytes(text)).Equals(text);
    }
}
