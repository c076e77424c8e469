using DraroNex;

namespace _232key_Pro;

/// <summary>
/// Runs AutoPortDetector over the given ports when shown, lists its progress and hands a port it
/// finds to the main window. Its button cancels a running detection and closes the dialog.
/// </summary>
public class AutoPortDialog : Form
{
    private readonly Form1 owner;
    private readonly ComPort[] ports;
    private readonly CancellationTokenSource cts = new();
    private readonly ListBox progressListBox = new() { Dock = DockStyle.Fill, IntegralHeight = false };
    private readonly Button closeButton = new() { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };

    public AutoPortDialog(Form1 owner, ComPort[] ports)
    {
        this.owner = owner;
        this.ports = ports;
        Text = "Auto-detect COM port";
        ClientSize = new Size(420, 260);
        StartPosition = FormStartPosition.CenterParent;
        MinimizeBox = false;
        MaximizeBox = false;
        ShowInTaskbar = false;
        Controls.Add(progressListBox);
        Controls.Add(closeButton);
        CancelButton = closeButton;
        closeButton.Click += (s, e) => cts.Cancel();
    }

    protected override async void OnShown(EventArgs e)
    {
        base.OnShown(e);
        // Made on the UI thread, so each report is posted back to it.
        Progress<string> progress = new(message =>
        {
            progressListBox.Items.Add(message);
            progressListBox.TopIndex = progressListBox.Items.Count - 1;
        });
        try
        {
            string? port = await AutoPortDetector.DetectAsync(ports.Select(p => p.Port), progress, cts.Token);
            if (port is not null) owner.SelectComPort(port);
            closeButton.Text = "Close";
        }
        catch (OperationCanceledException)
        {
            // The button closes the dialog.
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing) cts.Dispose();
        base.Dispose(disposing);
    }
}
