namespace DraroNex;

/// <summary>
/// Represents a set of operations.
/// </summary>
public enum Operations
{
    /// <summary>
    /// Remove the tabulator character '\t'.
    /// </summary>
    REMOVETABS,
    /// <summary>
    /// Start button renamed.
    /// </summary>
    STARTBUTTON_RENAMED,
    /// <summary>
    /// Open the COM port.
    /// </summary>
    OPEN_COMPORT,
    /// <summary>
    /// Toggle the button colors: start and stop
    /// </summary>
    TOGGLE_BUTTONS,
    /// <summary>
    /// Open the IPPORT
    /// </summary>
    OPEN_IPPORT,
    /// <summary>
    /// Timer for the status bar started.
    /// </summary>
    STATTIMER_STARTED,
    /// <summary>
    /// Timer for the displaying the data started.
    /// </summary>
    DISPLAYTIMER_STARTED,
    /// <summary>
    /// Timer for sending the commands to the device started.
    /// </summary>
    COMMANDTIMER_STARTED,
    /// <summary>
    /// Timer for the license check started.
    /// </summary>
    LICENSETIMER_STARTED,
    /// <summary>
    /// Timer for the stop trigger started.
    /// </summary>
    STOPTIMER_STARTED,
    /// <summary>
    /// Shortcut for start/stop toggling registered.
    /// </summary>
    HOTKEY_REGISTERED,
    /// <summary>
    /// Shortcut for start serial monitor registered.
    /// </summary>
    SERIALMONITOR_REGISTERED,
    /// <summary>
    /// Minimized to tray.
    /// </summary>
    MINIMIZED_TO_TRAY
}
