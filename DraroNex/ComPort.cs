/*
 * Pairs a display label with a serial port name. Entries are ordered by the number in the port
 * name and count as equal when their port names match exactly. The static IsValid overloads check,
 * ignoring case, whether a port given by name or as an entry appears in a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace DraroNex;

[Guid("91CDD19F-B2A7-41E8-89C6-682AC1E58952")]
public class ComPort : IComparable<ComPort>
{
    public string Display { get; }
    public string Port { get; }

    public ComPort(string display, string port)
    {
        Display = display;
        Port = port;
    }

    /// <summary>
    /// Orders by the digits in Port rather than by text, so COM9 sorts before COM10. A null other
    /// sorts before every entry.
    /// </summary>
    public int CompareTo(ComPort other)
    {
        if (other == null)
        {
            return 1;
        }

        var number = ExtractPortNumber(Port);
        var otherNumber = ExtractPortNumber(other.Port);
        return number.CompareTo(otherNumber);
    }

    /// <summary>
    /// Joins every digit in the name before parsing, so COM1A2 reads as 12. A name with no digits,
    /// or with too many digits for an int, becomes int.MaxValue and sorts last.
    /// </summary>
    private static int ExtractPortNumber(string portName)
    {
        return int.TryParse(new string(portName.Where(char.IsDigit).ToArray()), out var num)
            ? num
            : int.MaxValue;
    }

    public static bool IsValid(string port, IEnumerable<ComPort> ports)
    {
        return ports.Any(comPort => comPort.Port.Equals(port, StringComparison.OrdinalIgnoreCase));
    }

    public static bool IsValid(ComPort selectedComPort, IEnumerable<ComPort> ports)
    {
        if (selectedComPort == null)
        {
            return false;
        }

        return ports.Any(comPort => comPort.Port.Equals(selectedComPort.Port, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Equality compares Port alone and is case-sensitive. GetHashCode also uses only Port, so
    /// equal entries hash alike.
    /// </summary>
    public override bool Equals(object obj)
    {
        return obj is ComPort other && Port == other.Port;
    }

    public override int GetHashCode()
    {
        return unchecked(823604163 * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Port);
    }
}
