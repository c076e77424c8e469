/*
 * Valid handshake names are exactly the System.IO.Ports.Handshake enum member names.
 */
namespace DraroNex.SettingsHelper;

public static class Handshake
{
    public static string[] Values => Enum.GetNames(typeof(System.IO.Ports.Handshake));
    public static bool IsValid(string test) => Values.Contains(test);
}
