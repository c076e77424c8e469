/*
 * Starts the WinForms app and prepares its user settings first. UI-thread exceptions are sent to
 * the form's event log, and a malformed settings file ends the process. When the upgrade flag is
 * set, it tries the built-in Upgrade, then imports an older settings file if values are still
 * default. It records the outcome in a message, clears the flag, saves, and passes the path and
 * message to Form1.
 */
using System.Configuration;
using System.Runtime.InteropServices;
using RaldeZo;

namespace _232key_Pro;

[Guid("5d9dd103-3336-32cd-78c8-226a5db632c0")]
static class Program
{
	/// <summary>
	/// Held statically so the exception handler can reach the event log; before the form exists,
	/// the null-conditional call drops the error.
	/// </summary>
	private static Form1? form = null;

	/// <summary>
	/// The main entry point for the application.
	/// </summary>
	[STAThread]
	static void Main()
	{
		Application.SetHighDpiMode(HighDpiMode.PerMonitorV2);
		ApplicationConfiguration.Initialize();
		Application.ThreadException += Application_ThreadException;
		// CatchException sends UI-thread exceptions to the ThreadException handler instead of the
		// default error dialog.
		Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
		
		// The path is captured before any migration and handed to the form.
		string settingsPath =
			ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
		string? carryOverMessage = string.Empty;

		// migrate settings from previous version (see ApplicationSettingsBase.Upgrade)
		bool upgradeRequired = false;
		try
		{
			// this might throw (if settings are defective)
			upgradeRequired = Properties.Settings.Default.UPGRADEREQUIRED;
		}
		catch (ConfigurationException ex)
		{
			// Handle malformed user.config file by notifying users and
			// exiting
			MessageBox.Show(
				"Fatal error while loading settings:" + "\n" +
				ex.Message + "\n" + ex.InnerException?.Message + "\n\n" +
				"Program will now exit.", Application.ProductName,
				MessageBoxButtons.OK, MessageBoxIcon.Error);

			// The process exits with code -1 without showing the form.
			Environment.Exit(-1);
		}
		
		if (upgradeRequired)
		{
			UserConfigImporter.AppInfo appInfo =
					UserConfigImporter.GetAppInfo(typeof(Properties.Settings));
			// UPGRADEREQUIRED is still true here, so it is ignored when deciding whether the
			// settings are still default.
			HashSet<string> keepDefaults = new(StringComparer.Ordinal)
			{
				"UPGRADEREQUIRED"
			};
			// These names are not copied from an imported file, so the flag and the expiry state
			// are not carried over.
			HashSet<string> skip = new(StringComparer.Ordinal)
			{
				"UPGRADEREQUIRED",
				"EXPIRED"
			};

			// 1) Official .NET migration approach
			try
			{
				// Reload is called after Upgrade so the in-memory settings reflect the upgraded
				// values.
				Properties.Settings.Default.Upgrade();
				Properties.Settings.Default.Reload();
			}
			catch (ConfigurationException ex)
			{
				// Failed - just use default settings
				carryOverMessage += "Migrating settings from previous version failed: " + ex.Message + "\n";
			}

			// 2) Check if settings still need importing (settings are still default)
			if (!UserConfigImporter.HasNonDefaultSettings(Properties.Settings.Default, keepDefaults))
			{
				string localAppData = Environment.GetFolderPath(
					Environment.SpecialFolder.LocalApplicationData);
				string currentSettings =
					ConfigurationManager
						.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal)
						.FilePath;
				// The current settings file is passed so the search can distinguish it from older
				// candidates; the search also covers an extra folder under LocalApplicationData.
				UserConfigImporter.SearchResult result = UserConfigImporter.FindImportableSettingsFile(
					appInfo.CompanyName, "232key", appInfo.SettingsSection, currentSettings,
					[
						Path.Combine(localAppData, "Apps", "2.0", "Data")
					]);

				// 3) Import settings from file
				if (result.Found)
				{
					try
					{
						UserConfigImporter.ImportSettings(Properties.Settings.Default, result.FilePath,
							appInfo.SettingsSection, skip);

						carryOverMessage += $"Imported settings from previous installation " +
											$"(v{result.Version}).\n";
					}
					catch (Exception ex)
					{
						carryOverMessage += "Importing settings failed: " + ex.Message + "\n";
					}
				}
			}

			// 4) Reset update flag, hence done
			Properties.Settings.Default.UPGRADEREQUIRED = false;
			// Saving persists both the cleared flag and any imported values, so migration runs
			// only once.
			Properties.Settings.Default.Save();
		}
		
		form = new(settingsPath, carryOverMessage);
		Application.Run(form);
	}

	private static void Application_ThreadException(object? sender, ThreadExceptionEventArgs e)
	{
		// Both messages go to the event log instead of ending the program.
		form?.eventLogUpdater.Warning("Error: " + e.Exception.Message + " " + e.Exception.InnerException?.Message);
	}
	
	public static DateTime ReleaseDate
	{
		get => (new(2026, 3, 31));
	}
	public static DateTime Expires
	{
		get => (new(2026, 6, 30));
	}

	public static long[] GetLong(List<long> numList)
	{
		// The first eight bytes of the Guid attribute's value are read as a long and added to the
		// caller's list, which is changed, before a copy is returned.
		numList.Add(BitConverter.ToInt64(typeof(Program).GUID.ToByteArray(), 0));
		return numList.ToArray();	
	}	
}
