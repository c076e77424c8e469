/*
 * Exercises the main window on Ui's shared UI thread. Each test takes the one shown Form1 from
 * Ui.ShowForm1, changes Settings.Default or clicks controls found by field name through
 * reflection, and checks what the window shows. Settings are process-wide and the window stays
 * bound to them, so each test here ends with Ui.ResetSettings, leaving defaults for the next test.
 * Ui closes message boxes and collects their titles and texts in Ui.Dialogs, which a test clears
 * before an action whose dialog it checks.
 */
using System.ComponentModel;
using _232key_Pro.Properties;

namespace _232key_Pro.Tests;

public class Form1Tests
{
    [Fact]
    public Task Main_window_shows_tabs_version_about_and_keeps_KEYS2() => Ui.Run(async () =>
    {
        // A revoked-license list with one entry is stored in KEYS2, so that the test can later
        // check that the window leaves this very object in place.
        SmartluxSimpleLc.RevokedLicenses revoked = new() { licenseArray = [new() { key = "K" }] };
        Settings.Default.KEYS2 = revoked;
        Form1 form = await Ui.ShowForm1();
        // The seven tab captions in display order.
        Assert.Equal(["Start", "Input", "Control", "Script", "Settings", "License", "About"],
            Ui.Get<TabControl>(form, "TabControl").TabPages.Cast<TabPage>().Select(p => p.Text));
        // With no valid license, the version text carries the EXPIRED suffix in both the label and
        // the status strip.
        Assert.Equal("232key Pro 2.0.0 EXPIRED", Ui.Get<Label>(form, "VersionLabel").Text);
        Assert.Equal("232key Pro 2.0.0 EXPIRED", Ui.Get<ToolStripStatusLabel>(form, "ToolStripStatusLabel").Text);
        string about = Ui.Get<RichTextBox>(form, "AboutRichTextBox").Text;
        Assert.StartsWith("232key Pro reads", about);
        // The about text ends with the settings path that Ui.ShowForm1 passes to the Form1
        // constructor.
        Assert.EndsWith("Settings file: /tmp/user.config", about);
        Assert.NotNull(form.Icon);
        // Lets queued work on the message loop run for 200 ms before checking KEYS2.
        await Task.Delay(200);
        // Assert.Same checks reference identity, so KEYS2 must be the same object and not a new
        // object with equal contents.
        Assert.Same(revoked, Settings.Default.KEYS2);
        Ui.ResetSettings(form);
    });

    [Fact]
    public Task Start_tab_buttons_follow_the_settings() => Ui.Run(async () =>
    {
        Form1 form = await Ui.ShowForm1();
        Button device = Ui.Get<Button>(form, "DeviceButton"), file = Ui.Get<Button>(form, "FileButton"), timer = Ui.Get<Button>(form, "TimerButton");
        // Each assert follows its assignment with no await between them, so the button texts are
        // updated during the assignment itself.
        Settings.Default.COMPORT = "/dev/ttyS0";
        Assert.Equal("Generic measuring instrument on /dev/ttyS0", device.Text);
        Settings.Default.DEVICE = "AND";
        Settings.Default.USECOM = false;
        // After the switch to TCP, the text shows the default host and port instead of the COM
        // port.
        Assert.Equal("A&D on localhost:10001", device.Text);

        Assert.Equal("Using the script from the Script tab", file.Text);
        Settings.Default.USEFILE = true;
        // With USEFILE on, the text asks for a file until FILE is set, and then it shows only the
        // file name.
        Assert.Equal("Choose a script file or edit script", file.Text);
        Settings.Default.FILE = "/home/user/scale.csx";
        Assert.Equal("Script file scale.csx", file.Text);

        Settings.Default.POLLINGENABLED = true;
        // With polling on, the timer button names the hotkey, which is F9 by default.
        Assert.Equal("Polling with F9", timer.Text);
        Ui.ResetSettings(form);
    });

    [Fact]
    public Task Control_tab_default_command_and_hotkey() => Ui.Run(async () =>
    {
        Form1 form = await Ui.ShowForm1();
        Ui.Get<TabControl>(form, "TabControl").SelectedTab = Ui.Get<TabPage>(form, "TimerTab");
        Settings.Default.POLLINGENABLED = true;
        SetDefaultCommandButton button = Ui.Get<SetDefaultCommandButton>(form, "SetDefaultCommandButton");
        Settings.Default.DEVICE = "MYWEIGH_ULTRA2";
        // The button is enabled only for a device with a default command: it is off for
        // MYWEIGH_ULTRA2 and on for MT_SICS.
        Assert.False(button.Enabled);
        Settings.Default.DEVICE = "MT_SICS";
        Assert.True(button.Enabled);
        button.PerformClick();
        // A click fills both command boxes: the hex box shows space-separated bytes, and the ASCII
        // box shows control characters as <code>, so 0D 0A appears as <13><10>.
        Assert.Equal("53 49 0D 0A", Ui.Get<TextBox>(form, "CommandTextBoxHex").Text);
        Assert.Equal("SI<13><10>", Ui.Get<TextBox>(form, "CommandTextBoxAscii").Text);

        TextBox hotkey = Ui.Get<TextBox>(form, "HotkeyTextBox");
        // The key handler is called directly. The chord with modifiers is stored, and the plain A
        // that follows does not replace it in HOTKEY.
        Ui.Call(form, "HotkeyTextBox_KeyDown", hotkey, new KeyEventArgs(Keys.Control | Keys.Shift | Keys.P));
        Ui.Call(form, "HotkeyTextBox_KeyDown", hotkey, new KeyEventArgs(Keys.A));
        Assert.Equal(Keys.Control | Keys.Shift | Keys.P, Settings.Default.HOTKEY);
        Assert.Equal("Polling with Ctrl+Shift+P", Ui.Get<Button>(form, "TimerButton").Text);
        Ui.ResetSettings(form);
    });

    [Fact]
    public Task Input_fields_are_checked_and_marked() => Ui.Run(async () =>
    {
        Form1 form = await Ui.ShowForm1();
        Ui.Get<TabControl>(form, "TabControl").SelectedTab = Ui.Get<TabPage>(form, "DeviceTab");
        Ui.Get<RadioButton>(form, "TcpRadioButton").Checked = true;
        TextBox port = Ui.Get<TextBox>(form, "IpPortTextBox");
        port.Text = "0";
        // With TCP selected, ValidateChildren checks the port: 0 is outside 1 to 65535, so the
        // error is set and IPPORT keeps 10001 instead of the bad value.
        form.ValidateChildren();
        Assert.Equal("Port number from 1 to 65535", Ui.Get<ErrorProvider>(form, "errorProvider").GetError(port));
        Assert.Equal("10001", Settings.Default.IPPORT);
        port.Text = "8080";
        form.ValidateChildren();
        // A valid port clears the error to an empty string.
        Assert.Equal("", Ui.Get<ErrorProvider>(form, "errorProvider").GetError(port));
        Ui.ResetSettings(form);
    });

    [Fact]
    public Task Script_tab_settings_tab_tray_and_close() => Ui.Run(async () =>
    {
        Form1 form = await Ui.ShowForm1();
        Ui.Get<TabControl>(form, "TabControl").SelectedTab = Ui.Get<TabPage>(form, "ProcessTab");
        TextBox script = Ui.Get<TextBox>(form, "ScriptTextBox");
        Ui.Get<Button>(form, "clearSkriptButton").PerformClick();
        Assert.Equal("", script.Text);
        Ui.Get<RadioButton>(form, "LoadFromFileRadioButton").Checked = true;
        // Choosing load-from-file sets USEFILE and disables the script box.
        Assert.True(Settings.Default.USEFILE);
        Assert.False(script.Enabled);

        Settings.Default.DEVICE = "MT_SICS";
        Ui.ResetSettings(form);
        // Reset puts DEVICE back to GENERIC and leaves UPGRADEREQUIRED false.
        Assert.Equal("GENERIC", Settings.Default.DEVICE);
        Assert.False(Settings.Default.UPGRADEREQUIRED);

        form.Hide();
        NotifyIcon tray = Ui.Get<NotifyIcon>(form, "notifyIcon");
        tray.Visible = true;
        // Clicking Show in the tray menu makes the form visible again and hides the tray icon.
        tray.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == "Show").PerformClick();
        Assert.True(form.Visible);
        Assert.False(tray.Visible);

        Ui.Set(form, "running", true);
        Ui.Dialogs.Clear();
        // While running is true, closing asks first. Ui answers No, so exactly one dialog starting
        // with Exit appears and the form is not disposed.
        form.Close();
        Assert.StartsWith("Exit", Assert.Single(Ui.Dialogs));
        Assert.False(form.IsDisposed);
        Ui.Set(form, "running", false);
        Settings.Default.KEYS = null;
        Settings.Default.IPADDRESS = "scale.local";
        form.ValidateChildren();
        // The COM port box reports a validation error here, but the close that follows still
        // disposes the form.
        Assert.NotEqual("", Ui.Get<ErrorProvider>(form, "errorProvider").GetError(Ui.Get<ComboBox>(form, "ComPortComboBox")));
        form.Close();
        Assert.True(form.IsDisposed);
        Settings.Default.Reload();
        // After Reload, the host name saved on close is back, and KEYS, which was set to null,
        // reads as an empty collection.
        Assert.Equal("scale.local", Settings.Default.IPADDRESS);
        Assert.Empty(Settings.Default.KEYS);
        // The disposed window is replaced by a fresh one from ShowForm1 so that the settings can
        // be reset through it.
        Ui.ResetSettings(await Ui.ShowForm1());
    });
}
