using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using DraroNex;
using PribeNo;

namespace _232key_Pro.Tests;

/// <summary>
/// The pieces of a logging session as StartLogging joins them, for the tries behind the licence
/// check.
/// </summary>
internal static class Session
{
    /// <summary>
    /// StartLogging's usings and its legacy line, put before the user's script.
    /// </summary>
    public static ScriptingHost Host(string script) => new(@"using System;
                    using System.Text;
                    using System.IO;
                    using System.Globalization;
                    using DraroNex;
                    using System.Text.RegularExpressions;
                    using System.Linq;
                    using System.Threading.Tasks;" + "string match=value;" + script);

    /// <summary>
    /// Gives the window the X input focus, which Xvfb with no window manager leaves to the pointer.
    /// </summary>
    public static void Focus(Form window)
    {
        window.Activate();
        System.Diagnostics.Process.Start("xdotool", "windowfocus --sync " + window.Handle.ToInt64())!.WaitForExit(5000);
    }

    public static void Key(string keys) => System.Diagnostics.Process.Start("xdotool", "key " + keys)!.WaitForExit();

    public static Regex DeviceRegex(string device) => new(Device.ByName(device).Pattern, RegexOptions.Compiled | RegexOptions.CultureInvariant);

    /// <summary>
    /// A device on 127.0.0.1 and a TcpClientInput connected to it.
    /// </summary>
    public static async Task<(TcpClientInput Input, TcpClient Device)> ConnectTcp(CancellationTokenSource cts)
    {
        TcpListener listener = new(IPAddress.Loopback, 0);
        listener.Start();
        Task<TcpClient> accept = listener.AcceptTcpClientAsync();
        TcpClientInput input = new(Encoding.ASCII, "10", cts.Token);
        await input.ConnectAsync("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, cts.Token);
        TcpClient device = await accept;
        listener.Stop();
        return (input, device);
    }

    public static void Send(TcpClient device, string text)
    {
        byte[] bytes = Encoding.ASCII.GetBytes(text);
        device.GetStream().Write(bytes, 0, bytes.Length);
    }

    /// <summary>
    /// The text of the event log of a shown Form1.
    /// </summary>
    public static RichTextBox EventLog(Form1 form) => Ui.Get<RichTextBox>(form, "EventLogRichTextBox");

    /// <summary>
    /// An output that keeps what it is given, where a test does not type.
    /// </summary>
    public class Recorder : IOutput
    {
        public readonly List<string> Lines = [];
        public Task OutputAsync(Line line)
        {
            Output(line);
            return Task.CompletedTask;
        }
        public void Output(Line line)
        {
            lock (Lines) Lines.Add(line.Data);
        }
        public void Dispose()
        {
        }
    }
}
