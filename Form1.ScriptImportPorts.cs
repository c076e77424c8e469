/*
 * Handles part of the main form: validation handlers, switching between an inline script and a
 * script file, importing user settings from an earlier install, and refreshing the COM port list.
 * Each validation handler works out a pass/fail condition and hands it, with the control, to
 * UpdateErrorStatus. The script radio buttons toggle which controls are enabled and then
 * revalidate the visible children. Both settings-import paths keep KEYS2 across Reset, clear
 * UPGRADEREQUIRED, import, then call ComponentLicenseUpdate. The port refresh rebuilds the bound
 * comPorts list and restores the earlier selection if that port still exists.
 */
using System.ComponentModel;
using System.Configuration;
using CSRegisterHotkey;
using DraroNex;
using IxvaNia;
using RaldeZo;

namespace _232key_Pro
{
    public partial class Form1 : Form
    {
        #region VALIDATING EVENTS

        private void HotkeyTextBox_Validating(object sender, CancelEventArgs e)
        {
            // Passes whenever polling is unchecked, so a hotkey is only checked for validity while
            // polling is enabled.
            UpdateErrorStatus(!PollingEnableCheckBox.Checked || HotKeyRegister.IsValid(requestedHotkey), (Control)sender, e);
        }

        private void EncodingComboBox_Validating(object sender, CancelEventArgs e)
        {
            UpdateErrorStatus(SettingsHelper.EncodingSetting.IsValid(((ComboBox)sender).SelectedValue.ToString()), (Control)sender, e);
        }

        private void LoadFromFileButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is RadioButton r)
            {
                // The file radio being checked means not local, so the file group is enabled and
                // the script editor is disabled.
                ToggleScriptControls(!r.Checked);
            }

            // Revalidates the visible controls because ChooseFileButton_Validating depends on
            // which radio button is checked, so its error must be re-evaluated after a mode
            // change.
            this.ValidateChildren(ValidationConstraints.Visible);
        }

        /// <summary>
        /// True enables the script text box and its buttons and disables the file group; false does
        /// the reverse, so exactly one source is editable.
        /// </summary>
        private void ToggleScriptControls(bool localScript)
        {
            if (localScript)
            {
                LoadFromFileGroupBox.Enabled = false;
                ScriptButtonsFlowLayoutPanel.Enabled = true;
                ScriptTextBox.Enabled = true;
            }
            else
            {
                LoadFromFileGroupBox.Enabled = true;
                ScriptButtonsFlowLayoutPanel.Enabled = false;
                ScriptTextBox.Enabled = false;
            }
        }

        private void UseScriptButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is RadioButton r)
            {
                ToggleScriptControls(r.Checked);
            }

            this.ValidateChildren(ValidationConstraints.Visible);
        }

        private void ChooseFileButton_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.Filter = @"CSX|*.csx|Text|*.txt|All|*.*";
                ofd.InitialDirectory = @"\My Documents";
                // Existence isn't checked, so a file name that does not exist yet can be chosen.
                ofd.CheckFileExists = false;

                if (DialogResult.OK == ofd.ShowDialog())
                {
                    Properties.Settings.Default.FILE = ofd.FileName;
                    // Runs validation after FILE changes so an error shown for the unchanged
                    // default path can clear.
                    Validate();
                }
            }
        }
        #endregion

        private void copySettingsButton_Click(object sender, EventArgs e)
        {
            Version version = new(0, 0, 0, 0);
            string filePath = string.Empty;
            try
            {
                // Only looks under LocalApplicationData\Apps\2.0\Data, and passes null where the
                // import button passes the current config path.
                string localAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                (filePath, version) = UserConfigImporter.FindImportableSettingsFile(UserConfigImporter.GetAppInfo(typeof(Properties.Settings)).CompanyName, "232key", typeof(Properties.Settings).FullName!, null, [Path.Combine(localAppDataPath, "Apps", "2.0", "Data")]);
            }
            catch (Exception error)
            {
                eventLogUpdater.Warning(error.Message);
            }

            if (version > new Version(0, 9, 9))
            {
                if (DialogResult.Yes == MessageBox.Show($"Copy settings from beta version {version}?", "Copy beta settings", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    try
                    {
                        var r = Properties.Settings.Default.KEYS2; // hold user key until reset() is done
                        // Reset discards every current value first, so after import only imported
                        // values and defaults remain.
                        Properties.Settings.Default.Reset();
                        Properties.Settings.Default.KEYS2 = r;
                        Properties.Settings.Default.UPGRADEREQUIRED = false; // after reset "updaterequired" becomes true again
                        UserConfigImporter.ImportSettings(Properties.Settings.Default, filePath, typeof(Properties.Settings).FullName!);
                        ComponentLicenseUpdate();
                    }
                    catch (Exception ex)
                    {
                        eventLogUpdater.Warning(ex.Message);
                        MessageBox.Show("Error while copying settings!\nSee event log for details.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                MessageBox.Show("No beta version user settings file found!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ImportSettingsButton_Click(object sender, EventArgs e)
        {
            UserConfigImporter.AppInfo appInfo = UserConfigImporter.GetAppInfo(typeof(Properties.Settings));
            string localAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string currentConfigPath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;

            UserConfigImporter.SearchResult result = UserConfigImporter.FindImportableSettingsFile(
                appInfo.CompanyName,
                "232key",
                appInfo.SettingsSection,
                currentConfigPath,
                [Path.Combine(localAppDataPath, "Apps", "2.0", "Data")]);

            // No match ends here with an information box and nothing is reset.
            if (!result.Found)
            {
                MessageBox.Show("No settings from a previous installation were found.", "Import settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (DialogResult.Yes != MessageBox.Show($"Found settings from version {result.Version}.\n\nImport these settings?", "Import settings", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return;
            }

            try
            {
                var r = Properties.Settings.Default.KEYS2; // hold user key until reset() is done
                Properties.Settings.Default.Reset();
                Properties.Settings.Default.KEYS2 = r;
                Properties.Settings.Default.UPGRADEREQUIRED = false; // after reset "updaterequired" becomes true again
                // Unlike the beta copy, this passes ImportSkipSettings, and the returned count is
                // reported to the user.
                int count = UserConfigImporter.ImportSettings(Properties.Settings.Default, result.FilePath, appInfo.SettingsSection, ImportSkipSettings);
                ComponentLicenseUpdate();
                MessageBox.Show($"Successfully imported {count} settings from version {result.Version}.", "Import settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                eventLogUpdater.Warning(ex.Message);
                MessageBox.Show("Error while importing settings:\n" + ex.Message, "Import settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ChooseFileButton_Validating(object sender, CancelEventArgs e)
        {
            // Passes when the file mode is off or FILE differs from its default value. In file
            // mode, the untouched default path is therefore an error. If the FILE property is
            // missing, Equals(null) is false, so it passes.
            UpdateErrorStatus(!LoadFromFileRadioButton.Checked || !Properties.Settings.Default.FILE.Equals(Properties.Settings.Default.Properties["FILE"]?.DefaultValue), (Control)sender, e);
        }

        private void RefreshComPorts()
        {
            // refresh ports combobox
            string? portname = ComPortComboBox.SelectedValue as string;
            // List-change events are suppressed during Clear and the Adds so the bound combo box
            // isn't refreshed once per item.
            comPorts.RaiseListChangedEvents = false;
            try
            {
                comPorts.Clear();
                foreach (var port in Utility.GetComPorts())
                {
                    comPorts.Add(port);
                }
            }
            finally
            {
                // Restored in finally so notifications come back even if GetComPorts throws.
                comPorts.RaiseListChangedEvents = true;
            }
            // A single reset then makes the combo box re-read the whole new list.
            comPorts.ResetBindings();

            // reset previously selected port
            if (portname != null && ComPort.IsValid(portname, comPorts))
            {
                ComPortComboBox.SelectedValue = portname;
            }
        }

        /// <summary>
        /// Names that are not in the current comPorts list are ignored, leaving the selection
        /// unchanged.
        /// </summary>
        public void SelectComPort(string portName)
        {
            if (ComPort.IsValid(portName, comPorts))
            {
                ComPortComboBox.SelectedValue = portName;
            }
        }

        private void AutoDetectButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A refresh failure is reported and aborts, so the dialog never opens with a
                // partial list.
                RefreshComPorts();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Could not refresh COM port list.\n{ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // With no ports there is nothing to detect, so the dialog is not shown.
            if (comPorts.Count == 0)
            {
                MessageBox.Show("No COM ports found. Is the device connected?", "Auto-detect", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The dialog receives this form and an array copy of the ports taken after the
            // refresh.
            using var dialog = new AutoPortDialog(this, [.. comPorts]);
            dialog.ShowDialog(this);
        }

        private void MinimizeToTrayCheckBox_CheckedChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from the finalizer
            // path, and base.Dispose always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
