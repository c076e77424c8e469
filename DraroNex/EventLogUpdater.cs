/*
 * Shows log messages and serial line reports in a RichTextBox and keeps a shared line count, so
 * the box is cleared once the count passes a maximum. Warning and Update queue their append onto
 * the form's UI thread with BeginInvoke, while UpdateProgress writes to the control directly and
 * so must run on the UI thread. Both Update and UpdateProgress bump the count, but only
 * UpdateProgress checks it and clears the box.
 */
using System.Globalization;
using System.Text; // Encoding
using System.Windows.Forms; // Form, RichTextBox

namespace DraroNex;

public class EventLogUpdater
{
    /// <summary>
    /// Lines appended since the last clear, including the line being added now; Warning lines are
    /// not counted.
    /// </summary>
    private int eventLogCount;
    // Update is also called from worker threads, UpdateProgress on the UI thread; both change
    // the count under this lock.
    private readonly object eventLogCountLock = new();
    private int MaxLines { get; set; }
    private Form Form { get; }
    private RichTextBox RichTextBox { get; }
    private Encoding TextEncoding { get; set; } = Encoding.ASCII;
    public EventLogUpdater(Form form, RichTextBox richTextBox, int maxLines, bool autoscroll)
    {
        Form = form ?? throw new ArgumentNullException(nameof(form));
        RichTextBox = richTextBox ?? throw new ArgumentNullException(nameof(richTextBox));
        MaxLines = maxLines;
        RichTextBox.HideSelection = !autoscroll;
    }
    public void Warning(string message)
    {
        Form.BeginInvoke(new Action(() => RichTextBoxExtensions.AppendText(RichTextBox, DateTime.Now.ToString("T", DateTimeFormatInfo.InvariantInfo) + ": " + message + Environment.NewLine, System.Drawing.Color.Red)));
    }

    /// <summary>
    /// Updates event log asynchronously.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="addTimestamp"></param>
    public void Update(string message, bool addTimestamp = false)
    {
        // The count is raised here but never checked, so lines added by Update only lead to a
        // clear on the next UpdateProgress call; checked makes an overflow throw instead of
        // wrapping.
        lock (eventLogCountLock) checked { eventLogCount++; }
        if (addTimestamp) Form.BeginInvoke(new Action(() => RichTextBox.AppendText(DateTime.Now.ToString("T", DateTimeFormatInfo.InvariantInfo) + ": " + message + Environment.NewLine)));
        // No timestamp.
        else Form.BeginInvoke(new Action(() => RichTextBox.AppendText(message + Environment.NewLine)));
    }
    public void UpdateSettings(int maxlines, bool autoscroll, Encoding encoding)
    {
        MaxLines = maxlines;
        RichTextBox.HideSelection = !autoscroll;
        TextEncoding = encoding;
    }
    public void UpdateProgress(ProgressReport report)
    {
        lock (eventLogCountLock)
        {
            checked { eventLogCount++; }
            if (eventLogCount > MaxLines)
            {
                // Reset to 1, not 0, because the line about to be appended is the first one in the
                // cleared box; with MaxLines 3, the fourth line clears the box and the count
                // starts again at 1.
                eventLogCount = 1;
                RichTextBox.Clear();
            }
        }
        // Only received lines are split and have their control characters transformed; other lines
        // are appended as they are after a timestamp.
        if (report.Line.Received)
        {
            var (timeStampString, partial1, partial2, partial3) = FormatProgressReport(report, TextEncoding);
            RichTextBoxExtensions.AppendText(RichTextBox, timeStampString, partial1, partial2, partial3);
        }
        else RichTextBoxExtensions.AppendText(RichTextBox, report.Line.DateTime.ToString("T", DateTimeFormatInfo.InvariantInfo) + ": ", report.Line.Data + Environment.NewLine);
    }
    /// <summary>
    /// Splits the line at the first ordinal match of CapturedData. For "T=25C" with captured "25"
    /// the index is 2, giving "T=", "25" and "C" plus a newline. Empty line data yields only the
    /// timestamp and a newline, and empty captured data or no match puts the whole line in
    /// partial3.
    /// </summary>
    private static (string timeStampString, string partial1, string partial2, string partial3) FormatProgressReport(ProgressReport report, Encoding encoding)
    {
        (string timeStampString, string partial1, string partial2, string partial3) data = (
            report.Line.DateTime.ToString("T", DateTimeFormatInfo.InvariantInfo) + ": ",
            string.Empty, string.Empty, Environment.NewLine);
        int lineLength = report.Line.Data.Length;
        if (lineLength == 0) return data;
        int dataLength = report.CapturedData.Length;
        if (dataLength == 0)
        {
            data.partial3 = Utility.TransformControlChars(report.Line.Data, encoding) + Environment.NewLine;
            return data;
        }
        int index = report.Line.Data.IndexOf(report.CapturedData, StringComparison.Ordinal);
        if (index == -1)
        {
            data.partial3 = Utility.TransformControlChars(report.Line.Data, encoding) + Environment.NewLine;
            return data;
        }
        data.partial1 = Utility.TransformControlChars(report.Line.Data[..index], encoding);
        data.partial2 = Utility.TransformControlChars(report.CapturedData, encoding);
        // The tail starts right after the match and runs to the end of the line, which is length 1
        // in the example above.
        data.partial3 = Utility.TransformControlChars(report.Line.Data.Substring(index + dataLength, lineLength - (index + dataLength)), encoding) + Environment.NewLine;
        return data;
    }
}
