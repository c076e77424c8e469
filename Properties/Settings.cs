using System.Configuration;

namespace _232key_Pro.Properties;

[System.ComponentModel.TypeDescriptionProvider(typeof(ChangedEventsProvider))]
internal sealed partial class Settings
{
    /// <summary>
    /// Mono's settings provider writes a value still at its default as empty, which reads back as
    /// an empty string (and makes KeysConverter throw on HOTKEY), so every value is loaded and
    /// marked as set before saving.
    /// </summary>
    public Settings() => SettingsSaving += (s, e) =>
    {
        foreach (SettingsProperty property in Properties) _ = this[property.Name];
        foreach (SettingsPropertyValue value in PropertyValues) value.PropertyValue = value.PropertyValue;
    };
}
