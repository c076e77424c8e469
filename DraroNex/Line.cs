namespace DraroNex;

/// <summary>
/// One line of data with the time of its first byte. Received is false for data sent to the
/// device, such as a polling command.
/// </summary>
public record Line(DateTime DateTime, string Data, bool Received);
