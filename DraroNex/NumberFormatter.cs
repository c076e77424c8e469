namespace DraroNex;

/// <summary>
/// Part of the DraroNex assembly that ScriptingHost hands to every script, which imports the
/// DraroNex namespace.
/// </summary>
public static class NumberFormatter
{
}
