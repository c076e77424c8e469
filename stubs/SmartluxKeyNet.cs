// Stand-in for the SmartluxKeyNet keystroke library, which no registry serves. The keyboard is a
// device: here the text is typed into the focused X window with xdotool (Debian package xdotool).
using System.Diagnostics;

namespace SmartluxKeyNet;

public static class Unmanaged
{
    /// <summary>
    /// Types text into the focused window; each line break (CR LF, LF or CR) is the Return key.
    /// A failure throws with its reason.
    /// </summary>
    public static void SendString(string text)
    {
        string[] lines = text.Split(["\r\n", "\n", "\r"], StringSplitOptions.None);
        for (int i = 0; i < lines.Length; i++)
        {
            if (i > 0) Xdotool("key", "Return");
            if (lines[i].Length > 0) Xdotool("type", "--", lines[i]);
        }
    }

    /// <summary>
    /// X has no GIDEI, so this types as SendString does.
    /// </summary>
    public static void SendStringGidei(string text) => SendString(text);

    private static void Xdotool(params string[] args)
    {
        ProcessStartInfo start = new("xdotool", string.Join(" ", args.Select(Quote)))
        {
            UseShellExecute = false,
            RedirectStandardError = true
        };
        try
        {
            using Process process = Process.Start(start)!;
            string error = process.StandardError.ReadToEnd();
            process.WaitForExit();
            if (process.ExitCode != 0)
                throw new InvalidOperationException($"xdotool failed ({process.ExitCode}): {error.Trim()}");
        }
        catch (System.ComponentModel.Win32Exception ex)
        {
            throw new InvalidOperationException("xdotool could not be started: " + ex.Message, ex);
        }
    }

    private static string Quote(string arg) => "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
}
