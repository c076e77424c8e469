using System.Drawing;
using System.Windows.Forms;

namespace DraroNex;

/// <summary>
/// Appends at the end of the box, so the caret follows the text and the box scrolls with it
/// unless HideSelection is set.
/// </summary>
public static class RichTextBoxExtensions
{
    public static void AppendText(this RichTextBox box, string text, Color color)
    {
        box.SelectionStart = box.TextLength;
        box.SelectionLength = 0;
        box.SelectionColor = color;
        box.AppendText(text);
        box.SelectionColor = box.ForeColor;
    }

    /// <summary>
    /// The captured part is set in bold between the text before and after it.
    /// </summary>
    public static void AppendText(this RichTextBox box, string timeStamp, string before, string captured, string after)
    {
        box.AppendText(timeStamp, before);
        box.SelectionStart = box.TextLength;
        box.SelectionLength = 0;
        box.SelectionFont = new Font(box.Font, FontStyle.Bold);
        box.AppendText(captured);
        box.SelectionFont = box.Font;
        box.AppendText(after);
    }

    public static void AppendText(this RichTextBox box, string timeStamp, string text)
    {
        box.SelectionStart = box.TextLength;
        box.SelectionLength = 0;
        box.AppendText(timeStamp + text);
    }
}
