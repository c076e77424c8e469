/*
 * Drives hotkey polling end to end. The form's private fields are filled as the in-code note
 * describes, with the MT_SICS command and a TcpClientInput connected to a local listener that
 * plays the device. A real chord sent through xdotool makes the form send the command bytes over
 * TCP and log them. After the input is closed, the next chord puts an error in the event log.
 */
using System.Net.Sockets;
using System.Text;
using CSRegisterHotkey;
using DraroNex;

namespace _232key_Pro.Tests;

public class PollingTests
{
    [Fact]
    public Task Hotkey_sends_the_command_and_a_failed_poll_reaches_the_event_log() => Ui.Run(async () =>
    {
        Form1 form = await Ui.ShowForm1();
        using CancellationTokenSource cts = new();
        (TcpClientInput input, TcpClient device) = await Session.ConnectTcp(cts);

        // What StartLogging sets up for polling, with the command of "Mettler Toledo (MT-SICS)".
        byte[] command = Device.ByName("MT_SICS").Command.ToBytes(' ');
        // The command as text with control characters in <code> form, which matches what the event
        // log shows.
        string echo = Utility.TransformControlChars(Encoding.ASCII.GetString(command), Encoding.ASCII);
        // The private static handler is bound as a delegate and placed in State, so a failed poll
        // goes through the form's own handling.
        Action<object> handler = (Action<object>)Delegate.CreateDelegate(typeof(Action<object>),
            typeof(Form1).GetMethod("HandleExceptionFromTimer", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)!);
        Ui.Set(form, "state", new State(SynchronizationContext.Current!, new Progress<ProgressReport>(form.eventLogUpdater.UpdateProgress), command, echo, handler));
        Ui.Set(form, "running", true);
        Ui.Set(form, "pollDevice", (Action<State>)input.CommandTimerTickAsync);
        // The first slot starts as null and receives the HotKeyRegister, which is disposed at the
        // end.
        object?[] args = [null, Keys.Control | Keys.Shift | Keys.P];
        Assert.True((bool)typeof(Form1).GetMethod("RegisterHotKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!.Invoke(form, args)!);

        Session.Focus(form);
        Session.Key("ctrl+shift+p");
        byte[] received = new byte[4];
        int count = 0;
        while (count < 4) count += await device.GetStream().ReadAsync(received, count, 4 - count);
        Assert.Equal("SI\r\n", Encoding.ASCII.GetString(received));
        RichTextBox log = Session.EventLog(form);
        await Ui.Until(() => log.Text.Contains(": SI<13><10>"));

        // With the input closed, the next poll fails and its error appears in the log.
        input.Close();
        Session.Key("ctrl+shift+p");
        await Ui.Until(() => log.Text.Contains("Error: "));

        ((HotKeyRegister)args[0]!).Dispose();
        Ui.Set(form, "running", false);
    });
}
