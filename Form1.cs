/*
 * Main window of a tool that talks to a device over a COM port or TCP, keeping every user choice
 * in the application settings object. The constructor fixes the culture, builds the controls, the
 * event log writer and a tray icon with its menu. On Load, the COM port list is filled first, then
 * BindSettings ties each control to its setting, loads the license keys and hooks the setting
 * validators. Last, a signed list is fetched in the background and written to KEYS2. Controls,
 * tray menu and license list all share Properties.Settings.Default, so a change made through any
 * one of them shows up in the others.
 */
using CSRegisterHotkey;
using DraroNex;
using IxvaNia;
using PribeNo;
using SmartluxSimpleLc;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Globalization;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using License = SmartluxSimpleLc.License;

namespace _232key_Pro
{
    [Guid(
        "66b16ff8-8580-723d-d527-8d55ea5e3021"
    )]
    public partial class Form1 : Form
    {
        /// <summary>
        /// Adds the first eight bytes of this class's GUID, read as an Int64, to the caller's list
        /// and returns the list as an array. It is wrapped in a License.PkLongArray delegate and
        /// combined with Program.GetLong. Invoking a combined delegate calls both targets in order
        /// with the same list, so the value added here stays in that list for the second target.
        /// The combined call returns only the second target's array.
        /// </summary>
        static long[] GetLong(List<long> numList)
        {
            numList.Add(BitConverter.ToInt64(typeof(Form1).GUID.ToByteArray(), 0));
            return numList.ToArray();
        }

        /// <summary>
        /// Set from BindSettings' result in Form1_Load. BindSettings only ever returns true, so
        /// this is false only before binding has run.
        /// </summary>
        private bool allSettingsLoaded;
        private bool componentsInitialized;

        /// <summary>
        /// Filled from the KEYS setting in BindSettings and shown as the data source of the license
        /// list box. Its ListChanged event drives ComponentLicenseUpdate.
        /// </summary>
        private LicenseList licenseList;

        /// <summary>
        /// Product name plus the product version with any '+' suffix removed. It is used as the
        /// tray icon's text.
        /// </summary>
        private readonly string version;
        /// <summary>
        /// Lives for the whole form because the port combo box is bound to it through a
        /// BindingSource. Changing this list updates the combo's items without binding it again.
        /// </summary>
        private BindingList<ComPort> comPorts = [];
        /// <summary>
        /// Created in the constructor from the saved maximum line count and auto-scroll flag, so
        /// later edits to those settings are not passed to it here.
        /// </summary>
        public readonly EventLogUpdater eventLogUpdater;
        private System.Windows.Forms.Timer stopTimer;
        private CancellationTokenSource cts;
        private readonly ConcurrentStack<Operations> operations = new();
        private readonly string settingsFile;
        private readonly string initialEvents;
        private NotifyIcon notifyIcon;

        const string RevokedListPublicKeyPem = """
        -----BEGIN PUBLIC KEY-----
        MIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEArs4hRE4jD4YtlEQWt5OM
        W4MJU7NlAgApflsdJmqedl8mJbLO0jQyLeQPzbjFWZc9spNyAZWNoU/NPvhlVnjn
        h6V2eYPxS/U0vyXvtH62lSzdswlswz2sgi7iu4fnW0o6Yp+vT7SzZXtu0Nr1kfdE
        kLlqcJFzueNIY5NFJ3ejBatEWPnNNgJDj0ZEVvEujWcQtONVNzwWQRto3SMcd+uu
        94DFwdSSyMGF4he2mI1PAUjgqGE870C8OshKieJPsFVkuuItyH3nbEmcRobRkG6R
        F6sHRR0IUjwYNEWlsI9KxwWJtSJh+WULt0VGqB3W0lIn91IsWgd7XOALtsImyxGo
        uQIDAQAB
        -----END PUBLIC KEY-----
        """;

        private readonly object runningLock = new();
        private bool running = false;
        private IInput input;
        SerialPortMonitor monitor;
        State state;
        private HotKeyRegister hotKeyRegister;
        private Keys requestedHotkey;
        private Action<State> pollDevice;

        private IContainer components;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel ToolStripStatusLabel;
        private ErrorProvider errorProvider;
        private ToolTip toolTip;
        private TabControl TabControl;
        private TabPage StartTab;
        private TableLayoutPanel StartLayoutPanel;
        private Button DeviceButton;
        private Button FileButton;
        private Button StartButton;
        private GroupBox EventLogGroupBox;
        private RichTextBox EventLogRichTextBox;
        private Button TimerButton;
        private TabPage DeviceTab;
        private TableLayoutPanel DeviceLayoutPanel;
        private GroupBox ComGroupBox;
        private CheckBox RtsCheckBox;
        private ComboBox HandshakeComboBox;
        private CheckBox DtrCheckBox;
        private Label label20;
        private Label label14;
        private Label label13;
        private Label label5;
        private TextBox TimeoutComTextBox;
        private ComboBox BitRateComboBox;
        private ComboBox DataBitsComboBox;
        private ComboBox StopBitsComboBox;
        private Label label10;
        private Button RefreshButton;
        private ComboBox TerminatorComComboBox;
        private ComboBox ParityComboBox;
        private ComboBox ComPortComboBox;
        private Label ParityLabel;
        private Label PortLabel;
        private Label StopBitsLabel;
        private Label DataBitsLabel;
        private Label BaudLabel;
        private RadioButton ComRadioButton;
        private Panel panel1;
        private Label label2;
        private Button SetDefaultsButton;
        private ComboBox DeviceComboBox;
        private Button CustomizeButton;
        private RadioButton TcpRadioButton;
        private GroupBox TcpGroupBox;
        private Label label11;
        private Label label1;
        private Label label12;
        private TextBox TimeoutTcpTextBox;
        private Label label4;
        private TextBox IpAddressTextBox;
        private TextBox IpPortTextBox;
        private Label label3;
        private ComboBox TerminatorTcpComboBox;
        private Label PortNumberLabel;
        private Label IpAddressLabel;
        private TabPage TimerTab;
        private GroupBox PollingGroupBox;
        private Label label22;
        private NumericUpDown WriteTimeoutNumericUpDown;
        private Label label21;
        private SetDefaultCommandButton SetDefaultCommandButton;
        private Label CommandLabel;
        private Label AsciiLabel;
        private TextBox CommandTextBoxAscii;
        private Label HexadecimalLabel;
        private TextBox CommandTextBoxHex;
        private CheckBox PollingEnableCheckBox;
        private TabPage ProcessTab;
        private TabPage SettingsTab;
        private GroupBox UserSettingsGroupBox;
        private Button ReloadSettingsButton;
        private Button ResetSettingButton;
        private GroupBox eventLogSettingGroupBox;
        private CheckBox EventLogShowSentDataCheckBox;
        private CheckBox EventLogAutoScrollCheckBox;
        private NumericUpDown EventLogMaxLinesNumericUpDown;
        private CheckBox EventLogEnableCheckBox;
        private Label label15;
        private TabPage LicenseTab;
        private LinkLabel linkLabel2;
        private TabPage AboutTab;
        private TableLayoutPanel tableLayoutPanel1;
        private RichTextBox AboutRichTextBox;
        private Label VersionLabel;
        private FlowLayoutPanel ScriptButtonsFlowLayoutPanel;
        private Button clearSkriptButton;
        private Button UndoButton;
        private Label HotkeyLabel;
        private TextBox HotkeyTextBox;
        private GroupBox GeneralSettingsGroupBox;
        private CheckBox IgnoreEmptyLinesCheckBox;
        private ComboBox EncodingComboBox;
        private Label label6;
        private CheckBox AutoStartCheckBox;
        private LicenseUserControl licenseUserControl1;
        private GroupBox OutputGroupBox;
        private Label label7;
        private ComboBox OutputMethodComboBox;
        private GroupBox LoadFromFileGroupBox;
        private Button ChooseFileButton;
        private Label FileNameLabel;
        private TableLayoutPanel tableLayoutPanel2;
        private RadioButton LoadFromFileRadioButton;
        private RadioButton UseScriptRadioButton;
        private TextBox ScriptTextBox;
        private Button ImportSettingsButton;
        private Button AutoDetectButton;
        private CheckBox MinimizeToTrayCheckBox;

        // Constructor
        public Form1(string settingsFile, string initialEvents = "")
        {
            // Setting an invariant culture and UI culture before InitializeComponent means resources
            // and later parsing of settings text (bit rate, timeout, port) do not depend on the
            // user's regional format, such as a comma as the decimal separator.
            CultureInfo.CurrentUICulture = new CultureInfo("", false);
            // Uses the same invariant culture for formatting as for resources.
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture;
            // Also makes the invariant culture the default for threads started later, so work
            // running off the UI thread parses values the same way.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentUICulture;

            InitializeComponent();
            // Must come after InitializeComponent, because the EventLogRichTextBox it writes to is
            // created there.
            eventLogUpdater = new EventLogUpdater(this, EventLogRichTextBox, Properties.Settings.Default.EVENTLOGMAXLINES, Properties.Settings.Default.EVENTLOGAUTOSCROLL);
            // Removes build metadata after '+'. Example: "2.1.0+abc123" becomes "2.1.0".
            string[] versionParts = Application.ProductVersion.Split('+');
            version = Application.ProductName + " " + versionParts[0];
            this.settingsFile = settingsFile;
            this.initialEvents = initialEvents;

            // Uses the form's own icon. It is created here but not shown here.
            notifyIcon = new NotifyIcon
            {
                Icon = this.Icon,
                Text = version
            };

            // Double-clicking the icon and clicking its balloon tip both bring the window back
            // through the same RestoreFromTray path.
            notifyIcon.DoubleClick += (s, e) => RestoreFromTray();
            notifyIcon.BalloonTipClicked += (s, e) => RestoreFromTray();

            var showItem = new ToolStripMenuItem("Show");
            showItem.Click += (s, e) => RestoreFromTray();

            // Restores the window and then clicks the Start button in code, so stopping goes
            // through the same handler as a user click rather than a separate stop path.
            var stopItem = new ToolStripMenuItem("Stop logging");
            stopItem.Click += (s, e) =>
            {
                RestoreFromTray();
                StartButton.PerformClick();
            };

            var exitItem = new ToolStripMenuItem("Exit");
            // Restores the window before Close, so the close happens on a visible form.
            exitItem.Click += (s, e) =>
            {
                RestoreFromTray();
                Close();
            };

            var menu = new ContextMenuStrip();
            menu.Items.AddRange([showItem, stopItem, exitItem]);
            notifyIcon.ContextMenuStrip = menu;
        }

        /// <summary>
        /// Binds every settings control two-way to Properties.Settings.Default with
        /// OnPropertyChanged, so each edit is written to the setting at once. Many controls also
        /// get an explicit value after binding, so they show the stored value rather than the first
        /// list item that assigning DataSource selects. Order matters in three places: the license
        /// signing key is set before the list is built, validators are hooked only after all
        /// initial values are written, and the ASCII view is filled at the end. It always returns
        /// true.
        /// </summary>
        private bool BindSettings()
        {
            DeviceComboBox.ValueMember = "Name";
            DeviceComboBox.DisplayMember = "Display";
            // Items show Display and store Name, so the DEVICE setting holds the device name.
            DeviceComboBox.DataSource = Device.Values;
            DeviceComboBox.DataBindings.Add("SelectedValue", Properties.Settings.Default, "DEVICE", true, DataSourceUpdateMode.OnPropertyChanged);

            ComPortComboBox.ValueMember = "Port";
            ComPortComboBox.DisplayMember = "Display";
            BindingSource source = new()
            {
                DataSource = comPorts
            };
            // Wraps comPorts in a BindingSource so the combo follows changes made to that list
            // later. COMPORT stores the Port member of the selected item.
            ComPortComboBox.DataSource = source;
            ComPortComboBox.DataBindings.Add("SelectedValue", Properties.Settings.Default, "COMPORT", true, DataSourceUpdateMode.OnPropertyChanged);

            ComRadioButton.DataBindings.Add("Checked", Properties.Settings.Default, "USECOM", true, DataSourceUpdateMode.OnPropertyChanged);

            // Only ComRadioButton is bound to USECOM, so the TCP button has to be set here to show
            // the false case.
            if (Properties.Settings.Default.USECOM)
            {
                ComRadioButton.Checked = true;
            }
            else
            {
                TcpRadioButton.Checked = true;
            }

            EnableComControls(Properties.Settings.Default.USECOM);

            BitRateComboBox.DataSource = SettingsHelper.BitRate.Values;
            BitRateComboBox.DataBindings.Add("Text", Properties.Settings.Default, "BITRATE", true, DataSourceUpdateMode.OnPropertyChanged);
            // Written after the binding so the box shows the saved rate rather than the first
            // entry of the list.
            BitRateComboBox.Text = Properties.Settings.Default.BITRATE.ToString();

            DataBitsComboBox.DataSource = SettingsHelper.DataBits.Values;
            DataBitsComboBox.DataBindings.Add("Text", Properties.Settings.Default, "DATABITS", true, DataSourceUpdateMode.OnPropertyChanged);
            DataBitsComboBox.Text = Properties.Settings.Default.DATABITS.ToString();

            StopBitsComboBox.DataSource = SettingsHelper.StopBits.Values;
            StopBitsComboBox.DataBindings.Add("Text", Properties.Settings.Default, "STOPBITS", true, DataSourceUpdateMode.OnPropertyChanged);
            StopBitsComboBox.Text = Properties.Settings.Default.STOPBITS;

            ParityComboBox.DataSource = SettingsHelper.Parity.Values;
            ParityComboBox.DataBindings.Add("Text", Properties.Settings.Default, "PARITY", true, DataSourceUpdateMode.OnPropertyChanged);
            ParityComboBox.Text = Properties.Settings.Default.PARITY;

            HandshakeComboBox.DataSource = SettingsHelper.Handshake.Values;
            HandshakeComboBox.DataBindings.Add("Text", Properties.Settings.Default, "HANDSHAKE", true, DataSourceUpdateMode.OnPropertyChanged);
            HandshakeComboBox.Text = Properties.Settings.Default.HANDSHAKE;

            DtrCheckBox.DataBindings.Add("Checked", Properties.Settings.Default, "DTRENABLE", true, DataSourceUpdateMode.OnPropertyChanged);
            RtsCheckBox.DataBindings.Add("Checked", Properties.Settings.Default, "RTSENABLE", true, DataSourceUpdateMode.OnPropertyChanged);

            TerminatorComComboBox.DataSource = SettingsHelper.Terminator.Values;
            TerminatorComComboBox.DataBindings.Add("Text", Properties.Settings.Default, "TERMINATOR", true, DataSourceUpdateMode.OnPropertyChanged);
            TerminatorComComboBox.Text = Properties.Settings.Default.TERMINATOR;

            // Both terminator combos are bound to the one TERMINATOR setting. An edit in either
            // one is written to the setting and then appears in the other.
            TerminatorTcpComboBox.DataSource = SettingsHelper.Terminator.Values;
            TerminatorTcpComboBox.DataBindings.Add("Text", Properties.Settings.Default, "TERMINATOR", true, DataSourceUpdateMode.OnPropertyChanged);
            TerminatorTcpComboBox.Text = Properties.Settings.Default.TERMINATOR;

            TimeoutComTextBox.DataBindings.Add("Text", Properties.Settings.Default, "TIMEOUT", true, DataSourceUpdateMode.OnPropertyChanged);
            TimeoutComTextBox.Text = Properties.Settings.Default.TIMEOUT;

            // The COM and TCP timeout boxes likewise share the one TIMEOUT setting.
            TimeoutTcpTextBox.DataBindings.Add("Text", Properties.Settings.Default, "TIMEOUT", true, DataSourceUpdateMode.OnPropertyChanged);
            TimeoutTcpTextBox.Text = Properties.Settings.Default.TIMEOUT;
            IpAddressTextBox.DataBindings.Add("Text", Properties.Settings.Default, "IPADDRESS", true, DataSourceUpdateMode.OnPropertyChanged);
            IpAddressTextBox.Text = Properties.Settings.Default.IPADDRESS;
            IpPortTextBox.DataBindings.Add("Text", Properties.Settings.Default, "IPPORT", true, DataSourceUpdateMode.OnPropertyChanged);
            IpPortTextBox.Text = Properties.Settings.Default.IPPORT;

            DeviceBindingDataSource deviceBindingDataSource = new();
            // One-way, display-only binding: with DataSourceUpdateMode.Never the button's text
            // never writes back. The Refresh handler runs on every settings PropertyChanged so the
            // caption can follow any setting.
            DeviceButton.DataBindings.Add("Text", deviceBindingDataSource, "Name", false, DataSourceUpdateMode.Never);
            DeviceButton.Text = deviceBindingDataSource.Name;
            Properties.Settings.Default.PropertyChanged += deviceBindingDataSource.Refresh;

            // Same pattern as the device button, for the timer button's caption.
            PollingBindingDataSource pollingBindingDataSource = new();
            TimerButton.DataBindings.Add("Text", pollingBindingDataSource, "Name", false, DataSourceUpdateMode.Never);
            TimerButton.Text = pollingBindingDataSource.Name;
            Properties.Settings.Default.PropertyChanged += pollingBindingDataSource.Refresh;

            // Same pattern again, for the file button's caption.
            FileBindingDataSource fileBindingDataSource = new();
            FileButton.DataBindings.Add("Text", fileBindingDataSource, "Name", false, DataSourceUpdateMode.Never);
            FileButton.Text = fileBindingDataSource.Name;
            Properties.Settings.Default.PropertyChanged += fileBindingDataSource.Refresh;

            PollingEnableCheckBox.DataBindings.Add("Checked", Properties.Settings.Default, "POLLINGENABLED", true, DataSourceUpdateMode.OnPropertyChanged);
            // The group's Enabled state is set only from the starting value here. The checkbox
            // binding itself does not enable or disable the group.
            PollingGroupBox.Enabled = Properties.Settings.Default.POLLINGENABLED;

            HotkeyTextBox.DataBindings.Add("Text", Properties.Settings.Default, "HOTKEY", true, DataSourceUpdateMode.OnPropertyChanged);
            // Keeps the starting hotkey in a separate field. HOTKEY can then change through the
            // textbox without touching this copy.
            requestedHotkey = Properties.Settings.Default.HOTKEY;
            WriteTimeoutNumericUpDown.DataBindings.Add("Value", Properties.Settings.Default, "WRITETIMEOUT", true, DataSourceUpdateMode.OnPropertyChanged);
            // One-way binding so the button follows the selected device. Device is also set
            // directly so the button is correct before the first settings change.
            SetDefaultCommandButton.DataBindings.Add("Device", Properties.Settings.Default, "DEVICE", false, DataSourceUpdateMode.Never);
            SetDefaultCommandButton.Device = Properties.Settings.Default.DEVICE;
            // The Format and Parse handlers translate between the stored COMMAND value and the hex
            // text shown in the box, in both directions.
            Binding binding = new("Text", Properties.Settings.Default, "COMMAND", true, DataSourceUpdateMode.OnPropertyChanged);
            binding.Format += Utility.ByteArrayToHexString;
            binding.Parse += Utility.HexStringToByteArray;
            CommandTextBoxHex.DataBindings.Add(binding);

            // Binds the script button to the inverse of USEFILE by negating in both Format and
            // Parse. Example: USEFILE true shows as unchecked, and checking the button stores
            // false.
            Binding binding1 = new("Checked", Properties.Settings.Default, "USEFILE", true, DataSourceUpdateMode.OnPropertyChanged);
            binding1.Format += (s, e) => { e.Value = !(bool)e.Value; };
            binding1.Parse += (s, e) => { e.Value = !(bool)e.Value; };
            UseScriptRadioButton.DataBindings.Add(binding1);

            // Only the script button is bound, so the file button is set here when USEFILE is
            // true.
            if (Properties.Settings.Default.USEFILE)
            {
                LoadFromFileRadioButton.Checked = true;
            }
            else
            {
                UseScriptRadioButton.Checked = true;
            }

            FileNameLabel.DataBindings.Add("Text", Properties.Settings.Default, "FILE", true, DataSourceUpdateMode.OnPropertyChanged);
            ScriptTextBox.DataBindings.Add("Text", Properties.Settings.Default, "PROCESSSCRIPT", true, DataSourceUpdateMode.OnPropertyChanged);
            ScriptTextBox.Text = Properties.Settings.Default.PROCESSSCRIPT;

            EventLogEnableCheckBox.DataBindings.Add("Checked", Properties.Settings.Default, "EVENTLOGENABLED", true, DataSourceUpdateMode.OnPropertyChanged);
            EventLogShowSentDataCheckBox.DataBindings.Add("Checked", Properties.Settings.Default, "EVENTLOGSHOWCOMMANDS", true, DataSourceUpdateMode.OnPropertyChanged);
            EventLogAutoScrollCheckBox.DataBindings.Add("Checked", Properties.Settings.Default, "EVENTLOGAUTOSCROLL", true, DataSourceUpdateMode.OnPropertyChanged);
            EventLogMaxLinesNumericUpDown.DataBindings.Add("Value", Properties.Settings.Default, "EVENTLOGMAXLINES", true, DataSourceUpdateMode.OnPropertyChanged);

            // The list source exposes Key/Value pairs: Key is the text shown and Value is what
            // OUTPUTMETHOD stores.
            OutputMethodComboBox.ValueMember = "Value";
            OutputMethodComboBox.DisplayMember = "Key";
            OutputMethodComboBox.DataSource = new BindingSource(SettingsHelper.OutputMethodSetting.OutputMethod, null);
            OutputMethodComboBox.DataBindings.Add("SelectedValue", Properties.Settings.Default, "OUTPUTMETHOD", true, DataSourceUpdateMode.OnPropertyChanged);

            EncodingComboBox.ValueMember = "Value";
            EncodingComboBox.DisplayMember = "Key";
            EncodingComboBox.DataSource = new BindingSource(SettingsHelper.EncodingSetting.Encodings, null);
            EncodingComboBox.DataBindings.Add("SelectedValue", Properties.Settings.Default, "ENCODING", true, DataSourceUpdateMode.OnPropertyChanged);

            IgnoreEmptyLinesCheckBox.DataBindings.Add("Checked", Properties.Settings.Default, "IGNOREEMPTYLINES", true, DataSourceUpdateMode.OnPropertyChanged);
            IgnoreEmptyLinesCheckBox.Checked = Properties.Settings.Default.IGNOREEMPTYLINES;

            AutoStartCheckBox.DataBindings.Add("Checked", Properties.Settings.Default, "AUTOSTART", true, DataSourceUpdateMode.OnPropertyChanged);
            AutoStartCheckBox.Checked = Properties.Settings.Default.AUTOSTART;

            MinimizeToTrayCheckBox.DataBindings.Add("Checked", Properties.Settings.Default, "MINIMIZETOTRAY", true, DataSourceUpdateMode.OnPropertyChanged);
            MinimizeToTrayCheckBox.Checked = Properties.Settings.Default.MINIMIZETOTRAY;

            // Must be set before the LicenseList is built and keys are loaded, so the list has
            // this key when it checks signatures.
            License.SigningPublicKeyPem = "-----BEGIN PUBLIC KEY-----\r\nMFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgAEpkoJonj6XLR+uKRQ1rx7nSd67Zbw\r\n+FEuwGH5QQtgH40BoN/fdCDueKKizu7WuNFwSwLJNKh1FzdPcWx0kLkbIw==\r\n-----END PUBLIC KEY-----";
            // The list gets the release date, the combined GUID delegate and IsValid as its
            // callback.
            licenseList = new LicenseList(Program.ReleaseDate, new License.PkLongArray(GetLong) + new License.PkLongArray(Program.GetLong), IsValid);
            // A failure while loading saved keys is shown to the user but does not stop binding.
            // The rest of the form stays usable and the list keeps whatever it held when the
            // exception was thrown.
            try
            {
                licenseList.FromKeyArray(Properties.Settings.Default.KEYS);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Subscribed only after the initial load, so loading raises no update.
            // ComponentLicenseUpdate is therefore called once directly.
            licenseList.ListChanged += LicenseList_ListChanged;
            licenseUserControl1.LicenseListBox.DataSource = licenseList;
            ComponentLicenseUpdate();

            // Validators are attached only after every control has written its initial value
            // above, so those writes are not checked and only later edits pass through them.
            Properties.Settings.Default.SettingChanging += new System.Configuration.SettingChangingEventHandler(SettingsHelper.Terminator.SettingChanging);
            Properties.Settings.Default.SettingChanging += new System.Configuration.SettingChangingEventHandler(SettingsHelper.Timeout.SettingChanging);
            Properties.Settings.Default.SettingChanging += new System.Configuration.SettingChangingEventHandler(SettingsHelper.IpPort.SettingChanging);

            // Keeps the ASCII view in step with the hex command after each settings change. The
            // direct call fills it once at start, because binding raises no COMMAND change by
            // itself.
            Properties.Settings.Default.PropertyChanged += new PropertyChangedEventHandler(UpdateAsciiFromHex);
            UpdateAsciiFromHex(this, new PropertyChangedEventArgs("COMMAND"));

            return true;
        }

        /// <summary>
        /// Recomputes license-dependent component state whenever licenses are added, removed or
        /// changed.
        /// </summary>
        private void LicenseList_ListChanged(object sender, ListChangedEventArgs e)
        {
            ComponentLicenseUpdate();
        }

        /// <summary>
        /// Order matters here. Ports are queried before BindSettings, so the COMPORT binding can
        /// find its stored value among the items. The network fetch comes last, so the form is
        /// fully bound before the await hands control back to the message loop.
        /// </summary>
        private async void Form1_Load(object sender, EventArgs e)
        {
            // If the port query fails, a message is shown and loading continues with whatever
            // comPorts holds.
            try
            {
                RefreshComPorts();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"The COM port names could not be queried.\n{ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            allSettingsLoaded = BindSettings();
            // Text passed to the constructor is logged as a warning only after binding, so the
            // event log settings are already in place.
            if (!string.IsNullOrEmpty(initialEvents))
            {
                eventLogUpdater.Warning(initialEvents);
            }

            AboutRichTextBox.Text += $"\n\nSettings file: {settingsFile}";

            // The result is checked against the embedded public key. The remaining arguments are
            // passed through as given.
            var keys = await Utils.GetRevokedLicensesSignedAsync(
                    "https://www.keyserver.example/keys2p.xml",
                    RevokedListPublicKeyPem,
                    5000,
                    500,
                    50050L
                );
            // A null result leaves the stored KEYS2 unchanged.
            if (keys is not null) Properties.Settings.Default.KEYS2 = keys;
        }

        /// <summary>
        /// The device button only switches to the device tab. Its caption comes from the one-way
        /// binding set up in BindSettings.
        /// </summary>
        private void DeviceButton_Click(object sender, EventArgs e)
        {
            TabControl.SelectTab(DeviceTab);
        }

    }
}
