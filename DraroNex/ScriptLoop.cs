using System.Text.RegularExpressions;

namespace DraroNex;

/// <summary>
/// The read, capture, script and output loop of a logging session.
/// </summary>
public class ScriptLoop(IInput input, IOutput output, IScript<string> script, CancellationTokenSource cts, Regex regex, bool eventLogEnabled, State? state, IProgress<ProgressReport> progress, bool ignoreEmptyLines)
{
    /// <summary>
    /// Runs until cancelled, then throws OperationCanceledException; any other exception ends it
    /// too. A line of white space only is passed over when ignoreEmptyLines is set. The script
    /// runs only when group 1 of the first match captured something, and a non-empty result is
    /// sent to the output.
    /// </summary>
    public async Task ComplexReadWriteLoop()
    {
        while (true)
        {
            cts.Token.ThrowIfCancellationRequested();
            Line line = await input.ReadLineAsync().ConfigureAwait(false);
            if (ignoreEmptyLines && string.IsNullOrWhiteSpace(line.Data)) continue;

            string value = Utility.MatchFirst(line.Data, regex);
            if (eventLogEnabled) progress.Report(new ProgressReport(line, value));
            if (value.Length == 0) continue;

            MatchCollection matches = Utility.Matches(line.Data, regex);
            string result = await script.Run(matches, matches[0], value, input).ConfigureAwait(false);
            if (!string.IsNullOrEmpty(result))
                await output.OutputAsync(new Line(line.DateTime, result, true)).ConfigureAwait(false);
        }
    }
}
