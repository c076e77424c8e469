/*
 * Starts and runs one logging session, from the Start button until Stop or an error. StartLogging
 * checks the license and switches the UI into running mode. It pushes each reversible change onto
 * the operations stack, so the finally block can undo them in reverse. It then validates settings,
 * compiles the user script off the UI thread and builds the line regex. Next it opens a COM or TCP
 * input and hands everything to ScriptLoop. When the loop ends, the catch turns the exception into
 * an event-log warning and the finally restores the UI.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DraroNex;
using SmartluxSimpleLc;

namespace _232key_Pro;

public partial class Form1 : Form
{
	/// <summary>
	/// The ordinal comparer makes lookups case-sensitive, so only these exact setting names match.
	/// </summary>
	private static readonly HashSet<string> ImportSkipSettings = new(StringComparer.Ordinal)
	{
		"UPGRADEREQUIRED",
		"EXPIRED",
		"KEYS2"
	};

	#region Start/Stop

	private async Task StartLogging()
	{
		// The check blocks only when a license list exists, PRO is not licensed and EXPIRED is
		// set; a null licenseList gives null == false, which is false, so the check passes.
		if (licenseList?.IsLicensed("PRO") == false && Properties.Settings.Default.EXPIRED)
		{
			if (MessageBox.Show("This software requires a license.\n\n" +
							"Please visit www.keywedge.example/protrial to get\n" +
							"a free trial license key, or visit\n" +
							"www.keywedge.example/pro to purchase a license.\n\n" +
							"Open www.keywedge.example/protrial now?", "Trial expired",
					MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
			{
				Utility.OpenUrl("https://www.keywedge.example/protrial");
			}

			// Returning before cts is created means nothing was pushed, so there is nothing to
			// undo.
			return;
		}

		// A fresh token source for each run; it is checked after compiling, passed to the inputs
		// and ScriptLoop, and disposed in finally.
		cts = new CancellationTokenSource();
		// Progress<T> captures the current SynchronizationContext when constructed, so reports
		// from the background loop run UpdateProgress on the UI thread.
		Progress<ProgressReport> progress = new(eventLogUpdater.UpdateProgress);

		try
		{
			lock (runningLock)
			{
				running = true;
				ToggleButtons();

				// important: do not change the order of these pushes, otherwise checks on running thread contexts will likely fail
				operations.Push(Operations.TOGGLE_BUTTONS);
				// Validation below may throw; anything pushed by then is reversed by
				// UndoOperations in finally.
				RemoveTabs();
				operations.Push(Operations.REMOVETABS);
				StartButton.Text = "Stop";
				operations.Push(Operations.STARTBUTTON_RENAMED);
			}

			// With polling on, an empty command throws; the catch logs the message and finally
			// restores the buttons and tabs.
			if (Properties.Settings.Default.POLLINGENABLED)
			{
				if (Properties.Settings.Default.COMMAND == null || Properties.Settings.Default.COMMAND.Length == 0)
					throw new ArgumentException("Please enter a command in the control tab or disable polling!");
			}

			// With neither a terminator nor a timeout, incoming data could never be split into
			// lines.
			if (Properties.Settings.Default.TERMINATOR == string.Empty &&
				Properties.Settings.Default.TIMEOUT == string.Empty)
				throw new ArgumentException("Please set a terminator or timeout in the Input tab!");

			eventLogUpdater.Update("Compiling script, please wait...", true);

			// A failing ReadAllText ends up in the catch like any other exception.
			string script = Properties.Settings.Default.USEFILE
				? File.ReadAllText(Properties.Settings.Default.FILE)
				: ScriptTextBox.Text;

			string uses = @"using System;
                    using System.Text;
                    using System.IO;
                    using System.Globalization;
                    using DraroNex;
                    using System.Text.RegularExpressions;
                    using System.Linq;
                    using System.Threading.Tasks;";
			// Placed between the usings and the user script, this declares match as a copy of
			// value, so scripts that use the name match still compile.
			string legacyCode = "string match=value;";

			// Compiling on the thread pool keeps the form responsive; ConfigureAwait(true) resumes
			// on the UI thread, which Hide and notifyIcon below require.
			PribeNo.ScriptingHost host = await Task.Run(()
					=> new PribeNo.ScriptingHost(uses + legacyCode + script))
				.ConfigureAwait(true);
			// GlobalsInstance is static, so this updater is shared by every script host.
			PribeNo.ScriptingHost.GlobalsInstance.eventLogUpdater = eventLogUpdater;

			// Stop may have been pressed during compilation; the catch sees a cancelled cts and
			// logs only "Stopped".
			if (cts.IsCancellationRequested) throw new TaskCanceledException("Stopped by user.");

			// A non-empty custom regex overrides the selected device's pattern.
			string deviceRegex = Device.ByName(Properties.Settings.Default.DEVICE).Pattern;
			if (!string.IsNullOrEmpty(Properties.Settings.Default.CREGEX))
			{
				deviceRegex = Properties.Settings.Default.CREGEX;
			}

			Regex rx = new(deviceRegex, RegexOptions.Compiled | RegexOptions.CultureInvariant);

			if (Properties.Settings.Default.POLLINGENABLED)
			{
				// The display text for the command is built only when EVENTLOGSHOWCOMMANDS is set;
				// otherwise the state gets an empty string.
				state = new State(SynchronizationContext.Current, progress,
					Properties.Settings.Default.COMMAND, Properties.Settings.Default.EVENTLOGSHOWCOMMANDS
						? DraroNex.Utility.TransformControlChars(
							Encoding.GetEncoding(Properties.Settings.Default.ENCODING)
								.GetString(Properties.Settings.Default.COMMAND),
							Encoding.GetEncoding(Properties.Settings.Default.ENCODING))
						: string.Empty, HandleExceptionFromTimer);
				// The push happens only on successful registration, so undoing never touches a
				// hotkey that was not registered.
				if (RegisterHotKey(ref hotKeyRegister, Properties.Settings.Default.HOTKEY))
					operations.Push(Operations.HOTKEY_REGISTERED);
			}

			eventLogUpdater.UpdateSettings(Properties.Settings.Default.EVENTLOGMAXLINES,
				Properties.Settings.Default.EVENTLOGAUTOSCROLL,
				Encoding.GetEncoding(Properties.Settings.Default.ENCODING));

			if (Properties.Settings.Default.MINIMIZETOTRAY)
			{
				Hide();
				notifyIcon.Visible = true;
				notifyIcon.BalloonTipTitle = "Minimized to notification area (tray)";
				notifyIcon.BalloonTipText = "Double-click icon to restore, right-click for menu.";
				notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
				// The balloon is shown for 3000 ms.
				notifyIcon.ShowBalloonTip(3000);
				operations.Push(Operations.MINIMIZED_TO_TRAY);
			}

			// The using disposes the output once the loop returns or throws.
			using (var output = new KeyboardOutput(Properties.Settings.Default.OUTPUTMETHOD))
			{
				// This local function reads this.input when called, so each branch assigns
				// this.input before calling it.
				async Task RunScriptLoopAsync()
				{
					await new ScriptLoop(this.input, output, host, cts, rx,
						Properties.Settings.Default.EVENTLOGENABLED, state, progress,
						Properties.Settings.Default.IGNOREEMPTYLINES)
						.ComplexReadWriteLoop().ConfigureAwait(false);
				}

				if (Properties.Settings.Default.USECOM)
				{
					eventLogUpdater.Update($"Connecting to {Device.ByName(Properties.Settings.Default.DEVICE).Display} " +
										   $"on {Properties.Settings.Default.COMPORT}...", true);

					using IInput input = this.input = new ComInput(
						Encoding.GetEncoding(Properties.Settings.Default.ENCODING),
						Properties.Settings.Default.TERMINATOR, cts.Token);
					{
						// Connect returns a message string, which is logged only when non-empty.
						string result = ((ComInput)this.input).Connect(Properties.Settings.Default.COMPORT,          // port
							Properties.Settings.Default.BITRATE,          // baudrate
							Properties.Settings.Default.PARITY,           // parity
							Properties.Settings.Default.DATABITS,         // data bits
							Properties.Settings.Default.STOPBITS,         // stop bits
							Properties.Settings.Default.HANDSHAKE,        // handshake
							Properties.Settings.Default.DTRENABLE,        // dtr
							Properties.Settings.Default.RTSENABLE,        // rts
							Properties.Settings.Default.WRITETIMEOUT,     // write timeout
							Properties.Settings.Default.TIMEOUT);         // read timeout

						// The push happens only after Connect returns, so a failed connect is not
						// undone as an open port.
						operations.Push(Operations.OPEN_COMPORT);
						pollDevice = this.input.CommandTimerTickAsync;

						if (result.Length > 0) eventLogUpdater.Update(result, true);
						eventLogUpdater.Update(this.input.StatusMessage(), true);

						await RunScriptLoopAsync().ConfigureAwait(false);
					}
				}
				else // TCP Client
				{
					eventLogUpdater.Update($"Connecting to {Device.ByName(Properties.Settings.Default.DEVICE).Display} " +
										   $"on {Properties.Settings.Default.IPADDRESS}:{Properties.Settings.Default.IPPORT}...", true);

                    // If IPPORT is not a valid integer, port stays 0.
                    int.TryParse(Properties.Settings.Default.IPPORT, out var port);

					using IInput input = this.input = new TcpClientInput(
						Encoding.GetEncoding(Properties.Settings.Default.ENCODING),
						Properties.Settings.Default.TERMINATOR, cts.Token);
					{
						// The cast gives access to ConnectAsync and the socket timeouts.
						TcpClientInput client = (TcpClientInput)this.input;
						await client.ConnectAsync(
							Properties.Settings.Default.IPADDRESS,
							port,
							cts.Token);
						operations.Push(Operations.OPEN_IPPORT);
						pollDevice = this.input.CommandTimerTickAsync;
						eventLogUpdater.Update(this.input.StatusMessage(), true);

                        // apply read timeout
                        if (int.TryParse(Properties.Settings.Default.TIMEOUT, out int readTimeout))
							client.ReceiveTimeout = readTimeout;
						// write timeout only in polling mode
						if (Properties.Settings.Default.POLLINGENABLED && Properties.Settings.Default.WRITETIMEOUT > 0)
							client.SendTimeout = Properties.Settings.Default.WRITETIMEOUT;

						await RunScriptLoopAsync()
							.ConfigureAwait(false);
					}
				}
			}
		}
		catch (Exception ex)
		{
			// Cancellation is checked first, so any exception caused by Stop is reported only as
			// "Stopped".
			if (cts.IsCancellationRequested)
			{
				eventLogUpdater.Update("Stopped", true);
			}
			else if (Properties.Settings.Default.USECOM)
			{
				// the USB cable got disconnected while the port was open.
				// confirmed with USB->serial converter, but not if connected via native serial port
				if (ex is FileNotFoundException { FileName: not null } ex2 &&
					ex2.FileName.StartsWith("COM", StringComparison.OrdinalIgnoreCase))
				{
					eventLogUpdater
						.Warning("COM port " + ex2.FileName + " is no longer available! Was the device disconnected?");
				}
				// the USB cable was reconnected and serial port is present, but windows still thinks it is
				// used by another application. the app needs to be restarted to get around this.
				// this happens only with USB->serial devices, not with native serial port.
				else if (ex is UnauthorizedAccessException ex3 &&
						 ex3.Message.Contains("COM", StringComparison.OrdinalIgnoreCase))
				{
					eventLogUpdater.Warning("COM port is in use by another application!");
				}
				// the port was open, but the connection is dead (e.g. the cable was unplugged)
				// and the pending I/O operation was aborted.
				else if (ex is OperationCanceledException)
				{
					eventLogUpdater.Warning("COM port " + Properties.Settings.Default.COMPORT +
											" was unexpectedly closed! Was the device disconnected?");
				}
				else if (ex is FileNotFoundException || ex is UnauthorizedAccessException)
				{
					// The COM-specific cases above are tested first, so only the remaining
					// FileNotFound and UnauthorizedAccess errors are reported as a file-write
					// problem.
					eventLogUpdater.Warning("Cannot write to '" + Properties.Settings.Default.FILE + "'!\r\n" +
											"This may be caused by Windows 'Controlled Folder Access'.\r\n" +
											"Allow this app in Windows Security or choose a file in a non-protected folder.");
				}
				else
				{
					// A null inner exception contributes an empty string to the concatenation.
					eventLogUpdater.Warning(ex.Message + " " + ex.InnerException?.Message);
				}
			}
			else // TCP Client
			{
				// On TCP, cancellation without Stop means the connection was lost.
				if (ex is OperationCanceledException)
					eventLogUpdater.Warning($"Connection to {Properties.Settings.Default.IPADDRESS}:" +
											$"{Properties.Settings.Default.IPPORT} was unexpectedly closed!");
				else if (ex is FileNotFoundException || ex is UnauthorizedAccessException)
				{
					eventLogUpdater.Warning("Cannot write to '" + Properties.Settings.Default.FILE + "'!\r\n" +
											"This may be caused by Windows 'Controlled Folder Access'.\r\n" +
											"Allow this app in Windows Security or choose a file in a non-protected folder.");
				}
				else eventLogUpdater.Warning(ex.Message + " " + ex.InnerException?.Message);
			}

			// Extra details attached to the exception are logged as key/value lines, except after
			// a user stop.
			if (!cts.IsCancellationRequested && ex.Data.Count > 0)
			{
				foreach (DictionaryEntry dictionaryEntry in ex.Data)
					eventLogUpdater.Update($"{dictionaryEntry.Key}: {dictionaryEntry.Value}", true);
			}
		}
		finally
		{
			// Reverses the recorded steps in stack order before clearing running.
			UndoOperations();
			running = false;

			// The field keeps referring to the disposed source until the next run replaces it.
			cts?.Dispose();
		}
	}

	#endregion Start/Stop

	#region UI events

	/// <summary>
	/// Nulling the field makes repeated calls harmless and lets the null check skip when no hotkey
	/// was registered.
	/// </summary>
	private void DisposeSimpleHotkey()
	{
		if (hotKeyRegister != null)
		{
			hotKeyRegister.Dispose();
			hotKeyRegister = null;
		}
	}

	#endregion UI events

	private void Reset()
	{
		StartButton.Text = "Start";
	}
}
