namespace _232key_Pro;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using _232key_Pro.Properties;
using CSRegisterHotkey;
using DraroNex;
using IxvaNia;
using SmartluxSimpleLc;

/// <summary>
/// Main form.
/// </summary>
public partial class Form1 : Form
{
    /// <summary>
    /// Process tab is shown.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void FileButton_Click(object sender, EventArgs e)
    {
        TabControl.SelectTab(ProcessTab);
    }

    /// <summary>
    /// Time tab is shown.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void TimerButton_Click(object sender, EventArgs e)
    {
        TabControl.SelectTab(TimerTab);
    }

    /// <summary>
    /// The 'Start' button is pressed to start or stop logging.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private async void StartButton_Click(object sender, EventArgs e)
    {
        if (!running)
        {
            await this.StartLogging();
        }
        else
        {
            this.StopLogging();
        }
    }

    /// <summary>
    /// Stops "Logging" of the data and undoes all operations done while logging.
    /// </summary>
    private void StopLogging()
    {
        // Holding runningLock makes cancel, undo and the reset of running one step, so two stop
        // requests cannot undo the same stack at the same time.
        lock (this.runningLock)
        {
            // Cancelling first tells any pending session work to stop before the resources it uses
            // are released by UndoOperations.
            this.cts?.Cancel();
            this.eventLogUpdater.Warning("Cancellation requested by user");
            this.UndoOperations();
            this.running = false;
        }
    }

    /// <summary>
    /// Event handler that stops logging.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void StopTimerStop(object? sender, EventArgs e)
    {
        this.StopLogging();
    }

    /// <summary>
    /// This handles exceptions thrown during the timer tick.
    /// </summary>
    /// <param name="ex">This should always be an exception.</param>
    private static void HandleExceptionFromTimer(object ex)
    {
        // The object is cast and rethrown, so anything that is not an Exception fails with
        // InvalidCastException instead.
        throw (Exception)ex;
    }

    /// <summary>
    /// Disables buttons while connected to device.
    /// </summary>
    private void ToggleButtons()
    {
        // Each button's Enabled state is flipped rather than set. The buttons stay in step only if
        // calls come in pairs: one when the session starts and one when it is undone.
        void Action()
        {
            DeviceButton.Enabled = !DeviceButton.Enabled;
            FileButton.Enabled = !FileButton.Enabled;
            TimerButton.Enabled = !TimerButton.Enabled;
        }

        // BeginInvoke lets this be called from a non-UI thread without blocking the caller.
        this.BeginInvoke((Action)Action);
    }

    /// <summary>
    /// Undo all operations while logging.
    /// </summary>
    private void UndoOperations()
    {
        // Undo actions come off a stack, so they run in the reverse of the order they were pushed,
        // and the last step taken on start is the first one undone. The loop ends only when the
        // stack is empty, so every recorded operation is consumed exactly once.
        while (this.operations.Count > 0)
        {
            // TryPop can fail if another thread empties the stack between the Count check and the
            // pop. In that case an error is logged and the loop checks Count again.
            if (this.operations.TryPop(out Operations action))
            {
                switch (action)
                {
                    case Operations.HOTKEY_REGISTERED:
                        // The hotkey registration was made against this form's handle on the UI
                        // thread. Disposing it is therefore posted to the UI thread rather than
                        // done on the calling thread.
                        void Action()
                        {
                            if (this.hotKeyRegister is not null)
                            {
                                this.hotKeyRegister.Dispose();
                                this.hotKeyRegister = null;
                            }
                        }

                        // BeginInvoke only queues the work and returns at once. The hotkey may
                        // therefore still be registered when UndoOperations returns.
                        this.BeginInvoke((Action)Action);
                        break;
                    case Operations.OPEN_IPPORT:
                        // The connection is closed only if it still reports as connected. A
                        // missing input or a link that already dropped is skipped without logging
                        // anything.
                        if (this.input?.Connected == true)
                        {
                            this.eventLogUpdater.Update("Closing socket...", true);
                            this.input.Close();
                        }

                        break;
                    case Operations.OPEN_COMPORT:
                        if (this.input?.Connected == true)
                        {
                            this.eventLogUpdater.Update("Closing COM port...", true);
                            this.input.Close();
                        }

                        break;
                    case Operations.TOGGLE_BUTTONS:
                        this.ToggleButtons();
                        break;
                    case Operations.REMOVETABS:
                        this.BeginInvoke(this.AddTabs);
                        break;
                    case Operations.SERIALMONITOR_REGISTERED:
                        this.monitor?.Dispose();
                        break;
                    case Operations.STARTBUTTON_RENAMED:
                        this.BeginInvoke(
                            () =>
                            {
                                StartButton.Text = "Start";
                            });
                        break;
                    case Operations.MINIMIZED_TO_TRAY:
                        this.BeginInvoke(this.RestoreFromTray);
                        break;
                }
            }
            else
            {
                this.eventLogUpdater.Update("Error: Could not access operations stack!", true);
            }
        }
    }

    /// <summary>
    /// Removes tabs when in small factor mode.
    /// </summary>
    private void RemoveTabs()
    {
        TabControl.TabPages.Remove(DeviceTab);
        TabControl.TabPages.Remove(TimerTab);
        TabControl.TabPages.Remove(ProcessTab);
        TabControl.TabPages.Remove(SettingsTab);
        TabControl.TabPages.Remove(LicenseTab);
    }

    /// <summary>
    /// Adds back the tabs after exiting small factor mode.
    /// </summary>
    private void AddTabs()
    {
        // The fixed indexes 1 to 5 assume the tab at index 0 is the only page kept by RemoveTabs.
        // These inserts restore the pages in their original order after it.
        TabControl.TabPages.Insert(1, DeviceTab);
        TabControl.TabPages.Insert(2, TimerTab);
        TabControl.TabPages.Insert(3, ProcessTab);
        TabControl.TabPages.Insert(4, SettingsTab);
        TabControl.TabPages.Insert(5, LicenseTab);
    }

    /// <summary>
    /// Invokes minimize to tray method.
    /// </summary>
    /// <param name="e">Event arguments.</param>
    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);

        // The window goes to the tray only when the MINIMIZETOTRAY setting is on. Otherwise a
        // normal minimize is left alone.
        if (this.WindowState == FormWindowState.Minimized && Settings.Default.MINIMIZETOTRAY)
        {
            this.Hide();
            this.notifyIcon.Visible = true;
        }
    }

    /// <summary>
    /// Method that does the actual removal from tray.
    /// </summary>
    private void RestoreFromTray()
    {
        // The form is shown before its state is set back to Normal, because a hidden form would
        // not restore visibly.
        this.Show();
        this.WindowState = FormWindowState.Normal;
        this.notifyIcon.Visible = false;
        this.Activate();
    }

    /// <summary>
    /// Disable closing the form while collecting data.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void Form1_FormClosing(object? sender, FormClosingEventArgs e)
    {
        // Under Mono, closing validates every control, those on hidden tab pages too, and starts
        // with Cancel set when one fails (Windows checks only the focused control), so any marked
        // field would keep the window open. A marked field does not stop the close; the settings
        // are saved as they stand.
        e.Cancel = false;
        if (this.running)
        {
            var dialogResult = MessageBox.Show(this, "Data collection is still running! Do you really want to quit?", "Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            if (dialogResult is DialogResult.No)
            {
                e.Cancel = true;
                return;
            }

            // This stops the running session through the same path as the Start/Stop button before
            // the settings are saved.
            this.StartButton.PerformClick();
        }

        // The licence keys are copied back into the settings before Save, so keys added or removed
        // in this session are kept.
        if (this.licenseList is not null)
        {
            Settings.Default.KEYS = this.licenseList.ToKeyArray();
        }

        Settings.Default.Save();
    }

    /// <summary>
    /// Click event handler for device refresh button.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">The event arguments.</param>
    private void RefreshButton_Click(object? sender, EventArgs e)
    {
        try
        {
            this.RefreshComPorts();
        }
        catch (Exception ex)
        {
            MessageBox.Show($"The COM port names could not be queried.\n{ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Method executed to update error provider status and reset cancel property of event args if error.
    /// </summary>
    /// <param name="isValid">Is sender valid.</param>
    /// <param name="control">Sender returned to proper type.</param>
    /// <param name="e">Event arguments.</param>
    private void UpdateErrorStatus(bool isValid, Control control, CancelEventArgs e)
    {
        if (isValid)
        {
            this.errorProvider.SetError(control, null);
        }
        else
        {
            // The control's tooltip text is reused as the error message. Controls without a
            // tooltip get the generic "Error" text.
            string errorMsg = this.toolTip.GetToolTip(control);
            if (string.IsNullOrEmpty(errorMsg))
            {
                errorMsg = "Error";
            }

            this.errorProvider.SetError(control, errorMsg);
            // Cancelling the Validating event keeps focus on the invalid control.
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Validating event handler for ComPortComboBox control.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void ComPortComboBox_Validating(object sender, CancelEventArgs e)
    {
        // The COM settings are checked only while COM is the chosen connection. When TCP is
        // selected, this field always counts as valid.
        var isValid = !this.ComRadioButton.Checked || ComPort.IsValid((ComPort)this.ComPortComboBox.SelectedItem, this.comPorts);

        this.UpdateErrorStatus(isValid, (Control)sender, e);
    }

    /// <summary>
    /// Validating event handler for BitRateComboBox control.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void BitRateComboBox_Validating(object sender, CancelEventArgs e)
    {
        var isValid = !this.ComRadioButton.Checked || SettingsHelper.BitRate.IsValid(((ComboBox)sender).Text);

        this.UpdateErrorStatus(isValid, (Control)sender, e);
    }

    /// <summary>
    /// Validating event handler for DataBitsComboBox control.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void DataBitsComboBox_Validating(object sender, CancelEventArgs e)
    {
        var isValid = !this.ComRadioButton.Checked || SettingsHelper.DataBits.IsValid(((ComboBox)sender).Text);

        this.UpdateErrorStatus(isValid, (Control)sender, e);
    }

    /// <summary>
    /// Validating event handler for StopBitsComboBox control.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void StopBitsComboBox_Validating(object sender, CancelEventArgs e)
    {
        var isValid = !this.ComRadioButton.Checked || SettingsHelper.StopBits.IsValid(((ComboBox)sender).Text);

        this.UpdateErrorStatus(isValid, (Control)sender, e);
    }

    /// <summary>
    /// Validating event handler for ParityComboBox control.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void ParityComboBox_Validating(object sender, CancelEventArgs e)
    {
        var isValid = !this.ComRadioButton.Checked || SettingsHelper.Parity.IsValid(((ComboBox)sender).Text);

        this.UpdateErrorStatus(isValid, (Control)sender, e);
    }

    /// <summary>
    /// Validating event handler for IpAddressTextBox control.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void IpAddressTextBox_Validating(object sender, CancelEventArgs e)
    {
        // The TCP fields are checked only while TCP is selected, the mirror image of the COM
        // checks.
        var isValid = !this.TcpRadioButton.Checked || SettingsHelper.IpAddress.IsValid(((TextBox)sender).Text);

        this.UpdateErrorStatus(isValid, (Control)sender, e);
    }

    /// <summary>
    /// Validating event handler for IpPortTextBox control.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void IpPortTextBox_Validating(object sender, CancelEventArgs e)
    {
        var isValid = !this.TcpRadioButton.Checked || SettingsHelper.IpPort.IsValid(((TextBox)sender).Text);

        this.UpdateErrorStatus(isValid, (Control)sender, e);
    }

    /// <summary>
    /// Validating event handler for IpProtocolComboBox control.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void IpProtocolComboBox_Validating(object sender, CancelEventArgs e)
    {
        var isValid = !this.TcpRadioButton.Checked || SettingsHelper.IpProtocol.IsValid(((ComboBox)sender).Text);

        this.UpdateErrorStatus(isValid, (Control)sender, e);
    }

    /// <summary>
    /// Validating event for reload button.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void button1_Validating(object sender, CancelEventArgs e)
    {
    }

    /// <summary>
    /// Validating event for date format secction.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void DateFormatComboBox_Validating(object sender, CancelEventArgs e)
    {
    }

    /// <summary>
    /// Validating event for time format secction.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void TimeFormatComboBox_Validating(object sender, CancelEventArgs e)
    {
        // The time format is checked against invariant or current culture rules, depending on the
        // USEINVARIANTCULTURE setting. The same text may therefore pass under one culture and fail
        // under the other.
        var isValid = SettingsHelper.TimeFormat.IsValid(((ComboBox)sender).Text, Settings.Default.USEINVARIANTCULTURE ? DateTimeFormatInfo.InvariantInfo : DateTimeFormatInfo.CurrentInfo);

        this.UpdateErrorStatus(isValid, (Control)sender, e);
    }

    /// <summary>
    /// Validating event for decimal separator secction.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void DecimalSeparatorComboBox_Validating(object sender, CancelEventArgs e)
    {
        var isValid = SettingsHelper.DecimalSeparator.IsValid(((ComboBox)sender).Text);

        this.UpdateErrorStatus(isValid, (Control)sender, e);
    }

    /// <summary>
    /// Validating event for value separator secction.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void ValueSeparatorComboBox_Validating(object sender, CancelEventArgs e)
    {
        var isValid = SettingsHelper.ValueSeparator.IsValid(((ComboBox)sender).Text);

        this.UpdateErrorStatus(isValid, (Control)sender, e);
    }

    /// <summary>
    /// Force validation to occur when tab selection is changed.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.ValidateChildren();
    }

    /// <summary>
    /// Validating event for 'Timeout' COM section.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void TimeoutComTextBox_Validating(object sender, CancelEventArgs e)
    {
        // Whether a terminator is set is passed to the timeout check, so timeout and terminator
        // are judged together. The terminator check below does the same thing in reverse.
        var isValid = !this.ComRadioButton.Checked || SettingsHelper.Timeout.IsValid(((TextBox)sender).Text, this.TerminatorComComboBox.Text != string.Empty);

        this.UpdateErrorStatus(isValid, (Control)sender, e);
    }

    /// <summary>
    /// Validating event for 'Timeout' TCP section.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void TimeoutTcpTextBox_Validating(object sender, CancelEventArgs e)
    {
        var isValid = !this.TcpRadioButton.Checked || SettingsHelper.Timeout.IsValid(((TextBox)sender).Text, this.TerminatorTcpComboBox.Text != string.Empty);

        this.UpdateErrorStatus(isValid, (Control)sender, e);
    }

    /// <summary>
    /// Validating event for EOL section.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void TerminatorComComboBox_Validating(object sender, CancelEventArgs e)
    {
        // This checks against whether the timeout text is non-empty, which pairs with the timeout
        // check above.
        var isValid = !this.ComRadioButton.Checked || SettingsHelper.Terminator.IsValid(((ComboBox)sender).Text, this.TimeoutComTextBox.Text != string.Empty);

        this.UpdateErrorStatus(isValid, (Control)sender, e);
    }

    /// <summary>
    /// Validating event for EOL section.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void TerminatorTcpComboBox_Validating(object sender, CancelEventArgs e)
    {
        var isValid = !this.TcpRadioButton.Checked || SettingsHelper.Terminator.IsValid(((ComboBox)sender).Text, this.TimeoutTcpTextBox.Text != string.Empty);

        this.UpdateErrorStatus(isValid, (Control)sender, e);
    }

    /// <summary>
    /// Validating event for EventLogMaxLines-section.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void EventLogMaxLinesNumericUpDown_Validating(object sender, CancelEventArgs e)
    {
        // If the up/down box is left empty, its text is refilled from Value so the field always
        // shows a number.
        if (this.EventLogMaxLinesNumericUpDown.Text == string.Empty)
        {
            this.EventLogMaxLinesNumericUpDown.Text = this.EventLogMaxLinesNumericUpDown.Value.ToString();
        }
    }

    /// <summary>
    /// Validating event for Command-section.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void CommandTextBoxHex_Validating(object sender, CancelEventArgs e)
    {
        // Hex input is checked only while the hex box is enabled, using the encoding in the
        // settings.
        var isValid = !this.CommandTextBoxHex.Enabled || Utility.HexStringValid(((TextBox)sender).Text, Encoding.GetEncoding(Settings.Default.ENCODING));

        this.UpdateErrorStatus(isValid, (Control)sender, e);
    }

    /// <summary>
    /// Click event for button1.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void button1_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Sets the defaults as set by the device type chosen in the Device tab.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void SetDefaultsButton_Click(object sender, EventArgs e)
    {
        if (Device.Valid(Settings.Default.DEVICE))
        {
            var device = Device.ByName(Settings.Default.DEVICE);
            var comParameters = device.ComParameters;

            Settings.Default.BITRATE = comParameters.BitRate;
            Settings.Default.DATABITS = comParameters.DataBits;
            Settings.Default.STOPBITS = comParameters.StopBits.ToString();
            Settings.Default.PARITY = comParameters.Parity.ToString();
            Settings.Default.TERMINATOR = comParameters.Terminator.ToString();
            Settings.Default.HANDSHAKE = comParameters.Handshake.ToString();

            // An existing custom regex is cleared only if the user agrees. If CREGEX is empty, no
            // prompt is shown.
            if (!string.IsNullOrEmpty(Settings.Default.CREGEX)
                && MessageBox.Show(
                    "Overwrite custom regular expression?",
                    "Confirm overwrite",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Settings.Default.CREGEX = string.Empty;
            }

            if (device.Message?.Length > 0)
            {
                _ = MessageBox.Show(device.Message, "Device configuration", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // The settings that were just changed are validated again, so error marks match the
            // new defaults.
            this.ValidateChildren(ValidationConstraints.Visible);
        }
    }

    /// <summary>
    /// Regular expression dialog editor form is shown.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void CustomizeButton_Click(object sender, EventArgs e)
    {
        using RegExForm regExForm = new ();

        if (!string.IsNullOrEmpty(Settings.Default.CREGEX))
        {
            regExForm.RegEx = Settings.Default.CREGEX;
        }
        else
        {
            // With no custom regex set, the editor starts from the current device's pattern.
            regExForm.RegEx = Device.ByName(Settings.Default.DEVICE).Pattern;
        }

        if (regExForm.ShowDialog(this) == DialogResult.OK)
        {
            Settings.Default.CREGEX = regExForm.RegEx;
        }
    }

    /// <summary>
    /// The 'Online' link in Help->Help is clicked.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void website_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        this.linkLabel2.LinkVisited = true;
        Utility.OpenUrl("https://www.vendor.example/pro");
    }

    /// <summary>
    /// Event links clicked.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">Event arguments.</param>
    private void toolStripLabel_Click(object sender, EventArgs e)
    {
        var item = (ToolStripLabel)sender;
        Utility.OpenUrl(item.Tag.ToString());
        item.LinkVisited = true;
    }

    /// <summary>
    /// Links in about.
    /// </summary>
    /// <param name="sender">Eveent source.</param>
    /// <param name="e">Event data.</param>
    private void AboutRichTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
    {
        Utility.OpenUrl(e.LinkText);
    }

    /// <summary>
    /// User control is loaded providing license validation.
    /// </summary>
    /// <param name="sender">Event source. Not used.</param>
    /// <param name="e">Event arguments. Not used.</param>
    private void licenseUserControl1_Load(object sender, EventArgs e)
    {
        this.licenseUserControl1.OnLicenseOperation += this.LicenseUserControl_ButtonClick;
    }

    /// <summary>
    /// Event handler for adding or removing license keys.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void LicenseUserControl_ButtonClick(object sender, LicenseKeyOperation e)
    {
        if (e.Operation is LicenseOperation.Add)
        {
            try
            {
                this.licenseList.AddFromKey(e.LicenseKey);
            }
            catch (Exception x)
            {
                _ = MessageBox.Show(x.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        if (e.Operation is LicenseOperation.Remove)
        {
            _ = this.licenseList.Remove(e.SelectedLicense);
        }
    }

    /// <summary>
    /// Passed to LicenseList constructor to validate what is loaded from file.
    /// </summary>
    /// <param name="key">The key instance field.</param>
    /// <param name="deParts">The license key parts.</param>
    /// <returns>Validation result.</returns>
    /// <exception cref="InvalidOperationException">Incomplete object.</exception>
    /// <exception cref="Exception">If something is wrong.</exception>
    private static (bool Valid, string Message) IsValid(string key, string[] deParts)
    {
        string[] PROTYPES =
        {
            "PRO",
        };

        int[] VERSIONS = new[] { 1, 2 };

        var EXPIRES = new DateTime(2026, 5, 31);

        if (deParts is null)
        {
            throw new InvalidOperationException("License object incomplete");
        }

        // Part 0 names the program, part 1 the key version, part 2 the type and part 3 a date or
        // "NONE". Each check throws or returns before the next one runs.
        if (!deParts[0].Equals("232KEYPRO"))
        {
            throw new Exception("Invalid license key (wrong program)");
        }

        if (int.TryParse(deParts[1], out int ver))
        {
            // A version above the highest one supported needs newer software. A lower version that
            // is missing from the list needs a new key instead.
            if (ver > VERSIONS.Max())
            {
                throw new Exception("Please update your software to use this license key");
            }

            if (!VERSIONS.Contains(ver))
            {
                throw new Exception("Please contact us to update or upgrade your license key");
            }

            // Only version 1 keys with a real date are checked against the cutoff. The comparison
            // limit is EXPIRES plus five years.
            if (ver is 1 && !deParts[3].Equals("NONE"))
            {
                if (SmartluxSimpleLc.License.ParseDate(deParts[3]) > EXPIRES.AddYears(5))
                {
                    return (false, "This legacy license key is not valid for this version. Please contact support for an updated key.");
                }
            }
        }
        else
        {
            throw new Exception("Invalid license key");
        }

        if (!PROTYPES.Contains(deParts[2]))
        {
            throw new Exception("Invalid license key (wrong type)");
        }

        // A key that passes the format checks can still be rejected if it matches any entry in the
        // revocation list in the settings.
        if (Settings.Default.KEYS2?.licenseArray?.Length > 0)
        {
            foreach (var revoked in Settings.Default.KEYS2.licenseArray!)
            {
                if (Utils.IsRevoked(key, revoked.key, revoked.hash))
                {
                    return (false, Utils.RevokedReasonAsString(revoked.reason));
                }
            }
        }

        return (true, string.Empty);
    }

    /// <summary>
    /// Updates user controls for expired trial.
    /// </summary>
    private void ComponentLicenseUpdate()
    {
        this.ToolStripStatusLabel.Text = version;

        this.VersionLabel.Text = version;

        if (!this.licenseList.IsLicensed("PRO"))
        {
            // The trial counts as expired only once more than one day has passed since
            // Program.Expires. For example, with Expires set to May 31 at 00:00, it is still valid
            // until June 1 at 00:00.
            if (DateTime.Now > Program.Expires.AddDays(1))
            {
                Settings.Default.EXPIRED = true;
                this.VersionLabel.Text += " EXPIRED";
                this.ToolStripStatusLabel.Text = this.VersionLabel.Text;
            }
            else
            {
                Settings.Default.EXPIRED = false;
                this.VersionLabel.Text += ". Expires " + Program.Expires.ToString("MMMM dd, yyyy", DateTimeFormatInfo.InvariantInfo) + ".";
                this.ToolStripStatusLabel.Text = this.VersionLabel.Text;
            }
        }
        else
        {
            // A valid PRO licence always clears EXPIRED, whatever the trial date.
            Settings.Default.EXPIRED = false;
        }

        if (Settings.Default.EXPIRED)
        {
            _ = this.licenseList.IsLicensed("PRO");
        }
    }

    /// <summary>
    /// A combo box is drawn such that JSON types are italic.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void DeviceComboBox_DrawItem(object sender, DrawItemEventArgs e)
    {
        // A negative index means there is no item, for example when the list is empty, so nothing
        // is drawn.
        if (e.Index >= 0)
        {
            e.DrawBackground();
            var font = e.Font;
            var delete = false;
            // A new Font is made only for JSON items, and only that font is disposed, because the
            // Font that comes with the event belongs to the event.
            if (((Device)this.DeviceComboBox.Items[e.Index]).Type is DeviceType.Json)
            {
                delete = true;
                font = new Font(font, FontStyle.Italic);
            }

            using (Brush brush = new SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(this.DeviceComboBox.Items[e.Index].ToString(), font, brush, e.Bounds);
                if (delete)
                {
                    font.Dispose();
                }
            }

            e.DrawFocusRectangle();
        }
    }

    /// <summary>
    /// COM radio button is selected for connection.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void ComRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        if (sender is RadioButton rb)
        {
            this.EnableComControls(rb.Checked);
        }

        this.ValidateChildren(ValidationConstraints.Visible);
    }

    /// <summary>
    /// TCP radio button is selected for connection.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void TcpRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        if (sender is RadioButton rb)
        {
            // Selecting TCP turns the COM controls off. Both radio handlers run on a switch, so
            // the group box states end up consistent.
            this.EnableComControls(!rb.Checked);
        }

        this.ValidateChildren(ValidationConstraints.Visible);
    }

    /// <summary>
    /// Enables the com controls and disables the tcp unless TCP is checked.
    /// </summary>
    /// <param name="enableCom">Enables COM controls or not.</param>
    private void EnableComControls(bool enableCom)
    {
        if (enableCom)
        {
            this.ComGroupBox.Enabled = true;
            this.TcpGroupBox.Enabled = false;
        }
        else
        {
            this.ComGroupBox.Enabled = false;
            this.TcpGroupBox.Enabled = true;
        }
    }

    /// <summary>
    /// Updates ascii textbox from property changed event.
    /// </summary>
    /// <param name="sender">Irrelevant event source.</param>
    /// <param name="e">Property changed event instance.</param>
    public void UpdateAsciiFromHex(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "COMMAND")
        {
            // An empty or null command leaves the ASCII box unchanged. Decoding errors are
            // ignored, so the box can keep older text.
            if (Settings.Default.COMMAND?.Length > 0)
            {
                try
                {
                    this.CommandTextBoxAscii.Text = Utility.TransformControlChars(Encoding.GetEncoding(Settings.Default.ENCODING).GetString(Settings.Default.COMMAND), Encoding.GetEncoding(Settings.Default.ENCODING));
                }
                catch
                { /* Ignored */
                }
            }
        }
    }

    /// <summary>
    /// Enable/disable polling controls based on checkbox.
    /// </summary>
    /// <param name="sender">The sender will be the check box.</param>
    /// <param name="e">Event arguments.</param>
    private void PollingEnableCheckBox_CheckedChanged(object? sender, EventArgs e)
    {
        if (sender is CheckBox and { } crb)
        {
            this.PollingGroupBox.Enabled = crb.Checked;

            this.ValidateChildren(ValidationConstraints.Visible);
        }
    }

    /// <summary>
    /// Validate numeric up down text box if stored in editable format.
    /// </summary>
    /// <param name="sender">The sender will be the up/down box.</param>
    /// <param name="e">Event arguments.</param>
    private void WriteTimeoutNumericUpDown_Validating(object sender, CancelEventArgs e)
    {
        if (this.WriteTimeoutNumericUpDown.Text == string.Empty)
        {
            this.WriteTimeoutNumericUpDown.Text = this.WriteTimeoutNumericUpDown.Value.ToString();
        }
    }

    /// <summary>
    /// On first form shown event, start logging if program option set.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">The event arguments.</param>
    private async void Form1_Shown(object sender, EventArgs e)
    {
        // If the settings did not load fully and the user chooses No, the process ends with exit
        // code -1 before anything else runs.
        if (!this.allSettingsLoaded && MessageBox.Show(this, "Settings did not load completely! Please report this error to support@vendor.example with a screenshot of the event log.\n\nDo you want to continue running the program?", "Error loading settings", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.No)
        {
            Environment.Exit(-1);
        }

        // From this point on, ValidateChildren really validates. Before it, the override returns
        // true so that events fired during loading cannot flag errors.
        this.componentsInitialized = true;

        _ = this.ValidateChildren();

        // Nothing is shown when licenseList is null, because the null-conditional check makes the
        // comparison with false fail.
        if (this.licenseList?.IsLicensed("PRO") == false)
        {
            if (Settings.Default.EXPIRED)
            {
                if (DialogResult.Yes == MessageBox.Show("This software requires a license key.\n\nPlease visit www.vendor.example/protrial to get\na free trial license key, or visit\nwww.vendor.example/pro to purchase a license.\n\nOpen www.vendor.example/protrial now?", "Trial expired", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
                    Utility.OpenUrl("https://www.vendor.example/protrial");
                }
            }
            else
            {
                if (DialogResult.Yes == MessageBox.Show("This trial version can be used until\n" + Program.Expires.ToString("MMMM dd, yyyy", DateTimeFormatInfo.InvariantInfo) + ".\n\nAfter this date, you will need a license key.\nVisit www.vendor.example/pro to purchase\na license.\n\nOpen www.vendor.example/pro now?", "Free trial", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                {
                    Utility.OpenUrl("https://www.vendor.example/pro");
                }
            }
        }

        if (Settings.Default.AUTOSTART && !this.running)
        {
            // ConfigureAwait(false) means any code added after this await could run off the UI
            // thread.
            await this.StartLogging().ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Sets the default command from the current device.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void SetDefaultCommandButton_Click(object sender, EventArgs e)
    {
        this.CommandTextBoxHex.Text = Device.ByName(Settings.Default.DEVICE).Command;
        this.ValidateChildren(ValidationConstraints.Visible);
    }

    /// <summary>
    /// Resets the default settings for the user profile.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void ResetSettingButton_Click(object sender, EventArgs e)
    {
        if (MessageBox.Show("Reset all user settings to default values?", "Reset", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
        {
            Settings.Default.Reset();
            // Reset would also restore the upgrade flag, so it is cleared again here. The licence
            // labels are then refreshed from the reset EXPIRED value.
            Settings.Default.UPGRADEREQUIRED = false;
            this.ComponentLicenseUpdate();
        }
    }

    /// <summary>
    /// Skips validation until the components are initialized.
    /// </summary>
    /// <returns>True if validation is successful or the component is not initialized.</returns>
    public override bool ValidateChildren()
    {
        if (!this.componentsInitialized)
        {
            return true;
        }

        return base.ValidateChildren();
    }

    /// <summary>
    /// Group box enter event.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void PollingGroupBox_Enter(object sender, EventArgs e)
    {
        /* Does nothing. */
    }

    /// <summary>
    /// Click event for the current culture button.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void SetValuesForCurrentCultureButton_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Reloads the saved settings for the current user profile.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void ReloadSettingsButton_Click(object sender, EventArgs e)
    {
        if (MessageBox.Show("Reload user settings? This will restore the settings\n from the last time you closed the application.", "Reload", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            Settings.Default.Reload();
        }
    }

    /// <summary>
    /// Clear all text from scripting control textbox.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void ClearSkriptButton_Click(object sender, EventArgs e)
    {
        this.ScriptTextBox.Clear();
    }

    private void UndoButton_Click(object sender, EventArgs e)
    {
        this.ScriptTextBox.Undo();
    }

    /// <summary>
    /// Hotkey text box event result.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event data.</param>
    private void HotkeyTextBox_KeyDown(object sender, KeyEventArgs e)
    {
        // The key press is suppressed for every key, so the box never takes typed text, including
        // keys that are not valid hotkeys.
        e.SuppressKeyPress = true;  // Disable the beep sound.

        if (HotKeyRegister.IsValid(e.KeyData))
        {
            this.requestedHotkey = e.KeyData;
            this.HotkeyTextBox.Text = HotKeyRegister.KeydataToString(e.KeyData);
        }
    }

    /// <summary>
    /// Registers hotkey.
    /// </summary>
    /// <param name="hkr">HotKeyRegister instance.</param>
    /// <param name="keyData">Hotkey value.</param>
    /// <returns>True if success.</returns>
    private bool RegisterHotKey(ref HotKeyRegister? hkr, Keys keyData)
    {
        try
        {
            if (this.InvokeRequired)
            {
                // The hotkey is tied to this form's window handle, so registration must happen on
                // the UI thread. A call from any other thread is reported through the catch below
                // and returns false.
                throw new ApplicationException("Internal Error: RegisterHotKey not called on UI thread");
            }

            if (!HotKeyRegister.IsValid(keyData))
            {
                return false;
            }

            // Any existing registration is released before the new one is made, so only one hotkey
            // is held through hkr.
            if (hkr is not null)
            {
                hkr.Dispose();
                hkr = null;
            }

            (KeyModifiers modifiers, var key) = HotKeyRegister.SplitKey(keyData);

            hkr = new HotKeyRegister(this.Handle, 100, modifiers, key);
            hkr.HotKeyPressed += this.HotKeyPressed;
            return true;
        }
        catch (Exception ex)
        {
            // While a session is running, errors go to the event log instead of a dialog, so the
            // session is not blocked by a message box.
            if (!this.running)
            {
                _ = MessageBox.Show(ex.Message);
            }
            else
            {
                this.eventLogUpdater.Warning(ex.Message + " " + ex.InnerException?.Message);
            }

            return false;
        }
    }

    /// <summary>
    /// Hotkey was pressed.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void HotKeyPressed(object? sender, EventArgs e)
    {
        if (this.running)
        {
            // state is null until the connection is complete. A hotkey press before then only logs
            // a warning and does not poll.
            if (this.state is not null)
            {
                this.pollDevice.Invoke(this.state);
            }
            else
            {
                this.eventLogUpdater.Warning("Wait for connection to complete before using hotkey!");
            }
        }
        else
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }

            this.Activate();

            _ = MessageBox.Show("Not connected to device!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
