using System.ComponentModel;

namespace _232key_Pro;

/// <summary>
/// Enabled only when the device named by Device has a default command, so that a device without
/// polling cannot set an empty command.
/// </summary>
public class SetDefaultCommandButton : Button
{
    private string device = string.Empty;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string Device
    {
        get => device;
        set
        {
            device = value;
            Enabled = DraroNex.Device.ByName(value).Command.Length > 0;
        }
    }
}
