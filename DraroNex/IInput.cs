using System.Text;

namespace DraroNex;

/// <summary>
/// Connection abstraction, disposable so the underlying port or stream is released.
/// </summary>
public interface IInput : IDisposable
{
    Encoding Encoding { get; }
    int Terminator { get; }
    CancellationToken CtsToken { get; }
    bool Connected { get; }
    int WriteTimeout { get; set; }
    int ReadTimeout { get; set; }

    /// <summary>
    /// Encapsulates connection Type specific read operations.
    /// </summary>
    /// <returns>Returns a new line data structure holding the read bytes.</returns>
    Task<Line> ReadLineAsync();

    /// <summary>
    /// Encapsulates connection Type specific connect operations.
    /// </summary>
    /// <returns>Returns the API error string or string.Empty.</returns>
    string Connect();

    /// <summary>
    /// Encapsulates connection Type specific closing operations.
    /// </summary>
    void Close();

    string StatusMessage();

    /// <summary>
    /// Has a timer callback signature, so it returns void and the timer cannot await it.
    /// </summary>
    void CommandTimerTickAsync(object? state);

    Task SendCommandAsync(byte[] command);
}
