namespace DraroNex;

/// <summary>
/// What one poll needs: the command with its echo for the event log, where to report the echo, and
/// the handler that gets a poll's exception on the given context.
/// </summary>
public record State(SynchronizationContext Context, IProgress<ProgressReport> Progress, byte[] Command, string CommandEcho, Action<object> ExceptionHandler)
{
    /// <summary>
    /// Sends Command through input and reports CommandEcho unless it is empty. It is async void,
    /// like the timer callbacks that call it, so an exception is posted to ExceptionHandler.
    /// </summary>
    internal async void Poll(IInput input)
    {
        try
        {
            await input.SendCommandAsync(Command).ConfigureAwait(false);
            if (CommandEcho.Length > 0)
                Progress.Report(new ProgressReport(new Line(DateTime.Now, CommandEcho, false), string.Empty));
        }
        catch (Exception ex)
        {
            // What the handler throws goes to Application.OnThreadException, as Windows Forms on
            // Windows does with a posted callback's exception; Mono would drop it.
            Context.Post(_ =>
            {
                try
                {
                    ExceptionHandler(ex);
                }
                catch (Exception thrown)
                {
                    System.Windows.Forms.Application.OnThreadException(thrown);
                }
            }, null);
        }
    }
}
