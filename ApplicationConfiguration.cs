using System.Runtime.InteropServices;

namespace _232key_Pro;

/// <summary>
/// The start-up configuration that newer .NET generates, written for net48.
/// </summary>
internal static class ApplicationConfiguration
{
    public static void Initialize()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
    }
}

internal enum HighDpiMode
{
    PerMonitorV2
}

/// <summary>
/// Application.SetHighDpiMode for net48, where the process sets its DPI awareness through
/// user32; elsewhere, as under Mono on X11, it does nothing and answers false.
/// </summary>
internal static class HighDpiExtensions
{
    private static readonly IntPtr PerMonitorAwareV2 = new(-4);

    extension(Application)
    {
        public static bool SetHighDpiMode(HighDpiMode mode) =>
            Environment.OSVersion.Platform == PlatformID.Win32NT && SetProcessDpiAwarenessContext(PerMonitorAwareV2);
    }

    [DllImport("user32.dll")]
    private static extern bool SetProcessDpiAwarenessContext(IntPtr value);
}
