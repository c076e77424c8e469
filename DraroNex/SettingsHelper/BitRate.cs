/*
 * Validates bit rate text as a positive integer and lists the standard rates offered.
 */
namespace DraroNex.SettingsHelper;

public static class BitRate
{
    public static bool IsValid(string test)
    {
        return int.TryParse(test, out var i) && i > 0;
    }
    public static int[] Values { get; } = [110, 150, 300, 600, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200, 230400,
        460800, 921600];
}
