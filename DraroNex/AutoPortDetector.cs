/*
 * Picks the serial port most likely to have a device attached by toggling the DTR and RTS output
 * lines on each candidate port and reading back the DSR and CTS input lines. DetectAsync first
 * uses WMI to collect port names whose device name mentions both Intel and AMT. It then probes the
 * ports one at a time on the thread pool and reports progress text as it goes. ProbePort scores
 * each port from 0 to 3 and demotes ports from that WMI set. DetectAsync keeps the first port with
 * the highest score above zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.IO.Ports;

namespace DraroNex;

public class AutoPortDetector
{
    /// <summary>
    /// Milliseconds to wait after changing the control lines before DSR or CTS is read. A probe
    /// sleeps two or three times, so each port costs about 300 to 450 ms plus the time to open it.
    /// </summary>
    private const int PauseBetweenSignals = 150;

    /// <summary>
    /// Outcome of probing one port. Confidence runs from 0 (no answer or an error) to 3 (a full
    /// answer on a port not in the WMI set). Message explains partial answers and failures, and is
    /// empty otherwise.
    /// </summary>
    public class PortProbeResult
    {
        public string PortName { get; init; }
        public int    Confidence { get; init; }
        public string Message { get; init; }
    }

    /// <summary>
    /// Ports are probed one after another, so the order of portNames matters. Only a strictly
    /// higher confidence replaces the current best, so ties go to the earlier port. Example: COM3
    /// scoring 1, then COM4 and COM5 both scoring 3, gives COM4. Returns null when every port
    /// scores 0, and also for an empty sequence.
    /// </summary>
    public static async Task<string?> DetectAsync(
        IEnumerable<string>     portNames,
        IProgress<string>?      progress         = null,
        CancellationToken       cancellationToken = default)
    {
        string? bestPortName   = null;
        int     bestConfidence = 0;

        // Queried once, before the loop, so the WMI lookup is not repeated for each port. An empty
        // set just means no port gets demoted.
        var suspiciousPortNames = GetSuspiciousPortNames();

        progress?.Report("Auto port detection started...");

        foreach (var portName in portNames)
        {
            // Cancellation is checked before each port and after every pause inside the probe, so
            // a cancel takes effect within about one pause.
            cancellationToken.ThrowIfCancellationRequested();
            progress?.Report($"Testing {portName}...");

            // ProbePort blocks on Thread.Sleep, so it runs off the caller's thread. The token
            // given to Task.Run also stops a probe that has not started yet.
            var result = await Task.Run(
                             () => ProbePort(portName, suspiciousPortNames, cancellationToken),
                             cancellationToken)
                                   .ConfigureAwait(false);

            progress?.Report($"{portName}: confidence {result.Confidence}{(string.IsNullOrEmpty(result.Message) ? "" : " (" + result.Message + ")")}");

            // Because bestConfidence starts at 0, a port that scored 0 can never be chosen.
            if (result.Confidence > bestConfidence)
            {
                bestConfidence = result.Confidence;
                bestPortName   = result.PortName;
            }
        }

        if (bestPortName is not null)
            progress?.Report($"Best port: {bestPortName} (confidence {bestConfidence})");
        else
            progress?.Report("Could not auto-detect port. No device responded on any port.");

        return bestPortName;
    }

    // ------------------------------------------------------------------
    // PROBE — signal sequence with proper resource disposal
    // ------------------------------------------------------------------
    private static PortProbeResult ProbePort(
        string              portName,
        HashSet<string>     suspiciousPortNames,
        CancellationToken   cancellationToken)
    {
        // Declared outside the try so the finally block can close and dispose whatever was
        // created, including a port whose Open call threw.
        SerialPort? port = null;
        try
        {
            // Both control lines start low, so the first DSR reading is not caused by a signal
            // this probe raised.
            port = new SerialPort(portName)
            {
                BaudRate  = 9600,
                DataBits  = 8,
                Parity    = Parity.None,
                StopBits  = StopBits.One,
                Handshake = Handshake.None,
                DtrEnable = false,
                RtsEnable = false,
            };

            port.Open();

            // Reset: clear both lines before starting sequence
            port.DtrEnable = false;
            port.RtsEnable = false;
            // Gives the lines time to settle before DSR is sampled. Every later line change is
            // followed by the same pause and a cancellation check.
            Thread.Sleep(PauseBetweenSignals);
            cancellationToken.ThrowIfCancellationRequested();

            int    confidence;
            string message = "";

            // How the score is chosen. DSR high at once, then both DSR and CTS high after raising
            // both lines, scores 3 (1 on a suspected port). DSR appearing only after DTR, then CTS
            // after RTS, scores 2. Any one-sided answer scores 1, and no answer scores 0.
            if (port.DsrHolding)
            {
                // Device responds before any signal — raise both lines to confirm
                port.DtrEnable = true;
                port.RtsEnable = true;
                Thread.Sleep(PauseBetweenSignals);
                cancellationToken.ThrowIfCancellationRequested();

                if (port.DsrHolding && port.CtsHolding)
                {
                    // A port from GetSuspiciousPortNames that answers fully drops to 1, so any
                    // other port scoring 2 or 3 wins over it.
                    if (suspiciousPortNames.Contains(portName))
                    {
                        confidence = 1;
                        message    = "virtual/AMT port suspected";
                    }
                    else
                    {
                        confidence = 3; // device responded cleanly
                    }
                }
                else
                {
                    confidence = 1;
                    message    = "partial response";
                }

                // Cleanup: clear lines
                port.DtrEnable = false;
                port.RtsEnable = false;
            }
            else
            {
                // No response yet — try DTR to wake device
                port.DtrEnable = true;
                Thread.Sleep(PauseBetweenSignals);
                cancellationToken.ThrowIfCancellationRequested();

                if (port.DsrHolding)
                {
                    // Device responded to DTR — confirm with RTS
                    port.RtsEnable = true;
                    Thread.Sleep(PauseBetweenSignals);
                    cancellationToken.ThrowIfCancellationRequested();

                    if (port.DsrHolding && port.CtsHolding)
                    {
                        confidence = 2;
                        message    = "device woke up after DTR";
                    }
                    else
                    {
                        confidence = 1;
                        message    = "partial response after DTR";
                    }
                    port.DtrEnable = false;
                    port.RtsEnable = false;
                }
                else
                {
                    // Device not responding to DTR either — try RTS as last resort
                    port.RtsEnable = true;
                    Thread.Sleep(PauseBetweenSignals);
                    cancellationToken.ThrowIfCancellationRequested();

                    // Reached only when DSR stayed low through both the reset and the DTR step.
                    // CTS alone earns 1; no answer earns 0 with an empty message.
                    if (port.CtsHolding)
                    {
                        confidence = 1;
                        message    = "CTS only, no DSR";
                    }
                    else
                    {
                        confidence = 0;
                    }
                }
            }

            // Final cleanup — ensure lines are cleared regardless of path
            port.DtrEnable = false;
            port.RtsEnable = false;

            return new PortProbeResult { PortName = portName, Confidence = confidence, Message = message };
        }
        catch (UnauthorizedAccessException)
        {
            return new PortProbeResult { PortName = portName, Confidence = 0, Message = "port in use" };
        }
        catch (System.IO.FileNotFoundException)
        {
            return new PortProbeResult { PortName = portName, Confidence = 0, Message = "port not found" };
        }
        catch (OperationCanceledException)
        {
            throw; // propagate cancellation
        }
        catch (Exception ex)
        {
            return new PortProbeResult { PortName = portName, Confidence = 0, Message = ex.Message };
        }
        finally
        {
            if (port?.IsOpen == true)
            {
                // Close errors are swallowed so that Dispose below still runs.
                try { port.Close(); } catch { /* ignore close errors */ }
            }
            port?.Dispose();
        }
    }

    // ------------------------------------------------------------------
    // WMI QUERY — direct ManagementObjectSearcher
    // ------------------------------------------------------------------
    private static HashSet<string> GetSuspiciousPortNames()
    {
        // Case-insensitive, so com3 in a WMI name matches COM3 in the candidate list.
        var result = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        try
        {
            // Lists Plug and Play devices whose Name contains (COM, the form ExtractPortName looks
            // for.
            using var searcher = new ManagementObjectSearcher(
                "SELECT * FROM Win32_PnPEntity WHERE Name LIKE '%(COM%'");
            using ManagementObjectCollection objects = searcher.Get();
            foreach (ManagementObject obj in objects.Cast<ManagementObject>())
            {
                using ManagementObject disposedAfterUse = obj;
                var name = obj["Name"]?.ToString() ?? "";
                // A device is flagged only when its name contains both words, each matched
                // case-insensitively anywhere in the name.
                if (name.Contains("Intel", StringComparison.OrdinalIgnoreCase) &&
                    name.Contains("AMT",   StringComparison.OrdinalIgnoreCase))
                {
                    var portName = ExtractPortName(name);
                    if (!string.IsNullOrEmpty(portName))
                        result.Add(portName);
                }
            }
        }
        catch { /* WMI unavailable or access denied */ }
        return result;
    }

    /// <summary>
    /// Returns the text between the last (COM and the next closing parenthesis, without the opening
    /// parenthesis: Port (COM7) gives COM7. The search is ordinal and case-sensitive, so (com7)
    /// gives null, and so does a name with no closing parenthesis after the marker.
    /// </summary>
    private static string? ExtractPortName(string deviceName)
    {
        var start = deviceName.LastIndexOf("(COM", StringComparison.Ordinal);
        if (start != -1)
        {
            var end = deviceName.IndexOf(")", start, StringComparison.Ordinal);
            if (end != -1)
                return deviceName[(start + 1)..(end)];
        }
        return null;
    }
}
