/*
 * Maps displayed output method labels to stored keys; validity checks the stored key such as
 * "gidei", not the label.
 */
namespace DraroNex.SettingsHelper;

public static class OutputMethodSetting
{
    public static bool IsValid(string test) => OutputMethod.Values.Contains(test);

    public static Dictionary<string /* gui value */, string /* stored value*/> OutputMethod { get; } = new()
        { { "Default", "default" }, { "GIDEI (experimental)", "gidei" } };
}
