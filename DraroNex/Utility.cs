/*
 * Helpers shared by the serial and TCP paths: reading one terminated line of bytes from a
 * SerialPort or Stream into a Line stamped with the first byte's arrival, sending command bytes,
 * hex and byte conversions for data binding, COM port discovery with WMI descriptions and a timed
 * fallback, and parsing captured numbers. The three line readers share one rule: a timeout or end
 * of stream ends a partial line, while with nothing read a timeout keeps waiting and end of stream
 * throws. Bytes already read when a read fails are attached to the exception's Data as "Ignored
 * data".
 */
using System.IO.Ports;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;

namespace DraroNex;

#pragma warning disable CS0162
public static class Utility
{
    /// <summary>
    /// Makes text visible for display: under UTF-8 only control characters become their decimal
    /// code in angle brackets, otherwise anything outside printable ASCII does, e.g. a tab becomes
    /// "&lt;9&gt;" and under a non-UTF-8 encoding "é" becomes "&lt;233&gt;".
    /// </summary>
    public static string TransformControlChars(string input, Encoding encoding)
    {
        var sb = new StringBuilder(input.Length);

        if (encoding.Equals(Encoding.UTF8))
        {
            foreach (var c in input)
                if (!char.IsControl(c))
                    sb.Append(c);
                else
                    sb.Append("<").Append((int)c).Append(">");
        }
        else
        {
            foreach (var c in input)
            {
                int cp = c;
                if (cp is >= 0x20 and <= 0x7E)   // printable ASCII
                    sb.Append(c);
                else
                    sb.Append("<").Append(cp).Append(">");
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// Builds the date and time prefix, each part followed by the separator and skipped when its
    /// format is "None"; both set with ';' gives "date;time;" with a trailing separator, both
    /// "None" gives an empty string.
    /// </summary>
    public static string GetDateTimeCsv(DateTime now, string dateFormat, string timeFormat, 
        System.Globalization.DateTimeFormatInfo dtfi, char valueseparator)
    {
        var dateTimeCsv = new StringBuilder();

        if (!dateFormat.Equals("None"))
        {
            dateTimeCsv.Append(now.ToString(dateFormat, dtfi));
            dateTimeCsv.Append(valueseparator);
        }

        if (!timeFormat.Equals("None"))
        {
            dateTimeCsv.Append(now.ToString(timeFormat, dtfi));
            dateTimeCsv.Append(valueseparator);
        }

        return dateTimeCsv.ToString();
    }

    public static string GetAdditionalInfo(System.Numerics.BigInteger lineNoBigInteger, bool addLineNo,
        char separator, string comment)
    {
        var lineNo = string.Empty;
        if (addLineNo)
            lineNo = $"{lineNoBigInteger}{separator}";
        var commentNo = string.Empty;
        if (comment.Length > 0)
            commentNo = $"{comment}{separator}";

        return lineNo + commentNo;
    }

    /// <summary>
    /// Stamps the time only once, so later calls keep the first byte's time; DateTime.MinValue, the
    /// value of new DateTime(), marks it as not yet set.
    /// </summary>
    private static void SetDateTimeNowIfNotSet(ref DateTime dateTime)
    {
        if (dateTime == DateTime.MinValue) // set dateTime if not set
            dateTime = DateTime.Now;
    }

    /// <summary>
    /// Reads one byte at a time until the terminator byte, which stays in the text, or end of
    /// stream, or a read timeout after at least one byte; a negative terminator disables the
    /// terminator check so only timeout, end of stream or cancellation ends the line.
    /// </summary>
    public static Line ReadNextLine(SerialPort s, int terminator, Encoding encoding, CancellationToken ctsToken)
    {
        // Cancellation already requested throws before any byte is consumed.
        ctsToken.ThrowIfCancellationRequested();

        var ioBytes = new List<byte>();
        var firstByteDateTime = new DateTime();
        try
        {
            // Cancellation arriving during the read exits the loop and returns what was read as a
            // Line instead of throwing, even when nothing was read.
            while (!ctsToken.IsCancellationRequested)
            {
                try
                {
                    var ioByte = s.ReadByte();

                    // end of stream
                    if (ioByte == -1)
                    {
                        // -1 with bytes pending ends the line; with none it is treated as a closed
                        // connection and thrown.
                        if (ioBytes.Count > 0)
                            break;
                        throw new IOException("Remote end closed the connection");
                    }

                    ioBytes.Add((byte)ioByte);

                    // Stamped after the first stored byte, so the time reflects arrival rather
                    // than when reading began.
                    SetDateTimeNowIfNotSet(ref firstByteDateTime);

                    if (terminator >= 0 && ioByte == terminator)
                        break;
                }
                catch (TimeoutException)
                {
                    // A timeout with a partial line returns it; with nothing read the loop keeps
                    // waiting, so the port's read timeout only delimits lines and never surfaces.
                    if (ioBytes.Count > 0)
                        break;
                    // loop continues
                }
            }

            // Covers a loop left with no byte stored, which happens only on cancellation, so the
            // Line still carries a time.
            SetDateTimeNowIfNotSet(ref firstByteDateTime);

            return new Line(firstByteDateTime, encoding.GetString(ioBytes.ToArray()), true);
        }
        catch (Exception e)
        {
            // The partial bytes are decoded as ASCII and escaped for diagnostics, then the
            // original exception is rethrown with its stack intact.
            if (ioBytes.Count > 0)
                e.Data.Add("Ignored data", TransformControlChars(Encoding.ASCII.GetString(ioBytes.ToArray()), encoding));
            throw;
        }
    }

    /// <summary>
    /// Same line rules as the SerialPort overload, but a stream read timeout arrives as an
    /// IOException wrapping a SocketException with TimedOut; that is the only IOException treated
    /// as a timeout.
    /// </summary>
    public static Line ReadNextLine(Stream s, int terminator, Encoding encoding, CancellationToken ctsToken)
    {
        ctsToken.ThrowIfCancellationRequested();

        var ioBytes = new List<byte>();
        var firstByteDateTime = new DateTime();
        try
        {
            while (!ctsToken.IsCancellationRequested)
            {
                try
                {
                    var ioByte = s.ReadByte();

                    if (ioByte == -1)
                    {
                        if (ioBytes.Count > 0)
                            break;
                        throw new IOException("Remote end closed the connection");
                    }

                    ioBytes.Add((byte)ioByte);

                    SetDateTimeNowIfNotSet(ref firstByteDateTime);

                    if (terminator >= 0 && ioByte == terminator)
                        break;
                }
                catch (IOException e)
                {
                    // Any other IOException, including other socket errors, is rethrown and ends
                    // the read.
                    if (e.InnerException?.GetType() == typeof (System.Net.Sockets.SocketException))
                    {
                        if (((System.Net.Sockets.SocketException)e.InnerException).SocketErrorCode == System.Net.Sockets.SocketError.TimedOut)
                        {
                            if (ioBytes.Count > 0)
                                break;
                            // loop continues
                        }
                        else
                        {
                            throw;
                        }
                    }
                    else
                    {
                        throw;
                    }
                }
            }

            SetDateTimeNowIfNotSet(ref firstByteDateTime);

            return new Line(firstByteDateTime, encoding.GetString(ioBytes.ToArray()), true);
        }
        catch (Exception e)
        {
            if (ioBytes.Count > 0)
                e.Data.Add("Ignored data", TransformControlChars(Encoding.ASCII.GetString(ioBytes.ToArray()), Encoding.ASCII));
            throw;
        }
    }

/// <summary>
/// Properly combine timeout and cancellation using linked tokens
/// This gives us:
/// 1. User cancellation (always honored)
/// 2. Timeout cancellation (when receiveTimeout > 0)
/// 3. Proper behavior regardless of device receive timeout
/// </summary>
public static async Task<Line> ReadNextLineAsync(Stream s, int terminator, Encoding encoding, 
        CancellationToken ctsToken, int receiveTimeout = 0)
    {
        // Cancellation already requested throws at once, before any byte is taken.
        ctsToken.ThrowIfCancellationRequested();

        var lineBuffer = new List<byte>();
        var firstByteDateTime = new DateTime();
        // A one-byte buffer keeps the stream from being read past the terminator, so the next call
        // starts at the byte after it.
        var buffer = new byte[1];

        try
        {
            while (!ctsToken.IsCancellationRequested)
            {
                int bytesRead;
                
                try
                {
                    // Properly combine timeout and cancellation using linked tokens
                    // This gives us:
                    // 1. User cancellation (always honored)
                    // 2. Timeout cancellation (when receiveTimeout > 0)
                    // 3. Proper behavior regardless of device receive timeout
                    if (receiveTimeout > 0)
                    {
                        // A fresh linked source per byte restarts the timeout for each byte, so
                        // receiveTimeout limits the gap between bytes, not the whole line; the
                        // source is disposed when its block ends.
                        using var timeoutCts = CancellationTokenSource.CreateLinkedTokenSource(ctsToken);
                        timeoutCts.CancelAfter(receiveTimeout);
                        bytesRead = await s.ReadAsync(buffer, 0, 1, timeoutCts.Token)
                            .ConfigureAwait(false);
                    }
                    else
                    {
                        // Use only user cancellation if no timeout configured
                        bytesRead = await s.ReadAsync(buffer, 0, 1, ctsToken)
                            .ConfigureAwait(false);
                    }
                }
                catch (OperationCanceledException) when (!ctsToken.IsCancellationRequested)
                {
                    // This happens when timeout is configured and expires
                    // (timeout cancellation)
                    if (lineBuffer.Count > 0)
                        break;
                    // Continue loop to check user cancellation state
                    continue;
                }
                catch (OperationCanceledException)
                {
                    // User cancellation (ctsToken.IsCancellationRequested)
                    if (lineBuffer.Count > 0)
                        break;
                    // User cancellation with nothing read propagates OperationCanceledException;
                    // with a partial line the loop breaks and that line is returned.
                    throw;
                }

                // ReadAsync returning 0 means end of stream: it ends a partial line, or throws
                // when nothing was read.
                if (bytesRead == 0) // remote closed connection
                {
                    if (lineBuffer.Count > 0)
                        break;
                    throw new IOException("Remote end closed the connection");
                }

                var ch = buffer[0];
                lineBuffer.Add(ch);

                SetDateTimeNowIfNotSet(ref firstByteDateTime);

                // The terminator byte is kept as the last character of the line text.
                if (terminator >= 0 && ch == terminator)
                    break;
            }

            SetDateTimeNowIfNotSet(ref firstByteDateTime);

            return new Line(
                firstByteDateTime,
                encoding.GetString(lineBuffer.ToArray()),
                true
            );
        }
        catch (Exception e) when (e is not OperationCanceledException)
        {
            // The catch filter lets cancellation pass through undecorated; other failures get the
            // partial bytes attached before rethrow.
            if (lineBuffer.Count > 0)
                e.Data.Add("Ignored data", 
                    TransformControlChars(Encoding.ASCII.GetString(lineBuffer.ToArray()),
                        Encoding.ASCII));
            throw;
        }
    }

    /// <summary>
    /// Returns capture group 1 of the first match, or empty when nothing matches; CustomRegEx
    /// validation requires patterns to contain a capturing group for this.
    /// </summary>
    public static string MatchFirst(string input, Regex rx)
    {
        var match = rx.Match(input);

        if (match.Success) return match.Groups[1].Value;
        return string.Empty;
    }

    public static MatchCollection Matches(string input, Regex rx)
    {
        return rx.Matches(input);
    }

    [Obsolete("use version that sends byte[] instead")]
    public static Task SendCommandAsync(Stream stream, string line)
    {
        // Appends CR LF and encodes as UTF-8 whatever the connection's encoding is.
        var bytes = Encoding.UTF8.GetBytes(line + "\r\n");
        return stream.WriteAsync(bytes, 0, bytes.Length);
    }

    /// <summary>
    /// Writes the bytes as given with no terminator added, so any line ending must already be in
    /// data.
    /// </summary>
    public static Task SendCommandAsync(Stream stream, byte[] data)
    {
        return stream.WriteAsync(data, 0, data.Length);
    }

    public static void SendCommand(SerialPort s, byte[] data)
    {
        s.Write(data, 0, data.Length);
    }

    /// <summary>
    /// Formats bytes as uppercase two-digit hex joined by the separator, e.g. {0x41, 0x1F} with ' '
    /// gives "41 1F"; null gives an empty string.
    /// </summary>
    public static string ToHex(this byte[] bytes, char separator)
    {
        return bytes is null ? string.Empty : BitConverter.ToString(bytes, 0).Replace('-', separator);
    }

    /// <summary>
    /// Parses separator-delimited hex tokens, skipping any token that isn't a single byte in hex,
    /// e.g. "41 zz 42" gives {0x41, 0x42} while "zz" or "100" alone gives an empty array; null or
    /// blank input also gives an empty array.
    /// </summary>
    public static byte[] ToBytes(this string hexString, char separator)
    {
        hexString = hexString?.Trim();
        if (string.IsNullOrEmpty(hexString))
            return [];

        // Split the string by the separator
        var parts = hexString.Split(separator); 
        // Repeated separators produce empty tokens, which fail the parse and are skipped like any
        // other bad token.
        var byteList = new List<byte>(parts.Length);
        var noneConverted = true;

        foreach (var part in parts)
        {
            // Convert each part from hexadecimal to byte
            if (byte.TryParse(part, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out var b))
            {
                byteList.Add(b);
                noneConverted = false;
            }
        }
        if (noneConverted)
            return [];

        return [.. byteList]; // Convert the list to an array
    }

    /// <summary>
    /// Converts UTF-16 text to ASCII bytes and formats them as space-separated hex; characters
    /// outside ASCII become the ASCII encoder's replacement '?', shown as "3F".
    /// </summary>
    public static string ToHex(this string utf16Text)
    {
        if (string.IsNullOrEmpty(utf16Text))
            return string.Empty;

        var utf16 = Encoding.Unicode;
        var utf16Bytes = utf16.GetBytes(utf16Text);

        var ascii = Encoding.ASCII;
        return (Encoding.Convert(utf16, ascii, utf16Bytes)).ToHex(' ');
    }

    /// <summary>
    /// Round-trip check: the text must equal its bytes decoded with the encoding and re-rendered by
    /// ToHex, so "41 42" passes, but lowercase "4a", doubled spaces and "41 4g", which re-renders
    /// as "41", all fail.
    /// </summary>
    public static bool HexStringValid(string hexStringCandidate, Encoding encoding)
    {
        if (string.IsNullOrEmpty(hexStringCandidate))
            return false;
        return (encoding.GetString(hexStringCandidate.ToBytes(' ')).ToHex()).Equals(hexStringCandidate);
    }

    /// <summary>
    /// Valid when encoding and decoding the text gives it back, so characters the encoding can't
    /// represent fail; UTF-16 skips the round trip and is accepted directly.
    /// </summary>
    public static bool RemoveCharactersStringValid(string text, Encoding encoding)
    {
        if (string.IsNullOrEmpty(text))
            return true;
        if (object.Equals(encoding, Encoding.Unicode))
            return true;
        return (encoding.GetString(encoding.GetBytes(text))).Equals(text);
    }

    /// <summary>
    /// Binding converters between a space-separated hex string in the UI and a byte array; each
    /// acts only when the requested target type matches and otherwise leaves the value unchanged.
    /// </summary>
    public static void HexStringToByteArray(Object? sender, System.Windows.Forms.ConvertEventArgs e)
    {
        if (e.DesiredType != typeof(byte[])) return;
        e.Value = ((string)e.Value!).ToBytes(' ');
    }

    public static void ByteArrayToHexString(Object? sender, System.Windows.Forms.ConvertEventArgs e)
    {
        if (e.DesiredType != typeof(string)) return;
        e.Value = ((byte[])e.Value!).ToHex(' ');
    }

    [Obsolete("This method is deprecated. Use async Task<List<ComPort>> GetComPorts() instead.")]
    public static void GetComPorts(ref System.ComponentModel.BindingList<ComPort> comPorts)
    {
        // Lists the raw port names, sorts them with ComPort's own ordering and refills the given
        // list in place, so a control bound to that BindingList sees the new contents.
        var list = new List<ComPort>();
        foreach (var portName in SerialPort.GetPortNames())
            list.Add(new ComPort(portName, portName));
        list.Sort();

        comPorts.Clear();
        foreach (var comPort in list)
            comPorts.Add(comPort);
    }

        /// <summary>
        /// Detects available COM ports on Windows systems with optional function name detection
        /// </summary>
        /// <returns>List of ComPort objects sorted by port name</returns>
        public static List<ComPort> GetComPorts()
        {
            // The five-second source bounds both the task start and the wait, which blocks the
            // caller; on timeout or any other failure the basic list labelled "Unknown" is
            // returned instead.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(5));
            try
            {
                // The WMI query cannot observe the token, so the wait for it ends on the token.
                return Task.Run(() => GetComPortsInternal(cts.Token), cts.Token).WaitAsync(cts.Token).GetAwaiter().GetResult();
            }
            catch (OperationCanceledException)
            {
                // Return basic list when timed out
                return GetBasicComPorts();
            }
            catch (Exception)
            {
                return GetBasicComPorts();
            }
        }

        /// <summary>
        /// Pairs WMI device names that contain "(COMn)" with the names SerialPort reports, e.g.
        /// "USB Serial Device (COM3)" gives the label "COM3 - USB Serial Device"; ports without a
        /// WMI match keep their bare name, and WMI errors are swallowed so only those bare names
        /// remain.
        /// </summary>
        private static List<ComPort> GetComPortsInternal(CancellationToken cancellationToken)
        {
            var ports = new List<ComPort>();
            var detectedPortNames = new HashSet<string>(SerialPort.GetPortNames());

            // Query Windows via WMI for detailed port information
            try
            {
                using var searcher = new ManagementObjectSearcher(
                    "SELECT * FROM Win32_PnPEntity WHERE Name LIKE '%(COM%'");

                using ManagementObjectCollection hardwareObjects = searcher.Get();
                foreach (ManagementObject hardwareObject in hardwareObjects.Cast<ManagementObject>())
                {
                    using ManagementObject disposedAfterUse = hardwareObject;
                    var name = hardwareObject["Name"]?.ToString() ?? "";
                    var portName = ExtractPortName(name);

                    // WMI entries for ports SerialPort doesn't report are dropped, and removing a
                    // matched name makes a second WMI entry for the same port fail Contains, so no
                    // port appears twice.
                    if (!string.IsNullOrEmpty(portName) && detectedPortNames.Contains(portName))
                    {
                        // Create a friendly display name with function information
                        var displayName = $"{portName} - {name.Replace("(" + portName + ")", "").Trim()}";

                        ports.Add(new ComPort(displayName, portName));
                        detectedPortNames.Remove(portName);
                    }
                }
            }
            catch
            {
                //ignore
            }

            // Add remaining ports that don't have WMI information
            foreach (var remainingPortName in detectedPortNames)
            {
                // The token is checked only while adding the leftover ports, so a run past its
                // time limit throws here rather than finishing.
                cancellationToken.ThrowIfCancellationRequested();
                ports.Add(new ComPort(remainingPortName, remainingPortName));
            }

            // Sort by port name
            return ports.OrderBy(cp => cp).ToList();
        }

        /// <summary>
        /// Fallback built from SerialPort names alone, each labelled "&lt;name&gt; - Unknown".
        /// </summary>
        private static List<ComPort> GetBasicComPorts()
        {
            return SerialPort.GetPortNames()
                .Select(s => new ComPort(s + " - Unknown", s))
                .OrderBy(cp => cp)
                .ToList();
        }

        /// <summary>
        /// Extracts the port name from a Windows device description.
        /// </summary>
        private static string? ExtractPortName(string deviceName)
        {
            // Uses the last "(COM" so earlier parentheses in the description don't interfere, e.g.
            // "Port (X) (COM12)" gives "COM12"; returns null without "(COM" or a closing
            // parenthesis after it.
            var startIndex = deviceName.LastIndexOf("(COM", StringComparison.Ordinal);
            if (startIndex != -1)
            {
                var endIndex = deviceName.IndexOf(")", startIndex, StringComparison.Ordinal);
                if (endIndex != -1)
                {
                    return deviceName.Substring(startIndex + 1, endIndex - startIndex - 1);
                }
            }
            return null;
        }

    /// <summary>
    /// Parses captured text after NormalizeNumberString with invariant culture and returns null on
    /// empty or unparsable input; e.g. "1 234,5" becomes "1234.5", but "1.234,5" becomes "1.234.5"
    /// and gives null.
    /// </summary>
    public static decimal? ToDecimal(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return null;
        }

        var s = NormalizeNumberString(value);

        if (!decimal.TryParse(s, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var result))
        {
            return null;
        }

        return result;
    }
    
    /// <summary>
    /// Same normalization as ToDecimal, but parsed with double.Parse inside try/catch, so any parse
    /// exception gives null.
    /// </summary>
    public static double? ToDouble(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return null;
        }

        var s = NormalizeNumberString(value);

        double? resultValue;
        try
        {
            resultValue = double.Parse(s, System.Globalization.NumberStyles.Number,
                System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
            resultValue = null;
        }

        return resultValue;
    }
    
    /// <summary>
    /// Drops every whitespace character and turns every comma into a dot, so a comma always reads
    /// as a decimal point, never as a thousands separator: "1,000" becomes "1.000", which is one.
    /// </summary>
    public static string NormalizeNumberString(string capturedString)
    {
        var sb = new StringBuilder(capturedString.Length);
        foreach (var c in capturedString)
        {
            // white space will be skipped, so ignore whitespace issues in regex parsing
            if (!char.IsWhiteSpace(c))
            {
                sb.Append(c);
            }
        }
        return sb.ToString().Replace(',', '.');
    }

    public static void OpenUrl(string url)
    {
        // UseShellExecute lets the shell open the URL with its registered handler instead of
        // trying to run it as an executable.
        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
        {
            FileName = url,
            UseShellExecute = true
        });
    }
}
