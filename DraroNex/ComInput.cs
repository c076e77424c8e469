using System.IO.Ports;
using System.Text;

namespace DraroNex;

/// <summary>
/// Input from a serial port. Lines are read byte by byte with Utility.ReadNextLine, since
/// SerialPort.DataReceived does not fire under Mono.
/// </summary>
public class ComInput(Encoding encoding, string terminator, CancellationToken ctsToken) : IInput
{
    private readonly SerialPort port = new();

    public Encoding Encoding { get; } = encoding;
    /// <summary>
    /// An empty terminator gives -1, which Utility reads as none.
    /// </summary>
    public int Terminator { get; } = terminator.Length == 0 ? -1 : int.Parse(terminator);
    public CancellationToken CtsToken { get; } = ctsToken;
    public bool Connected => port.IsOpen;
    public int WriteTimeout { get => port.WriteTimeout; set => port.WriteTimeout = value; }
    public int ReadTimeout { get => port.ReadTimeout; set => port.ReadTimeout = value; }

    /// <summary>
    /// Sets the line parameters, named as the settings store them, and opens the port. An empty
    /// read timeout leaves reads without one. Failures to open throw.
    /// </summary>
    /// <returns>What could not be applied, or string.Empty.</returns>
    public string Connect(string portName, int bitRate, string parity, int dataBits, string stopBits, string handshake, bool dtr, bool rts, int writeTimeout, string readTimeout)
    {
        port.PortName = portName;
        port.BaudRate = bitRate;
        port.Parity = (Parity)Enum.Parse(typeof(Parity), parity);
        port.DataBits = dataBits;
        port.StopBits = (StopBits)Enum.Parse(typeof(StopBits), stopBits);
        port.Handshake = (Handshake)Enum.Parse(typeof(Handshake), handshake);
        port.DtrEnable = dtr;
        port.WriteTimeout = writeTimeout;
        if (readTimeout.Length > 0) port.ReadTimeout = int.Parse(readTimeout);
        string message = string.Empty;
        // The handshake drives RTS itself, so the RTS setting cannot apply then.
        if (rts && port.Handshake is Handshake.RequestToSend or Handshake.RequestToSendXOnXOff)
            message = "RTS is controlled by the flow control and was not set.";
        else
            port.RtsEnable = rts;
        return message + Connect();
    }

    public string Connect()
    {
        port.Open();
        return string.Empty;
    }

    /// <summary>
    /// Without a read timeout the read blocks until a byte comes, and closing the port does not
    /// wake it under Mono, so cancellation ends the wait here.
    /// </summary>
    public async Task<Line> ReadLineAsync()
    {
        Task<Line> read = Task.Run(() => Utility.ReadNextLine(port, Terminator, Encoding, CtsToken));
        await Task.WhenAny(read, Task.Delay(-1, CtsToken)).ConfigureAwait(false);
        CtsToken.ThrowIfCancellationRequested();
        return await read.ConfigureAwait(false);
    }

    public Task SendCommandAsync(byte[] command) => Task.Run(() => Utility.SendCommand(port, command));

    public string StatusMessage() =>
        $"Connected to {port.PortName}: {port.BaudRate} bits/s, {port.DataBits} data bits, parity {port.Parity}, stop bits {port.StopBits}, flow control {port.Handshake}";

    public void CommandTimerTickAsync(object? state) => ((State)state!).Poll(this);

    public void Close() => port.Close();

    public void Dispose() => port.Dispose();
}
