namespace DraroNex;

/// <summary>
/// Sink for completed lines, offering both sync and async writes.
/// </summary>
public interface IOutput : IDisposable
{
    /// <summary>
    /// Async write a line to the abstract output stream.
    /// </summary>
    /// <param name="line"></param>
    Task OutputAsync(Line line);
    
    /// <summary>
    /// Sync write a line to the abstract output stream.
    /// </summary>
    /// <param name="line"></param>
    void Output(Line line);
}
