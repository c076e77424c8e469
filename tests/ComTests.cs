/*
 * Integration tests of serial input over a pty pair that socat creates for each test instance and
 * kills on Dispose. The first test drives ComInput and ScriptLoop directly against the peer end.
 * The second test drives Form1's auto-detect dialog through the Ui helpers.
 */
using System.Diagnostics;
using System.Text;
using DraroNex;

namespace _232key_Pro.Tests;

/// <summary>
/// A socat pty pair stands in for the cable: the program opens /dev/ttyUSB7 and the test plays the
/// device at the peer. The test host runs with stubs/ptyshim.so in LD_PRELOAD (see README).
/// </summary>
public sealed class ComTests : IDisposable
{
    private const string Port = "/dev/ttyUSB7";
    private readonly string peer = Path.Combine(Path.GetTempPath(), "232key-peer");
    private readonly Process socat;

    public ComTests()
    {
        // Links left from an earlier run are removed first, so the wait below sees only the new
        // ones.
        File.Delete(Port);
        File.Delete(peer);
        socat = Process.Start("socat", $"pty,raw,echo=0,link={Port} pty,raw,echo=0,link={peer}")!;
        // Waits at most 100 × 50 ms = 5 s. If the links never appear, the constructor still
        // returns and the test fails later when it opens them.
        for (int i = 0; i < 100 && !(File.Exists(Port) && File.Exists(peer)); i++) Thread.Sleep(50);
    }

    public void Dispose()
    {
        socat.Kill();
        socat.WaitForExit();
    }

    [Fact]
    public async Task Com_session_reads_with_the_device_line_settings_and_stops_on_cancel()
    {
        using CancellationTokenSource cts = new();
        using ComInput input = new(Encoding.ASCII, "10", cts.Token);
        // RTS is asked for together with the RequestToSend handshake, so it is left unset and the
        // message comes back. The empty read timeout leaves reads blocking.
        string message = input.Connect(Port, 2400, "Even", 7, "One", "RequestToSend", false, true, 500, "");
        Assert.Equal("RTS is controlled by the flow control and was not set.", message);
        Assert.Equal($"Connected to {Port}: 2400 bits/s, 7 data bits, parity Even, stop bits One, flow control RequestToSend", input.StatusMessage());

        using FileStream device = new(peer, FileMode.Open, FileAccess.ReadWrite);
        Session.Recorder output = new();
        // The script appends "|" to the captured value, so each output line ends with "|".
        Task loop = new ScriptLoop(input, output, Session.Host("return value + \"|\";"), cts, Session.DeviceRegex("AND"),
            false, null, new Progress<ProgressReport>(), true).ComplexReadWriteLoop();
        // Three lines are written, but the assertion below expects output for only the first and
        // third.
        byte[] data = Encoding.ASCII.GetBytes("ST, +00012.34 kg\r\nST, 12345.67 kg\r\nUS, -00012,45 g\r\n");
        device.Write(data, 0, data.Length);
        device.Flush();
        await Ui.Until(() => output.Lines.Count == 2);
        Assert.Equal(["+00012.34|", "-00012,45|"], output.Lines);

        // The loop is now blocked in ReadLineAsync with no more data; cancelling must still end it
        // with OperationCanceledException.
        cts.Cancel();
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => loop);
    }

    [Fact]
    public Task Auto_detect_lists_each_port_and_selects_the_best() => Ui.Run(async () =>
    {
        Form1 form = await Ui.ShowForm1();
        Ui.Get<TabControl>(form, "TabControl").SelectedTab = Ui.Get<TabPage>(form, "DeviceTab");
        Ui.Get<RadioButton>(form, "ComRadioButton").Checked = true;
        // The click is posted rather than called, so this method goes on to wait for the dialog
        // while the click runs.
        form.BeginInvoke(() => Ui.Get<Button>(form, "AutoDetectButton").PerformClick());
        await Ui.Until(() => Application.OpenForms.OfType<AutoPortDialog>().Any());
        AutoPortDialog dialog = Application.OpenForms.OfType<AutoPortDialog>().Single();
        ListBox list = dialog.Controls.OfType<ListBox>().Single();
        await Ui.Until(() => list.Items.Cast<string>().Any(item => item.StartsWith("Best port") || item.StartsWith("Could not")));
        Assert.Contains($"Testing {Port}...", list.Items.Cast<string>());
        Assert.Contains($"{Port}: confidence 3", list.Items.Cast<string>());
        // Other ports of the machine may answer as well; the first with the highest score wins.
        string best = list.Items.Cast<string>().Last();
        Assert.StartsWith("Best port: ", best);
        // "Best port: /dev/ttyUSB7" splits into "Best", "port:", "/dev/ttyUSB7", so index 2 is the
        // port name.
        Assert.Equal(best.Split(' ')[2], Ui.Get<ComboBox>(form, "ComPortComboBox").SelectedValue);
        dialog.Controls.OfType<Button>().Single().PerformClick();
        await Ui.Until(() => !dialog.Visible);
        Ui.ResetSettings(form);
    });
}
