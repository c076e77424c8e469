/*
 * Starts the built program under mono with XDG_DATA_HOME pointed at a new folder, waits until it
 * saves user.config, and checks the stored settings. The first start saves defaults with
 * UPGRADEREQUIRED false. The test then leaves only an older user.config in a versioned subfolder,
 * and checks that a second start carries DEVICE and HOTKEY over from it.
 */
using System.Diagnostics;

namespace _232key_Pro.Tests;

/// <summary>
/// Starts the program as a user does, with its own folder for application data.
/// </summary>
public class StartTests
{
    private static string UserConfig(string data) =>
        Directory.GetFiles(Path.Combine(data, "Vendor"), "user.config", SearchOption.AllDirectories)
            .SingleOrDefault(file => !Version.TryParse(Path.GetFileName(Path.GetDirectoryName(file)), out _)) ?? string.Empty;

    private static string StartUntilSaved(string data)
    {
        // The exe path is quoted so that spaces in the base directory survive.
        ProcessStartInfo start = new("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "232keyPro.exe") + "\"") { UseShellExecute = false };
        start.EnvironmentVariables["XDG_DATA_HOME"] = data;
        using Process program = Process.Start(start)!;
        try
        {
            // Checks every 100 ms, 600 times at most, for a file that contains UPGRADEREQUIRED,
            // which the test takes as a finished save.
            for (int i = 0; i < 600; i++)
            {
                Thread.Sleep(100);
                string file = Directory.Exists(Path.Combine(data, "Vendor")) ? UserConfig(data) : string.Empty;
                if (file.Length > 0 && File.ReadAllText(file).Contains("UPGRADEREQUIRED")) return File.ReadAllText(file);
            }
            throw new TimeoutException("No user.config saved");
        }
        finally
        {
            // The program is killed if it is still running, whether the wait succeeded or timed
            // out.
            if (!program.HasExited) program.Kill();
        }
    }

    [Fact]
    public void First_start_saves_the_migration_and_carries_over_an_older_version()
    {
        string data = Path.Combine(Path.GetTempPath(), "232key-start-" + Guid.NewGuid().ToString("N"));
        string first = StartUntilSaved(data);
        Assert.Matches("name=\"UPGRADEREQUIRED\" serializeAs=\"String\">\\s*<value>False</value>", first);
        Assert.Matches("name=\"PROCESSSCRIPT\" serializeAs=\"String\">\\s*<value>return value;</value>", first);

        string older = Path.Combine(Path.GetDirectoryName(UserConfig(data))!, "1.9.0.0", "user.config");
        Directory.Delete(Path.Combine(data, "Vendor"), true);
        Directory.CreateDirectory(Path.GetDirectoryName(older)!);
        File.WriteAllText(older, """
            <?xml version="1.0" encoding="utf-8"?>
            <configuration>
              <userSettings>
                <_232key_Pro.Properties.Settings>
                  <setting name="DEVICE" serializeAs="String"><value>MT_SICS</value></setting>
                  <setting name="EXPIRED" serializeAs="String"><value>True</value></setting>
                  <setting name="HOTKEY" serializeAs="String"><value>F7</value></setting>
                </_232key_Pro.Properties.Settings>
              </userSettings>
            </configuration>
            """);
        // The second start saves a new current file holding DEVICE and HOTKEY from the older one.
        string carried = StartUntilSaved(data);
        Assert.Matches("name=\"DEVICE\" serializeAs=\"String\">\\s*<value>MT_SICS</value>", carried);
        Assert.Matches("name=\"HOTKEY\" serializeAs=\"String\">\\s*<value>F7</value>", carried);
        Directory.Delete(data, true);
    }
}
