// Project name: 232key Pro
// Module description: MainWindow
// Purpose: Main window of 232key Pro application

//==========================================================================

using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CSRegisterHotkey;
using DraroNex;
using IxvaNia;
using PribeNo;
using SmartluxSimpleLc;
using RaldeZo;
using _232key_Pro.Properties;

namespace _232key_Pro
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds every control with layout suspended until the end. WriteTimeout's minimum decimal
        /// {1,0,0,int.MinValue} has the sign bit set, so it equals -1, which the tooltip describes
        /// as infinite.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container(); //required by the VS Designer
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            statusStrip1 = new StatusStrip();
            ToolStripStatusLabel = new ToolStripStatusLabel();
            errorProvider = new ErrorProvider(components);
            toolTip = new ToolTip(components);
            EventLogEnableCheckBox = new CheckBox();
            EventLogMaxLinesNumericUpDown = new NumericUpDown();
            EventLogShowSentDataCheckBox = new CheckBox();
            ResetSettingButton = new Button();
            ReloadSettingsButton = new Button();
            PollingEnableCheckBox = new CheckBox();
            CommandTextBoxHex = new TextBox();
            label21 = new Label();
            WriteTimeoutNumericUpDown = new NumericUpDown();
            TerminatorTcpComboBox = new ComboBox();
            IpPortTextBox = new TextBox();
            IpAddressTextBox = new TextBox();
            TimeoutTcpTextBox = new TextBox();
            TerminatorComComboBox = new ComboBox();
            DataBitsComboBox = new ComboBox();
            BitRateComboBox = new ComboBox();
            TimeoutComTextBox = new TextBox();
            DtrCheckBox = new CheckBox();
            RtsCheckBox = new CheckBox();
            TimerButton = new Button();
            StartButton = new Button();
            DeviceButton = new Button();
            HotkeyTextBox = new TextBox();
            IgnoreEmptyLinesCheckBox = new CheckBox();
            FileButton = new Button();
            ImportSettingsButton = new Button();
            SetDefaultCommandButton = new SetDefaultCommandButton();
            RefreshButton = new Button();
            SetDefaultsButton = new Button();
            CustomizeButton = new Button();
            AutoDetectButton = new Button();
            MinimizeToTrayCheckBox = new CheckBox();
            AboutTab = new TabPage();
            tableLayoutPanel1 = new TableLayoutPanel();
            AboutRichTextBox = new RichTextBox();
            VersionLabel = new Label();
            LicenseTab = new TabPage();
            licenseUserControl1 = new LicenseUserControl();
            linkLabel2 = new LinkLabel();
            SettingsTab = new TabPage();
            OutputGroupBox = new GroupBox();
            label7 = new Label();
            OutputMethodComboBox = new ComboBox();
            GeneralSettingsGroupBox = new GroupBox();
            AutoStartCheckBox = new CheckBox();
            EncodingComboBox = new ComboBox();
            label6 = new Label();
            UserSettingsGroupBox = new GroupBox();
            eventLogSettingGroupBox = new GroupBox();
            EventLogAutoScrollCheckBox = new CheckBox();
            label15 = new Label();
            ProcessTab = new TabPage();
            tableLayoutPanel2 = new TableLayoutPanel();
            LoadFromFileRadioButton = new RadioButton();
            LoadFromFileGroupBox = new GroupBox();
            ChooseFileButton = new Button();
            FileNameLabel = new Label();
            UseScriptRadioButton = new RadioButton();
            ScriptButtonsFlowLayoutPanel = new FlowLayoutPanel();
            UndoButton = new Button();
            clearSkriptButton = new Button();
            ScriptTextBox = new TextBox();
            TimerTab = new TabPage();
            PollingGroupBox = new GroupBox();
            HotkeyLabel = new Label();
            label22 = new Label();
            CommandLabel = new Label();
            AsciiLabel = new Label();
            CommandTextBoxAscii = new TextBox();
            HexadecimalLabel = new Label();
            DeviceTab = new TabPage();
            DeviceLayoutPanel = new TableLayoutPanel();
            ComGroupBox = new GroupBox();
            HandshakeComboBox = new ComboBox();
            label20 = new Label();
            label14 = new Label();
            label13 = new Label();
            label5 = new Label();
            StopBitsComboBox = new ComboBox();
            label10 = new Label();
            ParityComboBox = new ComboBox();
            ComPortComboBox = new ComboBox();
            ParityLabel = new Label();
            PortLabel = new Label();
            StopBitsLabel = new Label();
            DataBitsLabel = new Label();
            BaudLabel = new Label();
            ComRadioButton = new RadioButton();
            panel1 = new Panel();
            label2 = new Label();
            DeviceComboBox = new ComboBox();
            TcpRadioButton = new RadioButton();
            TcpGroupBox = new GroupBox();
            label11 = new Label();
            label1 = new Label();
            label12 = new Label();
            label4 = new Label();
            label3 = new Label();
            PortNumberLabel = new Label();
            IpAddressLabel = new Label();
            StartTab = new TabPage();
            StartLayoutPanel = new TableLayoutPanel();
            EventLogGroupBox = new GroupBox();
            EventLogRichTextBox = new RichTextBox();
            TabControl = new TabControl();
            statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(EventLogMaxLinesNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(WriteTimeoutNumericUpDown)).BeginInit();
            AboutTab.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            LicenseTab.SuspendLayout();
            SettingsTab.SuspendLayout();
            OutputGroupBox.SuspendLayout();
            GeneralSettingsGroupBox.SuspendLayout();
            UserSettingsGroupBox.SuspendLayout();
            eventLogSettingGroupBox.SuspendLayout();
            ProcessTab.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            LoadFromFileGroupBox.SuspendLayout();
            ScriptButtonsFlowLayoutPanel.SuspendLayout();
            TimerTab.SuspendLayout();
            PollingGroupBox.SuspendLayout();
            DeviceTab.SuspendLayout();
            DeviceLayoutPanel.SuspendLayout();
            ComGroupBox.SuspendLayout();
            panel1.SuspendLayout();
            TcpGroupBox.SuspendLayout();
            StartTab.SuspendLayout();
            StartLayoutPanel.SuspendLayout();
            EventLogGroupBox.SuspendLayout();
            TabControl.SuspendLayout();
            SuspendLayout();
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] { ToolStripStatusLabel });
            statusStrip1.Location = new Point(0, 630);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Padding = new Padding(1, 0, 16, 0);
            statusStrip1.Size = new Size(592, 22);
            statusStrip1.TabIndex = 1;
            statusStrip1.Text = "statusStrip1";
            // 
            // ToolStripStatusLabel
            // 
            ToolStripStatusLabel.Name = "ToolStripStatusLabel";
            ToolStripStatusLabel.Size = new Size(64, 17);
            ToolStripStatusLabel.Text = "232key Pro";
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // EventLogEnableCheckBox
            // 
            EventLogEnableCheckBox.AutoSize = true;
            EventLogEnableCheckBox.Location = new Point(7, 27);
            EventLogEnableCheckBox.Margin = new Padding(4, 3, 4, 3);
            EventLogEnableCheckBox.Name = "EventLogEnableCheckBox";
            EventLogEnableCheckBox.Size = new Size(128, 19);
            EventLogEnableCheckBox.TabIndex = 0;
            EventLogEnableCheckBox.Text = "Show &received data";
            toolTip.SetToolTip(EventLogEnableCheckBox, "Show data received from connected device in event log");
            EventLogEnableCheckBox.UseVisualStyleBackColor = true;
            // 
            // EventLogMaxLinesNumericUpDown
            // 
            EventLogMaxLinesNumericUpDown.Location = new Point(51, 106);
            EventLogMaxLinesNumericUpDown.Margin = new Padding(4, 3, 4, 10);
            EventLogMaxLinesNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            EventLogMaxLinesNumericUpDown.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            EventLogMaxLinesNumericUpDown.Name = "EventLogMaxLinesNumericUpDown";
            EventLogMaxLinesNumericUpDown.Size = new Size(66, 23);
            EventLogMaxLinesNumericUpDown.TabIndex = 4;
            toolTip.SetToolTip(EventLogMaxLinesNumericUpDown, "Maximum number of lines shown in Event Log.\r\nEnter a value between 10 and 1000.");
            EventLogMaxLinesNumericUpDown.Value = new decimal(new int[] { 10, 0, 0, 0 });
            EventLogMaxLinesNumericUpDown.Validating += EventLogMaxLinesNumericUpDown_Validating;
            // 
            // EventLogShowSentDataCheckBox
            // 
            EventLogShowSentDataCheckBox.AutoSize = true;
            EventLogShowSentDataCheckBox.Location = new Point(7, 53);
            EventLogShowSentDataCheckBox.Margin = new Padding(4, 3, 4, 3);
            EventLogShowSentDataCheckBox.Name = "EventLogShowSentDataCheckBox";
            EventLogShowSentDataCheckBox.Size = new Size(106, 19);
            EventLogShowSentDataCheckBox.TabIndex = 1;
            EventLogShowSentDataCheckBox.Text = "Show &sent data";
            toolTip.SetToolTip(EventLogShowSentDataCheckBox, "Show data sent to connected device in event log");
            EventLogShowSentDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // ResetSettingButton
            // 
            ResetSettingButton.Location = new Point(102, 22);
            ResetSettingButton.Margin = new Padding(4, 3, 4, 23);
            ResetSettingButton.Name = "ResetSettingButton";
            ResetSettingButton.Size = new Size(88, 27);
            ResetSettingButton.TabIndex = 1;
            ResetSettingButton.Text = "Rese&t…";
            toolTip.SetToolTip(ResetSettingButton, "Reset to application defaults");
            ResetSettingButton.UseVisualStyleBackColor = true;
            ResetSettingButton.Click += ResetSettingButton_Click;
            // 
            // ReloadSettingsButton
            // 
            ReloadSettingsButton.Location = new Point(7, 22);
            ReloadSettingsButton.Margin = new Padding(4, 3, 4, 3);
            ReloadSettingsButton.Name = "ReloadSettingsButton";
            ReloadSettingsButton.Size = new Size(88, 27);
            ReloadSettingsButton.TabIndex = 0;
            ReloadSettingsButton.Text = "Reloa&d…";
            toolTip.SetToolTip(ReloadSettingsButton, "Reload last saved settings");
            ReloadSettingsButton.UseVisualStyleBackColor = true;
            ReloadSettingsButton.Click += ReloadSettingsButton_Click;
            // 
            // PollingEnableCheckBox
            // 
            PollingEnableCheckBox.AutoSize = true;
            PollingEnableCheckBox.Location = new Point(7, 16);
            PollingEnableCheckBox.Margin = new Padding(4, 3, 4, 3);
            PollingEnableCheckBox.Name = "PollingEnableCheckBox";
            PollingEnableCheckBox.Size = new Size(273, 19);
            PollingEnableCheckBox.TabIndex = 0;
            PollingEnableCheckBox.Text = "&Enable polling with hotkey (keyboard shortcut)";
            toolTip.SetToolTip(PollingEnableCheckBox, "Enable to send command to connected device (polling)");
            PollingEnableCheckBox.UseVisualStyleBackColor = true;
            PollingEnableCheckBox.CheckedChanged += PollingEnableCheckBox_CheckedChanged;
            // 
            // CommandTextBoxHex
            // 
            CommandTextBoxHex.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            CommandTextBoxHex.Location = new Point(148, 89);
            CommandTextBoxHex.Margin = new Padding(4, 3, 4, 3);
            CommandTextBoxHex.Name = "CommandTextBoxHex";
            CommandTextBoxHex.Size = new Size(395, 23);
            CommandTextBoxHex.TabIndex = 6;
            toolTip.SetToolTip(CommandTextBoxHex, "Hexadecimal with two digits for each byte and space as separator, e.g. \"50 0D 0A\"");
            CommandTextBoxHex.Validating += CommandTextBoxHex_Validating;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new Point(23, 151);
            label21.Margin = new Padding(4, 0, 4, 0);
            label21.Name = "label21";
            label21.Size = new Size(83, 15);
            label21.TabIndex = 9;
            label21.Text = "&Write timeout:";
            toolTip.SetToolTip(label21, "Write operation will be aborted if not completed withing this time");
            // 
            // WriteTimeoutNumericUpDown
            // 
            WriteTimeoutNumericUpDown.Location = new Point(148, 149);
            WriteTimeoutNumericUpDown.Margin = new Padding(4, 3, 4, 3);
            WriteTimeoutNumericUpDown.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            WriteTimeoutNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            WriteTimeoutNumericUpDown.Name = "WriteTimeoutNumericUpDown";
            WriteTimeoutNumericUpDown.Size = new Size(115, 23);
            WriteTimeoutNumericUpDown.TabIndex = 10;
            toolTip.SetToolTip(WriteTimeoutNumericUpDown, "Write operation will be aborted if not completed withing this time.\r\nSet to -1 for infinite timeout (not recommended).");
            WriteTimeoutNumericUpDown.Validating += WriteTimeoutNumericUpDown_Validating;
            // 
            // TerminatorTcpComboBox
            // 
            TerminatorTcpComboBox.FormattingEnabled = true;
            TerminatorTcpComboBox.Location = new Point(144, 82);
            TerminatorTcpComboBox.Margin = new Padding(4, 3, 4, 3);
            TerminatorTcpComboBox.Name = "TerminatorTcpComboBox";
            TerminatorTcpComboBox.Size = new Size(90, 23);
            TerminatorTcpComboBox.TabIndex = 8;
            toolTip.SetToolTip(TerminatorTcpComboBox, "Last character sent from connected device, enter as decimal number");
            TerminatorTcpComboBox.Validating += TerminatorTcpComboBox_Validating;
            // 
            // IpPortTextBox
            // 
            IpPortTextBox.Location = new Point(144, 52);
            IpPortTextBox.Margin = new Padding(4, 3, 4, 3);
            IpPortTextBox.Name = "IpPortTextBox";
            IpPortTextBox.Size = new Size(90, 23);
            IpPortTextBox.TabIndex = 4;
            toolTip.SetToolTip(IpPortTextBox, "Port number from 1 to 65535");
            IpPortTextBox.Validating += IpPortTextBox_Validating;
            // 
            // IpAddressTextBox
            // 
            IpAddressTextBox.Location = new Point(144, 22);
            IpAddressTextBox.Margin = new Padding(4, 3, 4, 3);
            IpAddressTextBox.Name = "IpAddressTextBox";
            IpAddressTextBox.Size = new Size(188, 23);
            IpAddressTextBox.TabIndex = 1;
            toolTip.SetToolTip(IpAddressTextBox, "Enter IP address or hostname");
            IpAddressTextBox.Validating += IpAddressTextBox_Validating;
            // 
            // TimeoutTcpTextBox
            // 
            TimeoutTcpTextBox.Location = new Point(144, 113);
            TimeoutTcpTextBox.Margin = new Padding(4, 3, 4, 3);
            TimeoutTcpTextBox.Name = "TimeoutTcpTextBox";
            TimeoutTcpTextBox.Size = new Size(90, 23);
            TimeoutTcpTextBox.TabIndex = 11;
            toolTip.SetToolTip(TimeoutTcpTextBox, "Between 1 and 1000 ms, can be used instead of or in addition to terminator.\r\nLeave empty to use only terminator defined above.");
            TimeoutTcpTextBox.Validating += TimeoutTcpTextBox_Validating;
            // 
            // TerminatorComComboBox
            // 
            TerminatorComComboBox.FormattingEnabled = true;
            TerminatorComComboBox.Location = new Point(144, 179);
            TerminatorComComboBox.Margin = new Padding(4, 3, 4, 3);
            TerminatorComComboBox.Name = "TerminatorComComboBox";
            TerminatorComComboBox.Size = new Size(90, 23);
            TerminatorComComboBox.TabIndex = 13;
            toolTip.SetToolTip(TerminatorComComboBox, "Last character sent from connected device, enter as decimal number");
            TerminatorComComboBox.Validating += TerminatorComComboBox_Validating;
            // 
            // DataBitsComboBox
            // 
            DataBitsComboBox.Location = new Point(144, 85);
            DataBitsComboBox.Margin = new Padding(4, 3, 4, 3);
            DataBitsComboBox.Name = "DataBitsComboBox";
            DataBitsComboBox.Size = new Size(90, 23);
            DataBitsComboBox.TabIndex = 7;
            toolTip.SetToolTip(DataBitsComboBox, "Enter data bits as positive integer or select from list");
            DataBitsComboBox.Validating += DataBitsComboBox_Validating;
            // 
            // BitRateComboBox
            // 
            BitRateComboBox.Location = new Point(144, 54);
            BitRateComboBox.Margin = new Padding(4, 3, 4, 3);
            BitRateComboBox.Name = "BitRateComboBox";
            BitRateComboBox.Size = new Size(90, 23);
            BitRateComboBox.TabIndex = 5;
            toolTip.SetToolTip(BitRateComboBox, "Enter bits/s as positive integer or select from list");
            BitRateComboBox.Validating += BitRateComboBox_Validating;
            // 
            // TimeoutComTextBox
            // 
            TimeoutComTextBox.Location = new Point(144, 210);
            TimeoutComTextBox.Margin = new Padding(4, 3, 4, 3);
            TimeoutComTextBox.Name = "TimeoutComTextBox";
            TimeoutComTextBox.Size = new Size(90, 23);
            TimeoutComTextBox.TabIndex = 16;
            toolTip.SetToolTip(TimeoutComTextBox, "Between 1 and 1000 ms, can be used instead of or in addition to terminator.\r\nLeave empty to use only terminator defined above.");
            TimeoutComTextBox.Validating += TimeoutComTextBox_Validating;
            // 
            // DtrCheckBox
            // 
            DtrCheckBox.Appearance = Appearance.Button;
            DtrCheckBox.AutoSize = true;
            DtrCheckBox.Location = new Point(321, 239);
            DtrCheckBox.Margin = new Padding(4, 3, 4, 3);
            DtrCheckBox.Name = "DtrCheckBox";
            DtrCheckBox.Size = new Size(38, 25);
            DtrCheckBox.TabIndex = 20;
            DtrCheckBox.Text = "DTR";
            toolTip.SetToolTip(DtrCheckBox, "Data Terminal Ready control signal");
            DtrCheckBox.UseVisualStyleBackColor = true;
            // 
            // RtsCheckBox
            // 
            RtsCheckBox.Appearance = Appearance.Button;
            RtsCheckBox.AutoSize = true;
            RtsCheckBox.Location = new Point(366, 239);
            RtsCheckBox.Margin = new Padding(4, 3, 4, 3);
            RtsCheckBox.Name = "RtsCheckBox";
            RtsCheckBox.Size = new Size(36, 25);
            RtsCheckBox.TabIndex = 21;
            RtsCheckBox.Text = "RTS";
            toolTip.SetToolTip(RtsCheckBox, "Ready To Send control signal");
            RtsCheckBox.UseVisualStyleBackColor = true;
            // 
            // TimerButton
            // 
            TimerButton.Dock = DockStyle.Fill;
            TimerButton.FlatStyle = FlatStyle.Flat;
            TimerButton.Location = new Point(4, 98);
            TimerButton.Margin = new Padding(4, 3, 4, 3);
            TimerButton.Name = "TimerButton";
            TimerButton.Size = new Size(381, 40);
            TimerButton.TabIndex = 2;
            TimerButton.Text = "Configure polling with hotkey";
            toolTip.SetToolTip(TimerButton, "Configure polling with hotkey");
            TimerButton.UseMnemonic = false;
            TimerButton.UseVisualStyleBackColor = true;
            TimerButton.Click += TimerButton_Click;
            // 
            // StartButton
            // 
            StartButton.Dock = DockStyle.Fill;
            StartButton.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            StartButton.Location = new Point(393, 6);
            StartButton.Margin = new Padding(4, 3, 4, 3);
            StartButton.Name = "StartButton";
            StartLayoutPanel.SetRowSpan(StartButton, 3);
            StartButton.Size = new Size(179, 132);
            StartButton.TabIndex = 3;
            StartButton.Text = "&Start";
            toolTip.SetToolTip(StartButton, "Start/stop logging data");
            StartButton.UseVisualStyleBackColor = true;
            StartButton.Click += StartButton_Click;
            // 
            // DeviceButton
            // 
            DeviceButton.Dock = DockStyle.Fill;
            DeviceButton.FlatStyle = FlatStyle.Flat;
            DeviceButton.Location = new Point(4, 6);
            DeviceButton.Margin = new Padding(4, 3, 4, 3);
            DeviceButton.Name = "DeviceButton";
            DeviceButton.Size = new Size(381, 40);
            DeviceButton.TabIndex = 0;
            DeviceButton.Text = "GENERIC";
            toolTip.SetToolTip(DeviceButton, "Configure Device");
            DeviceButton.UseMnemonic = false;
            DeviceButton.UseVisualStyleBackColor = true;
            DeviceButton.Click += DeviceButton_Click;
            // 
            // HotkeyTextBox
            // 
            HotkeyTextBox.Location = new Point(61, 23);
            HotkeyTextBox.Margin = new Padding(4, 3, 4, 3);
            HotkeyTextBox.Name = "HotkeyTextBox";
            HotkeyTextBox.Size = new Size(116, 23);
            HotkeyTextBox.TabIndex = 1;
            toolTip.SetToolTip(HotkeyTextBox, "Click textbox, then press hotkey combination (must be a function key or a key combination using Ctrl, Alt or Shift modifier)");
            HotkeyTextBox.KeyDown += HotkeyTextBox_KeyDown;
            HotkeyTextBox.Validating += HotkeyTextBox_Validating;
            // 
            // IgnoreEmptyLinesCheckBox
            // 
            IgnoreEmptyLinesCheckBox.AutoSize = true;
            IgnoreEmptyLinesCheckBox.Location = new Point(7, 55);
            IgnoreEmptyLinesCheckBox.Margin = new Padding(4, 3, 4, 3);
            IgnoreEmptyLinesCheckBox.Name = "IgnoreEmptyLinesCheckBox";
            IgnoreEmptyLinesCheckBox.Size = new Size(355, 19);
            IgnoreEmptyLinesCheckBox.TabIndex = 2;
            IgnoreEmptyLinesCheckBox.Text = "I&gnore received lines consisting only of white-space characters";
            toolTip.SetToolTip(IgnoreEmptyLinesCheckBox, "Check if you do not want to pass lines which contain only\r\nwhite-space characters (e.g. line feeds) to your script.");
            IgnoreEmptyLinesCheckBox.UseVisualStyleBackColor = true;
            // 
            // FileButton
            // 
            FileButton.AutoEllipsis = true;
            FileButton.Dock = DockStyle.Fill;
            FileButton.FlatStyle = FlatStyle.Flat;
            FileButton.Location = new Point(4, 52);
            FileButton.Margin = new Padding(4, 3, 4, 3);
            FileButton.Name = "FileButton";
            FileButton.Size = new Size(381, 40);
            FileButton.TabIndex = 1;
            FileButton.Text = "Choose a script file or edit script";
            toolTip.SetToolTip(FileButton, "Choose a script file or edit script");
            FileButton.UseMnemonic = false;
            FileButton.UseVisualStyleBackColor = true;
            FileButton.Click += FileButton_Click;
            // 
            // ImportSettingsButton
            // 
            ImportSettingsButton.Location = new Point(198, 22);
            ImportSettingsButton.Margin = new Padding(4, 3, 4, 23);
            ImportSettingsButton.Name = "ImportSettingsButton";
            ImportSettingsButton.Size = new Size(200, 27);
            ImportSettingsButton.TabIndex = 2;
            ImportSettingsButton.Text = "&Import from previous version…";
            toolTip.SetToolTip(ImportSettingsButton, "Look for settings from previous 232key Pro version on this computer");
            ImportSettingsButton.UseVisualStyleBackColor = true;
            ImportSettingsButton.Click += ImportSettingsButton_Click;
            // 
            // SetDefaultCommandButton
            // 
            SetDefaultCommandButton.AutoSize = true;
            SetDefaultCommandButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            SetDefaultCommandButton.Location = new Point(148, 54);
            SetDefaultCommandButton.Margin = new Padding(4, 3, 4, 3);
            SetDefaultCommandButton.Name = "SetDefaultCommandButton";
            SetDefaultCommandButton.Size = new Size(131, 25);
            SetDefaultCommandButton.TabIndex = 4;
            SetDefaultCommandButton.Text = "Set default command";
            toolTip.SetToolTip(SetDefaultCommandButton, "Set default \"request data\" command for the selected device");
            SetDefaultCommandButton.UseMnemonic = false;
            SetDefaultCommandButton.UseVisualStyleBackColor = true;
            SetDefaultCommandButton.Click += SetDefaultCommandButton_Click;
            // 
            // RefreshButton
            // 
            RefreshButton.Font = new Font("Segoe MDL2 Assets", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            RefreshButton.Location = new Point(409, 21);
            RefreshButton.Margin = new Padding(4, 3, 4, 3);
            RefreshButton.Name = "RefreshButton";
            RefreshButton.Size = new Size(42, 27);
            RefreshButton.TabIndex = 2;
            RefreshButton.Text = "\uE117";
            toolTip.SetToolTip(RefreshButton, "Refresh COM port list");
            RefreshButton.UseVisualStyleBackColor = true;
            RefreshButton.Click += RefreshButton_Click;
            // 
            // SetDefaultsButton
            // 
            SetDefaultsButton.Location = new Point(58, 38);
            SetDefaultsButton.Margin = new Padding(4, 3, 4, 3);
            SetDefaultsButton.Name = "SetDefaultsButton";
            SetDefaultsButton.Size = new Size(252, 27);
            SetDefaultsButton.TabIndex = 3;
            SetDefaultsButton.Text = "Set default parameters for device";
            toolTip.SetToolTip(SetDefaultsButton, "Set default interface parameters below for the device selected above");
            SetDefaultsButton.UseVisualStyleBackColor = true;
            SetDefaultsButton.Click += SetDefaultsButton_Click;
            // 
            // CustomizeButton
            // 
            CustomizeButton.Location = new Point(317, 6);
            CustomizeButton.Margin = new Padding(4, 3, 4, 3);
            CustomizeButton.Name = "CustomizeButton";
            CustomizeButton.Size = new Size(88, 27);
            CustomizeButton.TabIndex = 2;
            CustomizeButton.Text = "Customi&ze...";
            toolTip.SetToolTip(CustomizeButton, "Customize the regular expression used to capture data");
            CustomizeButton.UseVisualStyleBackColor = true;
            CustomizeButton.Click += CustomizeButton_Click;
            // 
            // AutoDetectButton
            // 
            AutoDetectButton.Location = new Point(459, 21);
            AutoDetectButton.Margin = new Padding(4, 3, 4, 3);
            AutoDetectButton.Name = "AutoDetectButton";
            AutoDetectButton.Size = new Size(88, 27);
            AutoDetectButton.TabIndex = 3;
            AutoDetectButton.Text = "&Auto";
            toolTip.SetToolTip(AutoDetectButton, "Try to auto-detect COM port");
            AutoDetectButton.UseVisualStyleBackColor = true;
            AutoDetectButton.Click += AutoDetectButton_Click;
            // 
            // MinimizeToTrayCheckBox
            // 
            MinimizeToTrayCheckBox.AutoSize = true;
            MinimizeToTrayCheckBox.Location = new Point(7, 105);
            MinimizeToTrayCheckBox.Margin = new Padding(4, 3, 4, 3);
            MinimizeToTrayCheckBox.Name = "MinimizeToTrayCheckBox";
            MinimizeToTrayCheckBox.Size = new Size(178, 19);
            MinimizeToTrayCheckBox.TabIndex = 4;
            MinimizeToTrayCheckBox.Text = "Minimize to &notification area";
            toolTip.SetToolTip(MinimizeToTrayCheckBox, "Minimize to notification area (system tray) after successful start");
            MinimizeToTrayCheckBox.UseVisualStyleBackColor = true;
            MinimizeToTrayCheckBox.CheckedChanged += MinimizeToTrayCheckBox_CheckedChanged;
            // 
            // AboutTab
            // 
            AboutTab.Controls.Add(tableLayoutPanel1);
            AboutTab.Location = new Point(4, 24);
            AboutTab.Margin = new Padding(4, 3, 4, 3);
            AboutTab.Name = "AboutTab";
            AboutTab.Padding = new Padding(4, 7, 4, 3);
            AboutTab.Size = new Size(584, 602);
            AboutTab.TabIndex = 8;
            AboutTab.Text = "About";
            AboutTab.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(AboutRichTextBox, 0, 1);
            tableLayoutPanel1.Controls.Add(VersionLabel, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(4, 7);
            tableLayoutPanel1.Margin = new Padding(4, 7, 4, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(576, 592);
            tableLayoutPanel1.TabIndex = 5;
            // 
            // AboutRichTextBox
            // 
            AboutRichTextBox.BackColor = SystemColors.Window;
            AboutRichTextBox.BorderStyle = BorderStyle.None;
            AboutRichTextBox.Dock = DockStyle.Fill;
            AboutRichTextBox.Location = new Point(4, 51);
            AboutRichTextBox.Margin = new Padding(4, 23, 4, 3);
            AboutRichTextBox.Name = "AboutRichTextBox";
            AboutRichTextBox.ReadOnly = true;
            AboutRichTextBox.Size = new Size(568, 564);
            AboutRichTextBox.TabIndex = 0;
            AboutRichTextBox.Text = resources.GetString("AboutRichTextBox.Text");
            AboutRichTextBox.LinkClicked += AboutRichTextBox_LinkClicked;
            // 
            // VersionLabel
            // 
            VersionLabel.AutoSize = true;
            VersionLabel.Dock = DockStyle.Fill;
            VersionLabel.Location = new Point(4, 10);
            VersionLabel.Margin = new Padding(4, 10, 4, 3);
            VersionLabel.Name = "VersionLabel";
            VersionLabel.Size = new Size(568, 15);
            VersionLabel.TabIndex = 1;
            VersionLabel.Text = "232key Pro version";
            // 
            // LicenseTab
            // 
            LicenseTab.Controls.Add(licenseUserControl1);
            LicenseTab.Controls.Add(linkLabel2);
            LicenseTab.Location = new Point(4, 24);
            LicenseTab.Margin = new Padding(4, 3, 4, 3);
            LicenseTab.Name = "LicenseTab";
            LicenseTab.Padding = new Padding(4, 7, 4, 3);
            LicenseTab.Size = new Size(584, 602);
            LicenseTab.TabIndex = 7;
            LicenseTab.Text = "License";
            LicenseTab.UseVisualStyleBackColor = true;
            // 
            // licenseUserControl1
            // 
            licenseUserControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            licenseUserControl1.Location = new Point(5, 10);
            licenseUserControl1.Margin = new Padding(5, 3, 5, 3);
            licenseUserControl1.Name = "licenseUserControl1";
            licenseUserControl1.Size = new Size(572, 278);
            licenseUserControl1.TabIndex = 2;
            licenseUserControl1.Load += licenseUserControl1_Load;
            // 
            // linkLabel2
            // 
            linkLabel2.AutoSize = true;
            linkLabel2.Location = new Point(4, 292);
            linkLabel2.Margin = new Padding(4, 0, 4, 0);
            linkLabel2.Name = "linkLabel2";
            linkLabel2.Size = new Size(241, 15);
            linkLabel2.TabIndex = 1;
            linkLabel2.TabStop = true;
            linkLabel2.Text = "Visit www.product-site.example/pro for further information";
            linkLabel2.LinkClicked += website_LinkClicked;
            // 
            // SettingsTab
            // 
            SettingsTab.Controls.Add(OutputGroupBox);
            SettingsTab.Controls.Add(GeneralSettingsGroupBox);
            SettingsTab.Controls.Add(UserSettingsGroupBox);
            SettingsTab.Controls.Add(eventLogSettingGroupBox);
            SettingsTab.Location = new Point(4, 24);
            SettingsTab.Margin = new Padding(4, 3, 4, 3);
            SettingsTab.Name = "SettingsTab";
            SettingsTab.Padding = new Padding(4, 7, 4, 3);
            SettingsTab.Size = new Size(584, 602);
            SettingsTab.TabIndex = 6;
            SettingsTab.Text = "Settings";
            SettingsTab.UseVisualStyleBackColor = true;
            // 
            // OutputGroupBox
            // 
            OutputGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            OutputGroupBox.Controls.Add(label7);
            OutputGroupBox.Controls.Add(OutputMethodComboBox);
            OutputGroupBox.Location = new Point(7, 186);
            OutputGroupBox.Margin = new Padding(4, 21, 4, 3);
            OutputGroupBox.Name = "OutputGroupBox";
            OutputGroupBox.Padding = new Padding(4, 3, 4, 3);
            OutputGroupBox.Size = new Size(568, 65);
            OutputGroupBox.TabIndex = 1;
            OutputGroupBox.TabStop = false;
            OutputGroupBox.Text = "Output";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(7, 25);
            label7.Margin = new Padding(4, 0, 4, 0);
            label7.Name = "label7";
            label7.Size = new Size(52, 15);
            label7.TabIndex = 0;
            label7.Text = "&Method:";
            // 
            // OutputMethodComboBox
            // 
            OutputMethodComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            OutputMethodComboBox.FormattingEnabled = true;
            OutputMethodComboBox.Location = new Point(75, 22);
            OutputMethodComboBox.Margin = new Padding(4, 3, 4, 3);
            OutputMethodComboBox.Name = "OutputMethodComboBox";
            OutputMethodComboBox.Size = new Size(140, 23);
            OutputMethodComboBox.TabIndex = 1;
            // 
            // GeneralSettingsGroupBox
            // 
            GeneralSettingsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            GeneralSettingsGroupBox.Controls.Add(MinimizeToTrayCheckBox);
            GeneralSettingsGroupBox.Controls.Add(AutoStartCheckBox);
            GeneralSettingsGroupBox.Controls.Add(EncodingComboBox);
            GeneralSettingsGroupBox.Controls.Add(label6);
            GeneralSettingsGroupBox.Controls.Add(IgnoreEmptyLinesCheckBox);
            GeneralSettingsGroupBox.Location = new Point(7, 275);
            GeneralSettingsGroupBox.Margin = new Padding(4, 21, 4, 3);
            GeneralSettingsGroupBox.Name = "GeneralSettingsGroupBox";
            GeneralSettingsGroupBox.Padding = new Padding(4, 3, 4, 3);
            GeneralSettingsGroupBox.Size = new Size(568, 140);
            GeneralSettingsGroupBox.TabIndex = 2;
            GeneralSettingsGroupBox.TabStop = false;
            GeneralSettingsGroupBox.Text = "General Settings";
            // 
            // AutoStartCheckBox
            // 
            AutoStartCheckBox.AutoSize = true;
            AutoStartCheckBox.Location = new Point(7, 80);
            AutoStartCheckBox.Margin = new Padding(4, 3, 4, 3);
            AutoStartCheckBox.Name = "AutoStartCheckBox";
            AutoStartCheckBox.Size = new Size(226, 19);
            AutoStartCheckBox.TabIndex = 3;
            AutoStartCheckBox.Text = "Start automatically with &program start";
            AutoStartCheckBox.UseVisualStyleBackColor = true;
            // 
            // EncodingComboBox
            // 
            EncodingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            EncodingComboBox.FormattingEnabled = true;
            EncodingComboBox.Location = new Point(75, 22);
            EncodingComboBox.Margin = new Padding(4, 3, 4, 3);
            EncodingComboBox.Name = "EncodingComboBox";
            EncodingComboBox.Size = new Size(140, 23);
            EncodingComboBox.TabIndex = 1;
            EncodingComboBox.Validating += EncodingComboBox_Validating;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(4, 25);
            label6.Margin = new Padding(4, 0, 4, 0);
            label6.Name = "label6";
            label6.Size = new Size(60, 15);
            label6.TabIndex = 0;
            label6.Text = "&Encoding:";
            // 
            // UserSettingsGroupBox
            // 
            UserSettingsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            UserSettingsGroupBox.Controls.Add(ImportSettingsButton);
            UserSettingsGroupBox.Controls.Add(ReloadSettingsButton);
            UserSettingsGroupBox.Controls.Add(ResetSettingButton);
            UserSettingsGroupBox.Location = new Point(7, 438);
            UserSettingsGroupBox.Margin = new Padding(4, 21, 4, 3);
            UserSettingsGroupBox.Name = "UserSettingsGroupBox";
            UserSettingsGroupBox.Padding = new Padding(4, 3, 4, 3);
            UserSettingsGroupBox.Size = new Size(568, 70);
            UserSettingsGroupBox.TabIndex = 3;
            UserSettingsGroupBox.TabStop = false;
            UserSettingsGroupBox.Text = "User Settings";
            // 
            // eventLogSettingGroupBox
            // 
            eventLogSettingGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            eventLogSettingGroupBox.Controls.Add(EventLogShowSentDataCheckBox);
            eventLogSettingGroupBox.Controls.Add(EventLogAutoScrollCheckBox);
            eventLogSettingGroupBox.Controls.Add(EventLogMaxLinesNumericUpDown);
            eventLogSettingGroupBox.Controls.Add(EventLogEnableCheckBox);
            eventLogSettingGroupBox.Controls.Add(label15);
            eventLogSettingGroupBox.Location = new Point(7, 12);
            eventLogSettingGroupBox.Margin = new Padding(4, 3, 4, 3);
            eventLogSettingGroupBox.Name = "eventLogSettingGroupBox";
            eventLogSettingGroupBox.Padding = new Padding(4, 3, 4, 3);
            eventLogSettingGroupBox.Size = new Size(568, 150);
            eventLogSettingGroupBox.TabIndex = 0;
            eventLogSettingGroupBox.TabStop = false;
            eventLogSettingGroupBox.Text = "Event Log";
            // 
            // EventLogAutoScrollCheckBox
            // 
            EventLogAutoScrollCheckBox.AutoSize = true;
            EventLogAutoScrollCheckBox.Location = new Point(7, 80);
            EventLogAutoScrollCheckBox.Margin = new Padding(4, 3, 4, 3);
            EventLogAutoScrollCheckBox.Name = "EventLogAutoScrollCheckBox";
            EventLogAutoScrollCheckBox.Size = new Size(83, 19);
            EventLogAutoScrollCheckBox.TabIndex = 2;
            EventLogAutoScrollCheckBox.Text = "&Auto scroll";
            EventLogAutoScrollCheckBox.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new Point(4, 108);
            label15.Margin = new Padding(4, 0, 4, 0);
            label15.Name = "label15";
            label15.Size = new Size(37, 15);
            label15.TabIndex = 3;
            label15.Text = "&Lines:";
            // 
            // ProcessTab
            // 
            ProcessTab.Controls.Add(tableLayoutPanel2);
            ProcessTab.Location = new Point(4, 24);
            ProcessTab.Margin = new Padding(4, 3, 4, 3);
            ProcessTab.Name = "ProcessTab";
            ProcessTab.Padding = new Padding(4, 7, 4, 3);
            ProcessTab.Size = new Size(584, 602);
            ProcessTab.TabIndex = 3;
            ProcessTab.Text = "Script";
            ProcessTab.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(LoadFromFileRadioButton, 0, 0);
            tableLayoutPanel2.Controls.Add(LoadFromFileGroupBox, 0, 1);
            tableLayoutPanel2.Controls.Add(UseScriptRadioButton, 0, 2);
            tableLayoutPanel2.Controls.Add(ScriptButtonsFlowLayoutPanel, 0, 3);
            tableLayoutPanel2.Controls.Add(ScriptTextBox, 0, 4);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(4, 7);
            tableLayoutPanel2.Margin = new Padding(4, 3, 4, 3);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 5;
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            tableLayoutPanel2.Size = new Size(576, 592);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // LoadFromFileRadioButton
            // 
            LoadFromFileRadioButton.AutoSize = true;
            LoadFromFileRadioButton.Location = new Point(4, 3);
            LoadFromFileRadioButton.Margin = new Padding(4, 3, 4, 3);
            LoadFromFileRadioButton.Name = "LoadFromFileRadioButton";
            LoadFromFileRadioButton.Padding = new Padding(0, 3, 0, 0);
            LoadFromFileRadioButton.Size = new Size(99, 22);
            LoadFromFileRadioButton.TabIndex = 0;
            LoadFromFileRadioButton.TabStop = true;
            LoadFromFileRadioButton.Text = "&Load from file";
            LoadFromFileRadioButton.UseVisualStyleBackColor = true;
            LoadFromFileRadioButton.CheckedChanged += LoadFromFileButton_CheckedChanged;
            // 
            // LoadFromFileGroupBox
            // 
            LoadFromFileGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LoadFromFileGroupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            LoadFromFileGroupBox.Controls.Add(ChooseFileButton);
            LoadFromFileGroupBox.Controls.Add(FileNameLabel);
            LoadFromFileGroupBox.Location = new Point(4, 31);
            LoadFromFileGroupBox.Margin = new Padding(4, 3, 4, 3);
            LoadFromFileGroupBox.Name = "LoadFromFileGroupBox";
            LoadFromFileGroupBox.Padding = new Padding(4, 3, 4, 3);
            LoadFromFileGroupBox.Size = new Size(568, 68);
            LoadFromFileGroupBox.TabIndex = 1;
            LoadFromFileGroupBox.TabStop = false;
            // 
            // ChooseFileButton
            // 
            ChooseFileButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ChooseFileButton.Location = new Point(474, 22);
            ChooseFileButton.Margin = new Padding(4, 3, 4, 1);
            ChooseFileButton.Name = "ChooseFileButton";
            ChooseFileButton.Size = new Size(88, 27);
            ChooseFileButton.TabIndex = 1;
            ChooseFileButton.Text = "&File…";
            ChooseFileButton.UseVisualStyleBackColor = true;
            ChooseFileButton.Click += ChooseFileButton_Click;
            ChooseFileButton.Validating += ChooseFileButton_Validating;
            // 
            // FileNameLabel
            // 
            FileNameLabel.AutoSize = true;
            FileNameLabel.Location = new Point(7, 28);
            FileNameLabel.Margin = new Padding(4, 0, 4, 0);
            FileNameLabel.Name = "FileNameLabel";
            FileNameLabel.Size = new Size(0, 15);
            FileNameLabel.TabIndex = 0;
            // 
            // UseScriptRadioButton
            // 
            UseScriptRadioButton.AutoSize = true;
            UseScriptRadioButton.Location = new Point(4, 105);
            UseScriptRadioButton.Margin = new Padding(4, 3, 4, 3);
            UseScriptRadioButton.Name = "UseScriptRadioButton";
            UseScriptRadioButton.Padding = new Padding(0, 10, 0, 0);
            UseScriptRadioButton.Size = new Size(111, 29);
            UseScriptRadioButton.TabIndex = 2;
            UseScriptRadioButton.TabStop = true;
            UseScriptRadioButton.Text = "&Use script below";
            UseScriptRadioButton.UseVisualStyleBackColor = true;
            UseScriptRadioButton.CheckedChanged += UseScriptButton_CheckedChanged;
            // 
            // ScriptButtonsFlowLayoutPanel
            // 
            ScriptButtonsFlowLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ScriptButtonsFlowLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ScriptButtonsFlowLayoutPanel.Controls.Add(UndoButton);
            ScriptButtonsFlowLayoutPanel.Controls.Add(clearSkriptButton);
            ScriptButtonsFlowLayoutPanel.Location = new Point(4, 140);
            ScriptButtonsFlowLayoutPanel.Margin = new Padding(4, 3, 4, 3);
            ScriptButtonsFlowLayoutPanel.Name = "ScriptButtonsFlowLayoutPanel";
            ScriptButtonsFlowLayoutPanel.Size = new Size(568, 46);
            ScriptButtonsFlowLayoutPanel.TabIndex = 3;
            // 
            // UndoButton
            // 
            UndoButton.Location = new Point(4, 10);
            UndoButton.Margin = new Padding(4, 10, 4, 10);
            UndoButton.Name = "UndoButton";
            UndoButton.Size = new Size(88, 27);
            UndoButton.TabIndex = 0;
            UndoButton.Text = "Undo";
            UndoButton.UseVisualStyleBackColor = true;
            UndoButton.Click += UndoButton_Click;
            // 
            // clearSkriptButton
            // 
            clearSkriptButton.Location = new Point(100, 10);
            clearSkriptButton.Margin = new Padding(4, 10, 4, 10);
            clearSkriptButton.Name = "clearSkriptButton";
            clearSkriptButton.Size = new Size(88, 27);
            clearSkriptButton.TabIndex = 1;
            clearSkriptButton.Text = "Clear";
            clearSkriptButton.UseVisualStyleBackColor = true;
            clearSkriptButton.Click += ClearSkriptButton_Click;
            // 
            // ScriptTextBox
            // 
            ScriptTextBox.Dock = DockStyle.Fill;
            ScriptTextBox.Location = new Point(4, 192);
            ScriptTextBox.Margin = new Padding(4, 3, 4, 3);
            ScriptTextBox.Multiline = true;
            ScriptTextBox.Name = "ScriptTextBox";
            ScriptTextBox.ScrollBars = ScrollBars.Both;
            ScriptTextBox.Size = new Size(568, 397);
            ScriptTextBox.TabIndex = 4;
            // 
            // TimerTab
            // 
            TimerTab.Controls.Add(PollingGroupBox);
            TimerTab.Controls.Add(PollingEnableCheckBox);
            TimerTab.Location = new Point(4, 24);
            TimerTab.Margin = new Padding(4, 3, 4, 3);
            TimerTab.Name = "TimerTab";
            TimerTab.Padding = new Padding(4, 7, 4, 3);
            TimerTab.Size = new Size(584, 602);
            TimerTab.TabIndex = 2;
            TimerTab.Text = "Control";
            TimerTab.UseVisualStyleBackColor = true;
            // 
            // PollingGroupBox
            // 
            PollingGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            PollingGroupBox.Controls.Add(HotkeyLabel);
            PollingGroupBox.Controls.Add(HotkeyTextBox);
            PollingGroupBox.Controls.Add(label22);
            PollingGroupBox.Controls.Add(WriteTimeoutNumericUpDown);
            PollingGroupBox.Controls.Add(label21);
            PollingGroupBox.Controls.Add(SetDefaultCommandButton);
            PollingGroupBox.Controls.Add(CommandLabel);
            PollingGroupBox.Controls.Add(AsciiLabel);
            PollingGroupBox.Controls.Add(CommandTextBoxAscii);
            PollingGroupBox.Controls.Add(HexadecimalLabel);
            PollingGroupBox.Controls.Add(CommandTextBoxHex);
            PollingGroupBox.Enabled = false;
            PollingGroupBox.Location = new Point(7, 39);
            PollingGroupBox.Margin = new Padding(4, 0, 4, 0);
            PollingGroupBox.Name = "PollingGroupBox";
            PollingGroupBox.Padding = new Padding(4, 3, 4, 3);
            PollingGroupBox.Size = new Size(568, 190);
            PollingGroupBox.TabIndex = 1;
            PollingGroupBox.TabStop = false;
            PollingGroupBox.Enter += PollingGroupBox_Enter;
            // 
            // HotkeyLabel
            // 
            HotkeyLabel.AutoSize = true;
            HotkeyLabel.Location = new Point(2, 27);
            HotkeyLabel.Margin = new Padding(4, 0, 4, 0);
            HotkeyLabel.Name = "HotkeyLabel";
            HotkeyLabel.Size = new Size(48, 15);
            HotkeyLabel.TabIndex = 0;
            HotkeyLabel.Text = "Hotkey:";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new Point(271, 151);
            label22.Margin = new Padding(4, 0, 4, 0);
            label22.Name = "label22";
            label22.Size = new Size(23, 15);
            label22.TabIndex = 11;
            label22.Text = "ms";
            // 
            // CommandLabel
            // 
            CommandLabel.AutoSize = true;
            CommandLabel.Location = new Point(2, 60);
            CommandLabel.Margin = new Padding(4, 0, 4, 0);
            CommandLabel.Name = "CommandLabel";
            CommandLabel.Size = new Size(100, 15);
            CommandLabel.TabIndex = 3;
            CommandLabel.Text = "Device command";
            // 
            // AsciiLabel
            // 
            AsciiLabel.AutoSize = true;
            AsciiLabel.Location = new Point(23, 122);
            AsciiLabel.Margin = new Padding(4, 0, 4, 0);
            AsciiLabel.Name = "AsciiLabel";
            AsciiLabel.Size = new Size(112, 15);
            AsciiLabel.TabIndex = 7;
            AsciiLabel.Text = "&ASCII (not editable):";
            // 
            // CommandTextBoxAscii
            // 
            CommandTextBoxAscii.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            CommandTextBoxAscii.Location = new Point(148, 119);
            CommandTextBoxAscii.Margin = new Padding(4, 3, 4, 3);
            CommandTextBoxAscii.Name = "CommandTextBoxAscii";
            CommandTextBoxAscii.ReadOnly = true;
            CommandTextBoxAscii.Size = new Size(395, 23);
            CommandTextBoxAscii.TabIndex = 8;
            // 
            // HexadecimalLabel
            // 
            HexadecimalLabel.AutoSize = true;
            HexadecimalLabel.Location = new Point(23, 92);
            HexadecimalLabel.Margin = new Padding(4, 0, 4, 0);
            HexadecimalLabel.Name = "HexadecimalLabel";
            HexadecimalLabel.Size = new Size(78, 15);
            HexadecimalLabel.TabIndex = 5;
            HexadecimalLabel.Text = "&Hexadecimal:";
            // 
            // DeviceTab
            // 
            DeviceTab.Controls.Add(DeviceLayoutPanel);
            DeviceTab.Location = new Point(4, 24);
            DeviceTab.Margin = new Padding(4, 3, 4, 3);
            DeviceTab.Name = "DeviceTab";
            DeviceTab.Padding = new Padding(4, 7, 4, 3);
            DeviceTab.Size = new Size(584, 602);
            DeviceTab.TabIndex = 1;
            DeviceTab.Text = "Input";
            DeviceTab.UseVisualStyleBackColor = true;
            // 
            // DeviceLayoutPanel
            // 
            DeviceLayoutPanel.ColumnCount = 1;
            DeviceLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            DeviceLayoutPanel.Controls.Add(ComGroupBox, 0, 2);
            DeviceLayoutPanel.Controls.Add(ComRadioButton, 0, 1);
            DeviceLayoutPanel.Controls.Add(panel1, 0, 0);
            DeviceLayoutPanel.Controls.Add(TcpRadioButton, 0, 3);
            DeviceLayoutPanel.Controls.Add(TcpGroupBox, 0, 4);
            DeviceLayoutPanel.Dock = DockStyle.Fill;
            DeviceLayoutPanel.Location = new Point(4, 7);
            DeviceLayoutPanel.Margin = new Padding(0);
            DeviceLayoutPanel.Name = "DeviceLayoutPanel";
            DeviceLayoutPanel.RowCount = 5;
            DeviceLayoutPanel.RowStyles.Add(new RowStyle());
            DeviceLayoutPanel.RowStyles.Add(new RowStyle());
            DeviceLayoutPanel.RowStyles.Add(new RowStyle());
            DeviceLayoutPanel.RowStyles.Add(new RowStyle());
            DeviceLayoutPanel.RowStyles.Add(new RowStyle());
            DeviceLayoutPanel.Size = new Size(576, 592);
            DeviceLayoutPanel.TabIndex = 0;
            // 
            // ComGroupBox
            // 
            ComGroupBox.Controls.Add(AutoDetectButton);
            ComGroupBox.Controls.Add(RtsCheckBox);
            ComGroupBox.Controls.Add(HandshakeComboBox);
            ComGroupBox.Controls.Add(DtrCheckBox);
            ComGroupBox.Controls.Add(label20);
            ComGroupBox.Controls.Add(label14);
            ComGroupBox.Controls.Add(label13);
            ComGroupBox.Controls.Add(label5);
            ComGroupBox.Controls.Add(TimeoutComTextBox);
            ComGroupBox.Controls.Add(BitRateComboBox);
            ComGroupBox.Controls.Add(DataBitsComboBox);
            ComGroupBox.Controls.Add(StopBitsComboBox);
            ComGroupBox.Controls.Add(label10);
            ComGroupBox.Controls.Add(RefreshButton);
            ComGroupBox.Controls.Add(TerminatorComComboBox);
            ComGroupBox.Controls.Add(ParityComboBox);
            ComGroupBox.Controls.Add(ComPortComboBox);
            ComGroupBox.Controls.Add(ParityLabel);
            ComGroupBox.Controls.Add(PortLabel);
            ComGroupBox.Controls.Add(StopBitsLabel);
            ComGroupBox.Controls.Add(DataBitsLabel);
            ComGroupBox.Controls.Add(BaudLabel);
            ComGroupBox.Dock = DockStyle.Fill;
            ComGroupBox.Location = new Point(4, 103);
            ComGroupBox.Margin = new Padding(4, 0, 4, 0);
            ComGroupBox.Name = "ComGroupBox";
            ComGroupBox.Padding = new Padding(4, 3, 4, 3);
            ComGroupBox.Size = new Size(568, 287);
            ComGroupBox.TabIndex = 2;
            ComGroupBox.TabStop = false;
            // 
            // HandshakeComboBox
            // 
            HandshakeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            HandshakeComboBox.FormattingEnabled = true;
            HandshakeComboBox.Location = new Point(144, 240);
            HandshakeComboBox.Margin = new Padding(4, 3, 4, 3);
            HandshakeComboBox.Name = "HandshakeComboBox";
            HandshakeComboBox.Size = new Size(170, 23);
            HandshakeComboBox.TabIndex = 19;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new Point(58, 245);
            label20.Margin = new Padding(4, 0, 4, 0);
            label20.Name = "label20";
            label20.Size = new Size(76, 15);
            label20.TabIndex = 18;
            label20.Text = "Flow control:";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(58, 213);
            label14.Margin = new Padding(4, 0, 4, 0);
            label14.Name = "label14";
            label14.Size = new Size(55, 15);
            label14.TabIndex = 15;
            label14.Text = "Timeout:";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new Point(58, 182);
            label13.Margin = new Padding(4, 0, 4, 0);
            label13.Name = "label13";
            label13.Size = new Size(68, 15);
            label13.TabIndex = 12;
            label13.Text = "Terminator:";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(241, 215);
            label5.Margin = new Padding(4, 0, 4, 0);
            label5.Name = "label5";
            label5.Size = new Size(23, 15);
            label5.TabIndex = 17;
            label5.Text = "ms";
            // 
            // StopBitsComboBox
            // 
            StopBitsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            StopBitsComboBox.FormattingEnabled = true;
            StopBitsComboBox.Location = new Point(144, 117);
            StopBitsComboBox.Margin = new Padding(4, 3, 4, 3);
            StopBitsComboBox.Name = "StopBitsComboBox";
            StopBitsComboBox.Size = new Size(90, 23);
            StopBitsComboBox.TabIndex = 9;
            StopBitsComboBox.Validating += StopBitsComboBox_Validating;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(241, 182);
            label10.Margin = new Padding(4, 0, 4, 0);
            label10.Name = "label10";
            label10.Size = new Size(195, 15);
            label10.TabIndex = 14;
            label10.Text = "(10 = line feed, 13 = carriage return)";
            // 
            // ParityComboBox
            // 
            ParityComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            ParityComboBox.FormattingEnabled = true;
            ParityComboBox.Location = new Point(144, 148);
            ParityComboBox.Margin = new Padding(4, 3, 4, 3);
            ParityComboBox.Name = "ParityComboBox";
            ParityComboBox.Size = new Size(90, 23);
            ParityComboBox.TabIndex = 11;
            ParityComboBox.Validating += ParityComboBox_Validating;
            // 
            // ComPortComboBox
            // 
            ComPortComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            ComPortComboBox.DropDownWidth = 355;
            ComPortComboBox.FormattingEnabled = true;
            ComPortComboBox.Location = new Point(144, 23);
            ComPortComboBox.Margin = new Padding(4, 3, 4, 3);
            ComPortComboBox.Name = "ComPortComboBox";
            ComPortComboBox.Size = new Size(257, 23);
            ComPortComboBox.TabIndex = 1;
            ComPortComboBox.Validating += ComPortComboBox_Validating;
            // 
            // ParityLabel
            // 
            ParityLabel.AutoSize = true;
            ParityLabel.Location = new Point(58, 151);
            ParityLabel.Margin = new Padding(4, 0, 4, 0);
            ParityLabel.Name = "ParityLabel";
            ParityLabel.Size = new Size(40, 15);
            ParityLabel.TabIndex = 10;
            ParityLabel.Text = "Parity:";
            // 
            // PortLabel
            // 
            PortLabel.AutoSize = true;
            PortLabel.Location = new Point(58, 27);
            PortLabel.Margin = new Padding(4, 0, 4, 0);
            PortLabel.Name = "PortLabel";
            PortLabel.Size = new Size(32, 15);
            PortLabel.TabIndex = 0;
            PortLabel.Text = "Port:";
            // 
            // StopBitsLabel
            // 
            StopBitsLabel.AutoSize = true;
            StopBitsLabel.Location = new Point(57, 120);
            StopBitsLabel.Margin = new Padding(4, 0, 4, 0);
            StopBitsLabel.Name = "StopBitsLabel";
            StopBitsLabel.Size = new Size(56, 15);
            StopBitsLabel.TabIndex = 8;
            StopBitsLabel.Text = "Stop bits:";
            // 
            // DataBitsLabel
            // 
            DataBitsLabel.AutoSize = true;
            DataBitsLabel.Location = new Point(58, 89);
            DataBitsLabel.Margin = new Padding(4, 0, 4, 0);
            DataBitsLabel.Name = "DataBitsLabel";
            DataBitsLabel.Size = new Size(56, 15);
            DataBitsLabel.TabIndex = 6;
            DataBitsLabel.Text = "Data bits:";
            // 
            // BaudLabel
            // 
            BaudLabel.AutoSize = true;
            BaudLabel.Location = new Point(58, 58);
            BaudLabel.Margin = new Padding(4, 0, 4, 0);
            BaudLabel.Name = "BaudLabel";
            BaudLabel.Size = new Size(39, 15);
            BaudLabel.TabIndex = 4;
            BaudLabel.Text = "Bits/s:";
            // 
            // ComRadioButton
            // 
            ComRadioButton.AutoSize = true;
            ComRadioButton.Checked = true;
            ComRadioButton.Location = new Point(4, 71);
            ComRadioButton.Margin = new Padding(4, 3, 4, 3);
            ComRadioButton.Name = "ComRadioButton";
            ComRadioButton.Padding = new Padding(0, 10, 0, 0);
            ComRadioButton.Size = new Size(253, 29);
            ComRadioButton.TabIndex = 1;
            ComRadioButton.TabStop = true;
            ComRadioButton.Text = "&COM port (RS232, USB VCP, Bluetooth SPP)";
            ComRadioButton.UseVisualStyleBackColor = false;
            ComRadioButton.CheckedChanged += ComRadioButton_CheckedChanged;
            // 
            // panel1
            // 
            panel1.Controls.Add(label2);
            panel1.Controls.Add(SetDefaultsButton);
            panel1.Controls.Add(DeviceComboBox);
            panel1.Controls.Add(CustomizeButton);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new Size(576, 68);
            panel1.TabIndex = 0;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(2, 10);
            label2.Margin = new Padding(0);
            label2.Name = "label2";
            label2.Size = new Size(45, 15);
            label2.TabIndex = 0;
            label2.Text = "&Device:";
            // 
            // DeviceComboBox
            // 
            DeviceComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            DeviceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            DeviceComboBox.FormattingEnabled = true;
            DeviceComboBox.Location = new Point(58, 7);
            DeviceComboBox.Margin = new Padding(4, 3, 4, 3);
            DeviceComboBox.Name = "DeviceComboBox";
            DeviceComboBox.Size = new Size(251, 24);
            DeviceComboBox.TabIndex = 1;
            DeviceComboBox.DrawItem += DeviceComboBox_DrawItem;
            // 
            // TcpRadioButton
            // 
            TcpRadioButton.AutoSize = true;
            TcpRadioButton.Location = new Point(4, 393);
            TcpRadioButton.Margin = new Padding(4, 3, 4, 3);
            TcpRadioButton.Name = "TcpRadioButton";
            TcpRadioButton.Padding = new Padding(0, 10, 0, 0);
            TcpRadioButton.Size = new Size(93, 29);
            TcpRadioButton.TabIndex = 3;
            TcpRadioButton.Text = "&TCP/IP client";
            TcpRadioButton.UseVisualStyleBackColor = true;
            TcpRadioButton.CheckedChanged += TcpRadioButton_CheckedChanged;
            // 
            // TcpGroupBox
            // 
            TcpGroupBox.Controls.Add(label11);
            TcpGroupBox.Controls.Add(label1);
            TcpGroupBox.Controls.Add(label12);
            TcpGroupBox.Controls.Add(TimeoutTcpTextBox);
            TcpGroupBox.Controls.Add(label4);
            TcpGroupBox.Controls.Add(IpAddressTextBox);
            TcpGroupBox.Controls.Add(IpPortTextBox);
            TcpGroupBox.Controls.Add(label3);
            TcpGroupBox.Controls.Add(TerminatorTcpComboBox);
            TcpGroupBox.Controls.Add(PortNumberLabel);
            TcpGroupBox.Controls.Add(IpAddressLabel);
            TcpGroupBox.Dock = DockStyle.Fill;
            TcpGroupBox.Location = new Point(4, 425);
            TcpGroupBox.Margin = new Padding(4, 0, 4, 0);
            TcpGroupBox.Name = "TcpGroupBox";
            TcpGroupBox.Padding = new Padding(4, 3, 4, 3);
            TcpGroupBox.Size = new Size(568, 167);
            TcpGroupBox.TabIndex = 4;
            TcpGroupBox.TabStop = false;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(57, 117);
            label11.Margin = new Padding(4, 0, 4, 0);
            label11.Name = "label11";
            label11.Size = new Size(55, 15);
            label11.TabIndex = 10;
            label11.Text = "Timeout:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(241, 118);
            label1.Margin = new Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new Size(23, 15);
            label1.TabIndex = 12;
            label1.Text = "ms";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(57, 85);
            label12.Margin = new Padding(4, 0, 4, 0);
            label12.Name = "label12";
            label12.Size = new Size(68, 15);
            label12.TabIndex = 7;
            label12.Text = "Terminator:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(340, 25);
            label4.Margin = new Padding(4, 0, 4, 0);
            label4.Name = "label4";
            label4.Size = new Size(82, 15);
            label4.TabIndex = 2;
            label4.Text = "(or hostname)";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(241, 85);
            label3.Margin = new Padding(4, 0, 4, 0);
            label3.Name = "label3";
            label3.Size = new Size(195, 15);
            label3.TabIndex = 9;
            label3.Text = "(10 = line feed, 13 = carriage return)";
            // 
            // PortNumberLabel
            // 
            PortNumberLabel.AutoSize = true;
            PortNumberLabel.Location = new Point(58, 55);
            PortNumberLabel.Margin = new Padding(4, 0, 4, 0);
            PortNumberLabel.Name = "PortNumberLabel";
            PortNumberLabel.Size = new Size(77, 15);
            PortNumberLabel.TabIndex = 3;
            PortNumberLabel.Text = "Port number:";
            // 
            // IpAddressLabel
            // 
            IpAddressLabel.AutoSize = true;
            IpAddressLabel.Location = new Point(58, 25);
            IpAddressLabel.Margin = new Padding(4, 0, 4, 0);
            IpAddressLabel.Name = "IpAddressLabel";
            IpAddressLabel.Size = new Size(55, 15);
            IpAddressLabel.TabIndex = 0;
            IpAddressLabel.Text = "Server IP:";
            // 
            // StartTab
            // 
            StartTab.Controls.Add(StartLayoutPanel);
            StartTab.Location = new Point(4, 24);
            StartTab.Margin = new Padding(4, 3, 4, 3);
            StartTab.Name = "StartTab";
            StartTab.Padding = new Padding(4, 7, 4, 3);
            StartTab.Size = new Size(584, 602);
            StartTab.TabIndex = 0;
            StartTab.Text = "Start";
            StartTab.UseVisualStyleBackColor = true;
            // 
            // StartLayoutPanel
            // 
            StartLayoutPanel.ColumnCount = 2;
            StartLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 67.54564F));
            StartLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 32.45436F));
            StartLayoutPanel.Controls.Add(DeviceButton, 0, 0);
            StartLayoutPanel.Controls.Add(FileButton, 0, 1);
            StartLayoutPanel.Controls.Add(StartButton, 1, 0);
            StartLayoutPanel.Controls.Add(EventLogGroupBox, 0, 3);
            StartLayoutPanel.Controls.Add(TimerButton, 0, 2);
            StartLayoutPanel.Dock = DockStyle.Fill;
            StartLayoutPanel.Location = new Point(4, 7);
            StartLayoutPanel.Margin = new Padding(0);
            StartLayoutPanel.Name = "StartLayoutPanel";
            StartLayoutPanel.Padding = new Padding(0, 3, 0, 0);
            StartLayoutPanel.RowCount = 4;
            StartLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 46F));
            StartLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 46F));
            StartLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 46F));
            StartLayoutPanel.RowStyles.Add(new RowStyle());
            StartLayoutPanel.Size = new Size(576, 592);
            StartLayoutPanel.TabIndex = 0;
            // 
            // EventLogGroupBox
            // 
            EventLogGroupBox.AutoSize = true;
            EventLogGroupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            StartLayoutPanel.SetColumnSpan(EventLogGroupBox, 2);
            EventLogGroupBox.Controls.Add(EventLogRichTextBox);
            EventLogGroupBox.Dock = DockStyle.Fill;
            EventLogGroupBox.Location = new Point(4, 148);
            EventLogGroupBox.Margin = new Padding(4, 7, 4, 3);
            EventLogGroupBox.Name = "EventLogGroupBox";
            EventLogGroupBox.Padding = new Padding(4, 3, 4, 3);
            EventLogGroupBox.Size = new Size(568, 441);
            EventLogGroupBox.TabIndex = 4;
            EventLogGroupBox.TabStop = false;
            EventLogGroupBox.Text = "Event Log";
            // 
            // EventLogRichTextBox
            // 
            EventLogRichTextBox.BackColor = SystemColors.Window;
            EventLogRichTextBox.BorderStyle = BorderStyle.None;
            EventLogRichTextBox.Dock = DockStyle.Fill;
            EventLogRichTextBox.ForeColor = SystemColors.WindowText;
            EventLogRichTextBox.Location = new Point(4, 19);
            EventLogRichTextBox.Margin = new Padding(4, 3, 4, 3);
            EventLogRichTextBox.Name = "EventLogRichTextBox";
            EventLogRichTextBox.ReadOnly = true;
            EventLogRichTextBox.Size = new Size(560, 419);
            EventLogRichTextBox.TabIndex = 0;
            EventLogRichTextBox.Text = "";
            // 
            // TabControl
            // 
            TabControl.Controls.Add(StartTab);
            TabControl.Controls.Add(DeviceTab);
            TabControl.Controls.Add(TimerTab);
            TabControl.Controls.Add(ProcessTab);
            TabControl.Controls.Add(SettingsTab);
            TabControl.Controls.Add(LicenseTab);
            TabControl.Controls.Add(AboutTab);
            TabControl.Dock = DockStyle.Fill;
            TabControl.Location = new Point(0, 0);
            TabControl.Margin = new Padding(4, 3, 4, 3);
            TabControl.Name = "TabControl";
            TabControl.SelectedIndex = 0;
            TabControl.Size = new Size(592, 630);
            TabControl.TabIndex = 0;
            TabControl.SelectedIndexChanged += TabControl_SelectedIndexChanged;
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoValidate = AutoValidate.EnableAllowFocusChange;
            ClientSize = new Size(592, 652);
            Controls.Add(TabControl);
            Controls.Add(statusStrip1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4, 3, 4, 3);
            MinimumSize = new Size(487, 691);
            Name = "Form1";
            Text = "232key Pro";
            FormClosing += Form1_FormClosing;
            Load += Form1_Load;
            Shown += Form1_Shown;
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(EventLogMaxLinesNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(WriteTimeoutNumericUpDown)).EndInit();
            AboutTab.ResumeLayout(false);
            AboutTab.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            LicenseTab.ResumeLayout(false);
            LicenseTab.PerformLayout();
            SettingsTab.ResumeLayout(false);
            OutputGroupBox.ResumeLayout(false);
            OutputGroupBox.PerformLayout();
            GeneralSettingsGroupBox.ResumeLayout(false);
            GeneralSettingsGroupBox.PerformLayout();
            UserSettingsGroupBox.ResumeLayout(false);
            eventLogSettingGroupBox.ResumeLayout(false);
            eventLogSettingGroupBox.PerformLayout();
            ProcessTab.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            LoadFromFileGroupBox.ResumeLayout(false);
            LoadFromFileGroupBox.PerformLayout();
            ScriptButtonsFlowLayoutPanel.ResumeLayout(false);
            TimerTab.ResumeLayout(false);
            TimerTab.PerformLayout();
            PollingGroupBox.ResumeLayout(false);
            PollingGroupBox.PerformLayout();
            DeviceTab.ResumeLayout(false);
            DeviceLayoutPanel.ResumeLayout(false);
            DeviceLayoutPanel.PerformLayout();
            ComGroupBox.ResumeLayout(false);
            ComGroupBox.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            TcpGroupBox.ResumeLayout(false);
            TcpGroupBox.PerformLayout();
            StartTab.ResumeLayout(false);
            StartLayoutPanel.ResumeLayout(false);
            StartLayoutPanel.PerformLayout();
            EventLogGroupBox.ResumeLayout(false);
            TabControl.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
