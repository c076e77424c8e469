/*
 * Valid parity names are exactly the System.IO.Ports.Parity enum member names.
 */
namespace DraroNex.SettingsHelper;

public static class Parity
{
    public static string[] Values => Enum.GetNames(typeof(System.IO.Ports.Parity));
    public static bool IsValid(string test) => Values.Contains(test);
}
