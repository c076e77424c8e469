/*
 * Shows a small modal dialog for editing one regular expression, exposed through RegEx as the text
 * box contents. OK or Enter runs SettingsHelper.CustomRegEx.IsValid on the text; if that fails,
 * the dialog shows the returned error and stays open.
 */
using DraroNex;
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace IxvaNia
{
    public class RegExForm : Form
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private Button Cancel;
        private Button Ok;
        public RichTextBox RegExTextBox;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string RegEx
        {
            get => RegExTextBox.Text;
            set => RegExTextBox.Text = value;
        }

        public RegExForm() => InitializeComponent();

        private void Ok_Click(object sender, EventArgs e)
        {
            var (valid, error) = SettingsHelper.CustomRegEx.IsValid(RegExTextBox.Text);
            if (valid) return;
            MessageBox.Show("Regular expression is not valid!\n" + error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            // The OK button sets DialogResult before Click fires, so resetting it to None here
            // stops the close.
            DialogResult = DialogResult.None;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            label2 = new Label();
            Cancel = new Button();
            Ok = new Button();
            RegExTextBox = new RichTextBox();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(9, 44);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(163, 13);
            label1.TabIndex = 1;
            label1.Text = "Used to match and capture data.";
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(9, 69);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(233, 13);
            label2.TabIndex = 2;
            label2.Text = "Must contain a capturing group (subexpression).";
            Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Cancel.DialogResult = DialogResult.Cancel;
            Cancel.Location = new System.Drawing.Point(285, 106);
            Cancel.Name = "Cancel";
            Cancel.Size = new System.Drawing.Size(75, 23);
            Cancel.TabIndex = 4;
            Cancel.Text = "Cancel";
            Cancel.UseVisualStyleBackColor = true;
            Ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Ok.DialogResult = DialogResult.OK;
            Ok.Location = new System.Drawing.Point(204, 106);
            Ok.Name = "Ok";
            Ok.Size = new System.Drawing.Size(75, 23);
            Ok.TabIndex = 3;
            Ok.Text = "OK";
            Ok.UseVisualStyleBackColor = true;
            Ok.Click += new EventHandler(Ok_Click);
            RegExTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            RegExTextBox.Location = new System.Drawing.Point(12, 12);
            RegExTextBox.Multiline = false;
            RegExTextBox.Name = "RegExTextBox";
            RegExTextBox.ScrollBars = RichTextBoxScrollBars.None;
            RegExTextBox.Size = new System.Drawing.Size(348, 20);
            RegExTextBox.TabIndex = 0;
            RegExTextBox.Text = "";
            AcceptButton = Ok;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = Cancel;
            ClientSize = new System.Drawing.Size(372, 141);
            Controls.Add(RegExTextBox);
            Controls.Add(Ok);
            Controls.Add(Cancel);
            Controls.Add(label2);
            Controls.Add(label1);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(307, 163);
            Name = "RegExForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Regular Expression";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
