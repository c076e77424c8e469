/*
 * Runs ScriptLoop against a fake device on a loopback TCP connection. The first test types script
 * results into a separate window through KeyboardOutput and checks the event log. The second keeps
 * results in a Session.Recorder to check blank lines, empty results, cancellation and a script
 * that does not compile. Each loop task is awaited at the end to see how it ends.
 */
using System.Net.Sockets;
using System.Text;
using Microsoft.CodeAnalysis.Scripting;
using DraroNex;

namespace _232key_Pro.Tests;

public class SessionTests
{
    [Fact]
    public Task Tcp_session_types_the_script_result_and_logs_each_line() => Ui.Run(async () =>
    {
        Form1 form = await Ui.ShowForm1();
        using Form target = new() { Text = "target" };
        TextBox box = new() { Multiline = true, Dock = DockStyle.Fill };
        target.Controls.Add(box);
        target.Show();
        // The multiline box in its own focused window receives the typed text.
        Session.Focus(target);
        box.Focus();

        using CancellationTokenSource cts = new();
        (TcpClientInput input, TcpClient device) = await Session.ConnectTcp(cts);
        Progress<ProgressReport> progress = new(form.eventLogUpdater.UpdateProgress);
        using KeyboardOutput output = new("default");
        // The script appends | and a line break to each extracted value.
        Task loop = new ScriptLoop(input, output, Session.Host("return value + \"|\\n\";"), cts, Session.DeviceRegex("GENERIC"),
            true, null, progress, true).ComplexReadWriteLoop();

        Session.Send(device, "ST,GS, 12.34,kg\n   \nno value\nUS,+0005.259  N\n");
        await Ui.Until(() => box.Text.Contains("+0005.259|"));
        await Ui.Until(() => box.Lines.Length == 3);
        // Only the two lines that match the GENERIC pattern type text. The last, empty entry is
        // the line after the final break.
        Assert.Equal([" 12.34|", "+0005.259|", ""], box.Lines);

        RichTextBox log = Session.EventLog(form);
        // Received lines appear in the log with the line feed as <10>. The unmatched line is
        // logged, but the blank one is not.
        await Ui.Until(() => log.Text.Contains("US,+0005.259  N<10>"));
        Assert.Contains(": ST,GS, 12.34,kg<10>", log.Text);
        Assert.Contains(": no value<10>", log.Text);
        Assert.DoesNotContain(":    <10>", log.Text);
        // Within the logged line, the extracted value is bold and the rest of the line is not.
        log.Select(log.Text.IndexOf("12.34"), 5);
        Assert.True(log.SelectionFont.Bold);
        log.Select(log.Text.IndexOf("ST,GS"), 5);
        Assert.False(log.SelectionFont.Bold);

        device.Close();
        // When the device side is closed, the loop ends with this IOException.
        IOException closed = await Assert.ThrowsAsync<IOException>(() => loop);
        Assert.Equal("Remote end closed the connection", closed.Message);
    });

    [Fact]
    public async Task Loop_rules_blank_lines_scripts_and_cancel()
    {
        using CancellationTokenSource cts = new();
        (TcpClientInput input, TcpClient device) = await Session.ConnectTcp(cts);
        Session.Recorder output = new();
        List<ProgressReport> reports = [];
        Progress<ProgressReport> progress = new(r => { lock (reports) reports.Add(r); });
        Task loop = new ScriptLoop(input, output, Session.Host("return value == \"2\" ? \"\" : value;"), cts,
            Session.DeviceRegex("GENERIC"), true, null, progress, false).ComplexReadWriteLoop();

        Session.Send(device, "   \n2\n3\n");
        // All three lines are reported, the blank one as an empty string, but only 3 reaches the
        // output: the blank line and the empty script result for 2 write nothing.
        await Ui.Until(() => output.Lines.Count == 1 && reports.Count == 3);
        Assert.Equal("3", output.Lines.Single());
        // The captured data is sorted before comparison because Progress callbacks run on the
        // thread pool here and may arrive in any order.
        Assert.Equal(["", "2", "3"], reports.Select(r => r.CapturedData).OrderBy(value => value));

        cts.Cancel();
        Session.Send(device, "4\n");
        // After cancellation, the next line makes the loop end with an OperationCanceledException
        // or a subtype.
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => loop);

        using CancellationTokenSource cts2 = new();
        (input, device) = await Session.ConnectTcp(cts2);
        loop = new ScriptLoop(input, output, Session.Host("return valu;"), cts2, Session.DeviceRegex("GENERIC"),
            false, null, progress, true).ComplexReadWriteLoop();
        Session.Send(device, "5\n");
        // valu is not defined, so the script fails to compile once a line arrives, and the loop
        // ends with an error that names it.
        CompilationErrorException error = await Assert.ThrowsAsync<CompilationErrorException>(() => loop);
        Assert.Contains("valu", error.Message);
    }
}
