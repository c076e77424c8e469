/*
 * Checks parts outside the main window: file output built by OutputFactory, the ClickOnce manifest
 * version reader, and the input panel's controls. Write feeds lines stamped with one fixed time to
 * a FileOutput over a memory stream, then returns the text written.
 */
using System.Globalization;
using System.Text;
using DraroNex;
using IxvaNia;

namespace _232key_Pro.Tests;

public class LibraryTests
{
    private static readonly DateTime Time = new(2026, 1, 2, 3, 4, 5);

    private static async Task<string> Write(int combineLines, bool addInfo, bool checkMaxLines, CancellationTokenSource cts, params string[] lines)
    {
        MemoryStream stream = new();
        using (FileOutput output = OutputFactory.GetFileOutput(stream, cts, ';', "\n", combineLines, "yyyy-MM-dd", "HH:mm:ss",
                   DateTimeFormatInfo.InvariantInfo, addInfo, true, "C", checkMaxLines, 2))
        {
            // The stream is read only after the output has been disposed at the end of this block.
            foreach (string line in lines) await output.OutputAsync(new Line(Time, line, true));
        }
        // Removes a leading byte order mark, if present, so only the lines are compared.
        return Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF');
    }

    [Fact]
    public async Task File_output_prefixes_numbers_combines_and_stops_at_max_lines()
    {
        using CancellationTokenSource cts = new();
        Assert.Equal("2026-01-02;03:04:05;a\n", await Write(1, false, false, cts, "a"));
        // With addInfo, each line is prefixed by a running number and C before the date and time
        // columns.
        Assert.Equal("1;C;2026-01-02;03:04:05;a\n2;C;2026-01-02;03:04:05;b\n", await Write(1, true, false, cts, "a", "b"));
        // Combining 2 lines joins a and b into one record. The output holds no c, because no
        // second line completes its record.
        Assert.Equal("1;C;2026-01-02;03:04:05;a;b\n", await Write(2, true, false, cts, "a", "b", "c"));

        Assert.Equal("2026-01-02;03:04:05;a\n", await Write(0, false, true, cts, "a"));
        Assert.False(cts.IsCancellationRequested);
        await Write(0, false, true, cts, "a", "b");
        // With the max-lines check on, one line leaves the token uncancelled, but two lines cancel
        // the shared source.
        Assert.True(cts.IsCancellationRequested);
    }

    [Fact]
    public async Task ClickOnce_version_is_read_from_the_manifest()
    {
        string manifest = Path.GetTempFileName();
        File.WriteAllText(manifest, """
            <?xml version="1.0" encoding="utf-8"?>
            <asmv1:assembly xmlns:asmv1="urn:schemas-microsoft-com:asm.v1" manifestVersion="1.0">
              <asmv1:assemblyIdentity name="232keyPro.application" version="2.1.3.4" />
            </asmv1:assembly>
            """);
        // The version is read from the assemblyIdentity element's version attribute.
        Assert.Equal(new Version(2, 1, 3, 4), await RaldeZo.Utils.GetClickOnceVersionAsync(manifest));
        File.Delete(manifest);
    }

    [Fact]
    public Task Input_panel_holds_the_connection_settings() => Ui.Run(() =>
    {
        using InputUserControl panel = new();
        // All yields each child before its descendants, so controls nested at any depth are found.
        IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(child => All(child).Prepend(child));
        Assert.Contains(All(panel), control => control is ComboBox { Name: "DeviceComboBox" });
        Assert.Contains(All(panel), control => control is TextBox { Name: "IpPortTextBox" });
    });
}
