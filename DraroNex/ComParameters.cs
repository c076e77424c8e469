using System.IO.Ports;

namespace DraroNex;

/// <summary>
/// Represents the serial communication properties.
/// </summary>
public class ComParameters(int bitRate, int dataBits, StopBits stopBits, Parity parity, int terminator)
{
    /// <inheritdoc cref="ComParameters(int, int, StopBits, Parity, int)"/>
    public ComParameters(int bitRate, int dataBits, StopBits stopBits, Parity parity, int terminator, Handshake handshake) : this(bitRate, dataBits, stopBits, parity, terminator) => Handshake = handshake;
    /// <summary>
    /// Bit rate.
    /// </summary>
    public int BitRate { get; } = bitRate;
    /// <summary>
    /// Data bits.
    /// </summary>
    public int DataBits { get; } = dataBits;
    /// <summary>
    /// Stop bit.
    /// </summary>
    public StopBits StopBits { get; } = stopBits;
    /// <summary>
    /// Parity.
    /// </summary>
    public Parity Parity { get; } = parity;
    /// <summary>
    /// Handshake.
    /// </summary>
    public Handshake Handshake { get; } = Handshake.None;
    /// <summary>
    /// Terminator character.
    /// </summary>
    public int Terminator { get; } = terminator;
}
