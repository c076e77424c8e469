/*
 * Maps displayed encoding names to stored encoding names; validity checks the stored name such as
 * "utf-8", not the displayed one.
 */
namespace DraroNex.SettingsHelper;

public static class EncodingSetting
{
    public static bool IsValid(string test) => Encodings.Values.Contains(test);
    
    public static Dictionary<string /* gui value */, string /* stored value*/> Encodings { get; } = new()
        { { "ASCII", "us-ascii" }, { "UTF-8", "utf-8" }, { "ISO-8859-1", "iso-8859-1" } };
}
