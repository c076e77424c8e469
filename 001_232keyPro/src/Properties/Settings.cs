using System.Configuration;

namespace _232key_Pro.Properties;

[System.ComponentModel.TypeDescriptionProvider(typeof(ChangedEventsProvider))]
internal sealed partial class Settings
{
    /// <summary>
    /// Mono's settings provider serializes a value that was never read as null, and a null HOTKEY
    /// makes KeysConverter throw; every value is read before saving so that each has its value.
    /// </summary>
    public Settings() => SettingsSaving += (s, e) =>
    {
        foreach (SettingsProperty property in Properties) _ = this[property.Name];
    };
}
