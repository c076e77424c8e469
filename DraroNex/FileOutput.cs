/*
 * Writes timestamped lines to a stream as separated rows, with a factory that picks one writer
 * from a chain of subclasses according to the options given. Each subclass overrides OutputAsync
 * and passes its result down to its base. FileOutputMax calls FileOutputCombine, which joins
 * several lines into one row and hands it to FileOutputAddInfo. FileOutputAddInfo numbers the row
 * and may prefix extra info before FileOutput writes the date, time and data. FileOutputMax
 * compares that row counter with its limit to cancel the shared token source.
 */
using System.Globalization; // DateTimeFormatInfo
using System.IO; // StreamWriter, Stream
using System.Numerics; // BigInteger
using System.Threading.Tasks; // Task
using System.Threading; // CancellationTokenSource

namespace DraroNex;

public static class OutputFactory
{
    /// <summary>
    /// Options are checked in order, so a line limit wins over combining, and combining wins over
    /// added info; the plain FileOutput ignores addInfo, addLineNo and comment. CombineLines is
    /// raised to at least 1 for FileOutputMax, because a value of 0 would never match the partial
    /// line counter and no row would ever be written.
    /// </summary>
    public static FileOutput GetFileOutput(Stream stream, CancellationTokenSource cts, char valueSeparator, string newLine, int combineLines, string dateFormat, string timeFormat, DateTimeFormatInfo dtfi, bool addInfo, bool addLineNo, string comment, bool checkMaxLines = false, BigInteger maxLines = default, bool autoFlush = false)
    {
        if (checkMaxLines) return new FileOutputMax(stream) { Cts = cts, ValueSeparator = valueSeparator, NewLine = newLine, CombineLines = Math.Max(combineLines, 1), DateFormat = dateFormat, TimeFormat = timeFormat, Dtfi = dtfi, AddInfo = addInfo, AddLineNo = addLineNo, Comment = comment, MaxLines = maxLines, AutoFlush = autoFlush };
        if (combineLines > 1) return new FileOutputCombine(stream) { Cts = cts, ValueSeparator = valueSeparator, NewLine = newLine, CombineLines = combineLines, DateFormat = dateFormat, TimeFormat = timeFormat, Dtfi = dtfi, AddInfo = addInfo, AddLineNo = addLineNo, Comment = comment, AutoFlush = autoFlush };
        if (addInfo) return new FileOutputAddInfo(stream) { Cts = cts, ValueSeparator = valueSeparator, NewLine = newLine, DateFormat = dateFormat, TimeFormat = timeFormat, Dtfi = dtfi, AddInfo = addInfo, AddLineNo = addLineNo, Comment = comment, AutoFlush = autoFlush };
        return new FileOutput(stream) { Cts = cts, ValueSeparator = valueSeparator, NewLine = newLine, DateFormat = dateFormat, TimeFormat = timeFormat, Dtfi = dtfi, AutoFlush = autoFlush };
    }
}
public class FileOutput : StreamWriter, IOutput
{
    protected internal CancellationTokenSource? Cts;
    protected internal char ValueSeparator { get; set; }
    protected internal string DateFormat { get; set; } = null!;
    protected internal string TimeFormat { get; set; } = null!;
    protected internal DateTimeFormatInfo Dtfi { get; set; } = null!;

    internal FileOutput(Stream stream) : base(stream) { }

    /// <summary>
    /// Writes the received line of text to the file, first sending the date, the time and the value separator (e.g. TAB, no-break space e.g. in MS Excel).
    /// </summary>
    /// <param name="line"></param>
    /// <returns></returns>
    public virtual async Task OutputAsync(Line line) => await this.WriteLineAsync(Utility.GetDateTimeCsv(line.DateTime, DateFormat, TimeFormat, Dtfi, ValueSeparator) + line.Data).ConfigureAwait(false);
    /// <summary>
    /// This synchronous path is not virtual, so it skips the numbering, combining and line limit of
    /// the subclasses.
    /// </summary>
    public void Output(Line line) => this.WriteLine(Utility.GetDateTimeCsv(line.DateTime, DateFormat, TimeFormat, Dtfi, ValueSeparator) + line.Data);
}
public class FileOutputAddInfo : FileOutput
{
    protected internal bool AddInfo { get; set; }
    protected internal bool AddLineNo { get; set; }
    protected internal string? Comment { get; set; }

    protected BigInteger LineNumber = BigInteger.Zero;

    internal FileOutputAddInfo(Stream stream) : base(stream) { }

    public override async Task OutputAsync(Line line)
    {
        // Counted for every row, even when AddInfo is false, so that FileOutputMax can still
        // measure its limit.
        LineNumber = BigInteger.Add(LineNumber, BigInteger.One);
        if (AddInfo) await WriteLineAsync(Utility.GetAdditionalInfo(LineNumber, AddLineNo, ValueSeparator, Comment) + Utility.GetDateTimeCsv(line.DateTime, DateFormat, TimeFormat, Dtfi, ValueSeparator) + line.Data).ConfigureAwait(false);
        else await base.OutputAsync(line).ConfigureAwait(false);
    }
}
public class FileOutputCombine : FileOutputAddInfo
{
    private int partialLineNo;
    private string combinedData = null!;
    private DateTime combinedDateTime;

    protected internal int CombineLines { private get; set; }

    internal FileOutputCombine(Stream stream) : base(stream) { }

    public override async Task OutputAsync(Line line)
    {
        partialLineNo = checked(partialLineNo + 1);
        if (partialLineNo == 1) combinedDateTime = line.DateTime; // Take date and time of the first partial line.
        // With CombineLines 3 and lines "a", "b" and "c", the buffer becomes "a" plus a separator
        // and then gains "b" plus a separator. The third call writes "a", "b" and "c" joined by
        // separators, stamped with the time of "a".
        if (partialLineNo == CombineLines) // End of a combined line.
        {
            await base.OutputAsync(new Line(combinedDateTime, combinedData + line.Data, true)).ConfigureAwait(false);
            // Reset for the next group; lines of an unfinished group stay buffered until more
            // lines arrive.
            partialLineNo = 0;
            combinedData = "";
        }
        else combinedData += $"{line.Data}{ValueSeparator}";
    }
}
public class FileOutputMax : FileOutputCombine
{
    protected internal BigInteger MaxLines { get; set; }

    internal FileOutputMax(Stream stream) : base(stream) { }

    /// <summary>
    /// Writes as FileOutputCombine does and cancels Cts once MaxLines rows are written, which ends
    /// the session.
    /// </summary>
    public override async Task OutputAsync(Line line)
    {
        await base.OutputAsync(line).ConfigureAwait(false);
        // LineNumber counts written rows, so when lines are combined the limit applies to combined
        // rows, not to incoming lines.
        if (LineNumber >= MaxLines) Cts?.Cancel();
    }
}
