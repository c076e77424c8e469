using System.Net.Sockets;
using System.Text;

namespace DraroNex;

/// <summary>
/// Input from a TCP server, such as a serial device server.
/// </summary>
public class TcpClientInput(Encoding encoding, string terminator, CancellationToken ctsToken) : IInput
{
    private readonly TcpClient client = new();
    private string host = string.Empty;
    private int port;

    public Encoding Encoding { get; } = encoding;
    /// <summary>
    /// An empty terminator gives -1, which Utility reads as none.
    /// </summary>
    public int Terminator { get; } = terminator.Length == 0 ? -1 : int.Parse(terminator);
    public CancellationToken CtsToken { get; } = ctsToken;
    public bool Connected => client.Connected;
    /// <summary>
    /// Milliseconds without a byte that end a line; 0 waits for the terminator.
    /// </summary>
    public int ReceiveTimeout { get; set; }
    public int SendTimeout { get => client.SendTimeout; set => client.SendTimeout = value; }
    public int WriteTimeout { get => SendTimeout; set => SendTimeout = value; }
    public int ReadTimeout { get => ReceiveTimeout; set => ReceiveTimeout = value; }

    /// <summary>
    /// Cancelling the token closes the client, which ends a pending connect.
    /// </summary>
    public async Task ConnectAsync(string host, int port, CancellationToken token)
    {
        this.host = host;
        this.port = port;
        using (token.Register(client.Close))
            await client.ConnectAsync(host, port).ConfigureAwait(false);
    }

    public string Connect()
    {
        client.Connect(host, port);
        return string.Empty;
    }

    public Task<Line> ReadLineAsync() => Utility.ReadNextLineAsync(client.GetStream(), Terminator, Encoding, CtsToken, ReceiveTimeout);

    public Task SendCommandAsync(byte[] command) => Utility.SendCommandAsync(client.GetStream(), command);

    public string StatusMessage() => $"Connected to {host}:{port}";

    public void CommandTimerTickAsync(object? state) => ((State)state!).Poll(this);

    public void Close() => client.Close();

    public void Dispose() => client.Close();
}
