using System.Windows.Forms;

namespace IxvaNia;

partial class InputUserControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer? components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Designer code

    /// <summary> 
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        DeviceLayoutPanel = new TableLayoutPanel();
        ComGroupBox = new GroupBox();
        RtsCheckBox = new CheckBox();
        HandshakeComboBox = new ComboBox();
        DtrCheckBox = new CheckBox();
        label20 = new Label();
        label14 = new Label();
        label13 = new Label();
        label5 = new Label();
        TimeoutComTextBox = new TextBox();
        BitRateComboBox = new ComboBox();
        DataBitsComboBox = new ComboBox();
        StopBitsComboBox = new ComboBox();
        label10 = new Label();
        RefreshButton = new Button();
        TerminatorComComboBox = new ComboBox();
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
        SetDefaultsButton = new Button();
        DeviceComboBox = new ComboBox();
        CustomizeButton = new Button();
        TcpRadioButton = new RadioButton();
        TcpGroupBox = new GroupBox();
        label11 = new Label();
        label1 = new Label();
        label12 = new Label();
        TimeoutTcpTextBox = new TextBox();
        label4 = new Label();
        IpAddressTextBox = new TextBox();
        IpPortTextBox = new TextBox();
        label3 = new Label();
        TerminatorTcpComboBox = new ComboBox();
        PortNumberLabel = new Label();
        IpAddressLabel = new Label();
        DeviceLayoutPanel.SuspendLayout();
        ComGroupBox.SuspendLayout();
        panel1.SuspendLayout();
        TcpGroupBox.SuspendLayout();
        SuspendLayout();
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
        DeviceLayoutPanel.Location = new System.Drawing.Point(0, 0);
        DeviceLayoutPanel.Margin = new Padding(0);
        DeviceLayoutPanel.Name = "DeviceLayoutPanel";
        DeviceLayoutPanel.RowCount = 5;
        DeviceLayoutPanel.RowStyles.Add(new RowStyle());
        DeviceLayoutPanel.RowStyles.Add(new RowStyle());
        DeviceLayoutPanel.RowStyles.Add(new RowStyle());
        DeviceLayoutPanel.RowStyles.Add(new RowStyle());
        DeviceLayoutPanel.RowStyles.Add(new RowStyle());
        DeviceLayoutPanel.Size = new System.Drawing.Size(599, 513);
        DeviceLayoutPanel.TabIndex = 1;
        // 
        // ComGroupBox
        // 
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
        ComGroupBox.Location = new System.Drawing.Point(3, 91);
        ComGroupBox.Margin = new Padding(3, 0, 3, 0);
        ComGroupBox.Name = "ComGroupBox";
        ComGroupBox.Size = new System.Drawing.Size(593, 249);
        ComGroupBox.TabIndex = 2;
        ComGroupBox.TabStop = false;
        // 
        // RtsCheckBox
        // 
        RtsCheckBox.Appearance = Appearance.Button;
        RtsCheckBox.AutoSize = true;
        RtsCheckBox.Location = new System.Drawing.Point(321, 207);
        RtsCheckBox.Name = "RtsCheckBox";
        RtsCheckBox.Size = new System.Drawing.Size(39, 23);
        RtsCheckBox.TabIndex = 20;
        RtsCheckBox.Text = "RTS";
        RtsCheckBox.UseVisualStyleBackColor = true;
        // 
        // HandshakeComboBox
        // 
        HandshakeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        HandshakeComboBox.FormattingEnabled = true;
        HandshakeComboBox.Location = new System.Drawing.Point(123, 208);
        HandshakeComboBox.Name = "HandshakeComboBox";
        HandshakeComboBox.Size = new System.Drawing.Size(146, 21);
        HandshakeComboBox.TabIndex = 18;
        // 
        // DtrCheckBox
        // 
        DtrCheckBox.Appearance = Appearance.Button;
        DtrCheckBox.AutoSize = true;
        DtrCheckBox.Location = new System.Drawing.Point(275, 207);
        DtrCheckBox.Name = "DtrCheckBox";
        DtrCheckBox.Size = new System.Drawing.Size(40, 23);
        DtrCheckBox.TabIndex = 19;
        DtrCheckBox.Text = "DTR";
        DtrCheckBox.UseVisualStyleBackColor = true;
        // 
        // label20
        // 
        label20.AutoSize = true;
        label20.Location = new System.Drawing.Point(50, 212);
        label20.Name = "label20";
        label20.Size = new System.Drawing.Size(67, 13);
        label20.TabIndex = 17;
        label20.Text = "Flow control:";
        // 
        // label14
        // 
        label14.AutoSize = true;
        label14.Location = new System.Drawing.Point(50, 185);
        label14.Name = "label14";
        label14.Size = new System.Drawing.Size(48, 13);
        label14.TabIndex = 14;
        label14.Text = "Timeout:";
        // 
        // label13
        // 
        label13.AutoSize = true;
        label13.Location = new System.Drawing.Point(50, 158);
        label13.Name = "label13";
        label13.Size = new System.Drawing.Size(60, 13);
        label13.TabIndex = 11;
        label13.Text = "Terminator:";
        // 
        // label5
        // 
        label5.AutoSize = true;
        label5.Location = new System.Drawing.Point(207, 186);
        label5.Name = "label5";
        label5.Size = new System.Drawing.Size(20, 13);
        label5.TabIndex = 16;
        label5.Text = "ms";
        // 
        // TimeoutComTextBox
        // 
        TimeoutComTextBox.Location = new System.Drawing.Point(123, 182);
        TimeoutComTextBox.Name = "TimeoutComTextBox";
        TimeoutComTextBox.Size = new System.Drawing.Size(78, 20);
        TimeoutComTextBox.TabIndex = 15;
        // 
        // BitRateComboBox
        // 
        BitRateComboBox.Location = new System.Drawing.Point(123, 47);
        BitRateComboBox.Name = "BitRateComboBox";
        BitRateComboBox.Size = new System.Drawing.Size(78, 21);
        BitRateComboBox.TabIndex = 4;
        // 
        // DataBitsComboBox
        // 
        DataBitsComboBox.Location = new System.Drawing.Point(123, 74);
        DataBitsComboBox.Name = "DataBitsComboBox";
        DataBitsComboBox.Size = new System.Drawing.Size(78, 21);
        DataBitsComboBox.TabIndex = 6;
        // 
        // StopBitsComboBox
        // 
        StopBitsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        StopBitsComboBox.FormattingEnabled = true;
        StopBitsComboBox.Location = new System.Drawing.Point(123, 101);
        StopBitsComboBox.Name = "StopBitsComboBox";
        StopBitsComboBox.Size = new System.Drawing.Size(78, 21);
        StopBitsComboBox.TabIndex = 8;
        // 
        // label10
        // 
        label10.AutoSize = true;
        label10.Location = new System.Drawing.Point(207, 158);
        label10.Name = "label10";
        label10.Size = new System.Drawing.Size(175, 13);
        label10.TabIndex = 13;
        label10.Text = "(10 = line feed, 13 = carriage return)";
        // 
        // RefreshButton
        // 
        RefreshButton.Location = new System.Drawing.Point(207, 19);
        RefreshButton.Name = "RefreshButton";
        RefreshButton.Size = new System.Drawing.Size(78, 23);
        RefreshButton.TabIndex = 2;
        RefreshButton.Text = "Refresh";
        RefreshButton.UseVisualStyleBackColor = true;
        // 
        // TerminatorComComboBox
        // 
        TerminatorComComboBox.FormattingEnabled = true;
        TerminatorComComboBox.Location = new System.Drawing.Point(123, 155);
        TerminatorComComboBox.Name = "TerminatorComComboBox";
        TerminatorComComboBox.Size = new System.Drawing.Size(78, 21);
        TerminatorComComboBox.TabIndex = 12;
        // 
        // ParityComboBox
        // 
        ParityComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        ParityComboBox.FormattingEnabled = true;
        ParityComboBox.Location = new System.Drawing.Point(123, 128);
        ParityComboBox.Name = "ParityComboBox";
        ParityComboBox.Size = new System.Drawing.Size(78, 21);
        ParityComboBox.TabIndex = 10;
        // 
        // ComPortComboBox
        // 
        ComPortComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        ComPortComboBox.FormattingEnabled = true;
        ComPortComboBox.Location = new System.Drawing.Point(123, 20);
        ComPortComboBox.Name = "ComPortComboBox";
        ComPortComboBox.Size = new System.Drawing.Size(78, 21);
        ComPortComboBox.TabIndex = 1;
        // 
        // ParityLabel
        // 
        ParityLabel.AutoSize = true;
        ParityLabel.Location = new System.Drawing.Point(50, 131);
        ParityLabel.Name = "ParityLabel";
        ParityLabel.Size = new System.Drawing.Size(36, 13);
        ParityLabel.TabIndex = 9;
        ParityLabel.Text = "Parity:";
        // 
        // PortLabel
        // 
        PortLabel.AutoSize = true;
        PortLabel.Location = new System.Drawing.Point(50, 23);
        PortLabel.Name = "PortLabel";
        PortLabel.Size = new System.Drawing.Size(29, 13);
        PortLabel.TabIndex = 0;
        PortLabel.Text = "Port:";
        // 
        // StopBitsLabel
        // 
        StopBitsLabel.AutoSize = true;
        StopBitsLabel.Location = new System.Drawing.Point(49, 104);
        StopBitsLabel.Name = "StopBitsLabel";
        StopBitsLabel.Size = new System.Drawing.Size(51, 13);
        StopBitsLabel.TabIndex = 7;
        StopBitsLabel.Text = "Stop bits:";
        // 
        // DataBitsLabel
        // 
        DataBitsLabel.AutoSize = true;
        DataBitsLabel.Location = new System.Drawing.Point(50, 77);
        DataBitsLabel.Name = "DataBitsLabel";
        DataBitsLabel.Size = new System.Drawing.Size(52, 13);
        DataBitsLabel.TabIndex = 5;
        DataBitsLabel.Text = "Data bits:";
        // 
        // BaudLabel
        // 
        BaudLabel.AutoSize = true;
        BaudLabel.Location = new System.Drawing.Point(50, 50);
        BaudLabel.Name = "BaudLabel";
        BaudLabel.Size = new System.Drawing.Size(37, 13);
        BaudLabel.TabIndex = 3;
        BaudLabel.Text = "Bits/s:";
        // 
        // ComRadioButton
        // 
        ComRadioButton.AutoSize = true;
        ComRadioButton.Checked = true;
        ComRadioButton.Location = new System.Drawing.Point(3, 62);
        ComRadioButton.Name = "ComRadioButton";
        ComRadioButton.Padding = new Padding(0, 9, 0, 0);
        ComRadioButton.Size = new System.Drawing.Size(239, 26);
        ComRadioButton.TabIndex = 1;
        ComRadioButton.TabStop = true;
        ComRadioButton.Text = "&COM port (RS232, USB VCP, Bluetooth SPP)";
        ComRadioButton.UseVisualStyleBackColor = true;
        // 
        // panel1
        // 
        panel1.Controls.Add(label2);
        panel1.Controls.Add(SetDefaultsButton);
        panel1.Controls.Add(DeviceComboBox);
        panel1.Controls.Add(CustomizeButton);
        panel1.Dock = DockStyle.Fill;
        panel1.Location = new System.Drawing.Point(0, 0);
        panel1.Margin = new Padding(0);
        panel1.Name = "panel1";
        panel1.Size = new System.Drawing.Size(599, 59);
        panel1.TabIndex = 0;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Location = new System.Drawing.Point(2, 9);
        label2.Margin = new Padding(0);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(44, 13);
        label2.TabIndex = 0;
        label2.Text = "&Device:";
        // 
        // SetDefaultsButton
        // 
        SetDefaultsButton.Location = new System.Drawing.Point(50, 33);
        SetDefaultsButton.Name = "SetDefaultsButton";
        SetDefaultsButton.Size = new System.Drawing.Size(216, 23);
        SetDefaultsButton.TabIndex = 3;
        SetDefaultsButton.Text = "Set default parameters for device";
        SetDefaultsButton.UseVisualStyleBackColor = true;
        // 
        // DeviceComboBox
        // 
        DeviceComboBox.DrawMode = DrawMode.OwnerDrawFixed;
        DeviceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        DeviceComboBox.FormattingEnabled = true;
        DeviceComboBox.Location = new System.Drawing.Point(50, 6);
        DeviceComboBox.Name = "DeviceComboBox";
        DeviceComboBox.Size = new System.Drawing.Size(216, 21);
        DeviceComboBox.TabIndex = 1;
        // 
        // CustomizeButton
        // 
        CustomizeButton.Location = new System.Drawing.Point(272, 5);
        CustomizeButton.Name = "CustomizeButton";
        CustomizeButton.Size = new System.Drawing.Size(75, 23);
        CustomizeButton.TabIndex = 2;
        CustomizeButton.Text = "Customi&ze...";
        CustomizeButton.UseVisualStyleBackColor = true;
        // 
        // TcpRadioButton
        // 
        TcpRadioButton.AutoSize = true;
        TcpRadioButton.Location = new System.Drawing.Point(3, 343);
        TcpRadioButton.Name = "TcpRadioButton";
        TcpRadioButton.Padding = new Padding(0, 9, 0, 0);
        TcpRadioButton.Size = new System.Drawing.Size(89, 26);
        TcpRadioButton.TabIndex = 3;
        TcpRadioButton.Text = "&TCP/IP client";
        TcpRadioButton.UseVisualStyleBackColor = true;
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
        TcpGroupBox.Location = new System.Drawing.Point(3, 372);
        TcpGroupBox.Margin = new Padding(3, 0, 3, 0);
        TcpGroupBox.Name = "TcpGroupBox";
        TcpGroupBox.Size = new System.Drawing.Size(593, 141);
        TcpGroupBox.TabIndex = 4;
        TcpGroupBox.TabStop = false;
        // 
        // label11
        // 
        label11.AutoSize = true;
        label11.Location = new System.Drawing.Point(49, 101);
        label11.Name = "label11";
        label11.Size = new System.Drawing.Size(48, 13);
        label11.TabIndex = 10;
        label11.Text = "Timeout:";
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new System.Drawing.Point(207, 102);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(20, 13);
        label1.TabIndex = 12;
        label1.Text = "ms";
        // 
        // label12
        // 
        label12.AutoSize = true;
        label12.Location = new System.Drawing.Point(49, 74);
        label12.Name = "label12";
        label12.Size = new System.Drawing.Size(60, 13);
        label12.TabIndex = 7;
        label12.Text = "Terminator:";
        // 
        // TimeoutTcpTextBox
        // 
        TimeoutTcpTextBox.Location = new System.Drawing.Point(123, 98);
        TimeoutTcpTextBox.Name = "TimeoutTcpTextBox";
        TimeoutTcpTextBox.Size = new System.Drawing.Size(78, 20);
        TimeoutTcpTextBox.TabIndex = 11;
        // 
        // label4
        // 
        label4.AutoSize = true;
        label4.Location = new System.Drawing.Point(291, 22);
        label4.Name = "label4";
        label4.Size = new System.Drawing.Size(71, 13);
        label4.TabIndex = 2;
        label4.Text = "(or hostname)";
        // 
        // IpAddressTextBox
        // 
        IpAddressTextBox.Location = new System.Drawing.Point(123, 19);
        IpAddressTextBox.Name = "IpAddressTextBox";
        IpAddressTextBox.Size = new System.Drawing.Size(162, 20);
        IpAddressTextBox.TabIndex = 1;
        // 
        // IpPortTextBox
        // 
        IpPortTextBox.Location = new System.Drawing.Point(123, 45);
        IpPortTextBox.Name = "IpPortTextBox";
        IpPortTextBox.Size = new System.Drawing.Size(78, 20);
        IpPortTextBox.TabIndex = 4;
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.Location = new System.Drawing.Point(207, 74);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(175, 13);
        label3.TabIndex = 9;
        label3.Text = "(10 = line feed, 13 = carriage return)";
        // 
        // TerminatorTcpComboBox
        // 
        TerminatorTcpComboBox.FormattingEnabled = true;
        TerminatorTcpComboBox.Location = new System.Drawing.Point(123, 71);
        TerminatorTcpComboBox.Name = "TerminatorTcpComboBox";
        TerminatorTcpComboBox.Size = new System.Drawing.Size(78, 21);
        TerminatorTcpComboBox.TabIndex = 8;
        // 
        // PortNumberLabel
        // 
        PortNumberLabel.AutoSize = true;
        PortNumberLabel.Location = new System.Drawing.Point(50, 48);
        PortNumberLabel.Name = "PortNumberLabel";
        PortNumberLabel.Size = new System.Drawing.Size(67, 13);
        PortNumberLabel.TabIndex = 3;
        PortNumberLabel.Text = "Port number:";
        // 
        // IpAddressLabel
        // 
        IpAddressLabel.AutoSize = true;
        IpAddressLabel.Location = new System.Drawing.Point(50, 22);
        IpAddressLabel.Name = "IpAddressLabel";
        IpAddressLabel.Size = new System.Drawing.Size(54, 13);
        IpAddressLabel.TabIndex = 0;
        IpAddressLabel.Text = "Server IP:";
        // 
        // InputUserControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(DeviceLayoutPanel);
        Name = "InputUserControl";
        Size = new System.Drawing.Size(599, 513);
        DeviceLayoutPanel.ResumeLayout(false);
        DeviceLayoutPanel.PerformLayout();
        ComGroupBox.ResumeLayout(false);
        ComGroupBox.PerformLayout();
        panel1.ResumeLayout(false);
        panel1.PerformLayout();
        TcpGroupBox.ResumeLayout(false);
        TcpGroupBox.PerformLayout();
        ResumeLayout(false);
    }

    #endregion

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
}
