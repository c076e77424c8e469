/*
 * Accepts non-empty hex text only if turning it into bytes, decoding with the encoding and
 * re-rendering as hex reproduces it exactly.
 */
using System.Text;

namespace DraroNex.SettingsHelper;

public static class HexString
{
    public static bool IsValid(string hexStringCandidate, Encoding encoding)
    {
        if (string.IsNullOrEmpty(hexStringCandidate))
            return false;
        return (encoding.GetString(hexStringCandidate.ToBytes(' ')).ToHex()).Equals(hexStringCandidate);
    }
}
