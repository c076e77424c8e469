namespace DraroNex;

/// <summary>
/// Form1 disposes it when the SERIALMONITOR_REGISTERED step is undone; it holds nothing yet.
/// </summary>
public class SerialPortMonitor : IDisposable
{
    public void Dispose()
    {
    }
}
