/*
 * Finds a user.config file left by another build of the entry application and copies its setting
 * values into a live ApplicationSettingsBase. GetAppInfo derives the company folder name, exe-name
 * prefix and section name from the entry assembly and the settings type.
 * FindImportableSettingsFile uses those to scan LocalApplicationData and any extra directories,
 * keeping the candidate with the highest folder-name version. ImportSettings then reads that file,
 * converts each matching setting through the string or XML helpers and saves.
 * HasNonDefaultSettings separately reports whether any user-scoped value has moved off its
 * default.
 */
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace RaldeZo
{
    public static class UserConfigImporter
    {
        public record SearchResult(string FilePath, Version Version)
        {
            public bool Found => !string.IsNullOrEmpty(FilePath);
        }

        public record AppInfo(string CompanyName, string ExeNamePrefix, string SettingsSection);

        public static AppInfo GetAppInfo(Type settingsType)
        {
            if (settingsType is null)
                throw new ArgumentNullException(nameof(settingsType));

            // GetEntryAssembly can return null, for example under an unmanaged host, so this
            // throws instead of continuing with no company or exe name.
            Assembly asm = Assembly.GetEntryAssembly() ?? throw new InvalidOperationException("Entry assembly not available.");
            
            string company = asm.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company ?? throw new InvalidOperationException("AssemblyCompanyAttribute not found on entry assembly.");
            // Spaces become underscores before the prefix is compared with folder names, e.g. "My
            // App.exe" gives "My_App".
            string exeNamePrefix = Path.GetFileNameWithoutExtension(asm.Location).Replace(' ', '_');

            // FullName includes the namespace, and that full name is the element name that both
            // the search and the import compare against.
            string section = settingsType.FullName;
            return new AppInfo(company, exeNamePrefix, section);
        }

        /// <summary>
        /// Finds the most recently-versioned user.config file for the specified app publisher and exe name.
        /// </summary>
        public static SearchResult FindImportableSettingsFile
        (
            string companyName,
            string exeNamePrefix,
            string settingsSection,
            string? currentSettingsPath = null,
            string[]? additionalSearchDirectories = null
        )
        {
            string foundConfigFilePath = string.Empty;
            Version foundVersion = new(0, 0, 0, 0);
            DateTime fileModifyDate = DateTime.MinValue;

            try
            {
                string localApplicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // The full path lets the file currently in use be skipped even when it was passed
                // in relative form.
                string currentFilePath = currentSettingsPath is not null ? Path.GetFullPath(currentSettingsPath) : string.Empty;

                // Enumerate candidate directories
                List<string> searchDirs = new();
                // Only immediate subfolders of the company folder whose names start with the
                // prefix, case-insensitively, are searched, so a prefix "App" also takes
                // "Apply_x".
                string localConfigDir = Path.Combine(localApplicationDataPath, companyName);
                if (Directory.Exists(localConfigDir))
                    searchDirs.AddRange(Directory.GetDirectories(localConfigDir).Where(d => Path.GetFileName(d).StartsWith(exeNamePrefix, StringComparison.OrdinalIgnoreCase)));

                // Add any additional search directories
                if (additionalSearchDirectories != null)
                    searchDirs.AddRange(additionalSearchDirectories.Where(Directory.Exists));

                // Gather candidate user.config files
                List<string> candidateFiles = new();
                foreach (string dir in searchDirs)
                {
                    // The search is recursive, and a denied folder anywhere below drops every file
                    // from that whole directory, not just from the denied branch.
                    try { candidateFiles.AddRange(Directory.GetFiles(dir, "user.config", SearchOption.AllDirectories)); }
                    catch (UnauthorizedAccessException) {}
                }

                // Evaluate each candidate
                foreach (string configFilePath in candidateFiles)
                {
                    try
                    {
                        // The file the application is already using is never offered as an import
                        // source.
                        if (!string.IsNullOrEmpty(currentFilePath) && string.Equals(Path.GetFullPath(configFilePath), currentFilePath, StringComparison.OrdinalIgnoreCase))
                            continue;

                        // DTDs are prohibited and no resolver is set, so a candidate cannot pull
                        // in external entities or DTD content while being parsed.
                        XmlReaderSettings settings = new()
                        {
                            DtdProcessing = DtdProcessing.Prohibit,
                            XmlResolver = null,
                        };
                        using XmlReader reader = XmlReader.Create(configFilePath, settings);
                        // Only direct children of a userSettings element count, matched by local
                        // name against settingsSection, so files for other settings classes are
                        // passed over.
                        XDocument doc = XDocument.Load(reader);

                        // Only accept files that contain the target settings section
                        if (!doc.Descendants("userSettings").Elements().Any(e => e.Name.LocalName == settingsSection))
                            continue;

                        // Version is taken from the parent directory name (e.g. …\2.0.0.0\user.config)
                        if (Version.TryParse(Path.GetFileName(Path.GetDirectoryName(configFilePath)), out Version candidateVersion))
                        {
                            // Only files whose parent folder name parses as a Version get this
                            // far; a file in a folder such as "backup" is ignored even if it holds
                            // the section.
                            DateTime candidateDate = File.GetLastWriteTime(configFilePath);
                            if (candidateVersion > foundVersion || candidateVersion == foundVersion && candidateDate > fileModifyDate)
                            {
                                foundVersion = candidateVersion;
                                foundConfigFilePath = configFilePath;
                                fileModifyDate = candidateDate;
                            }
                        }
                    }
                    catch (XmlException) { /* Ignore malformed XML files */ }
                    catch (IOException) { /* Ignore files that cannot be read */ }
                    catch (UnauthorizedAccessException) { /* Ignore files that access is denied to */ }
                }
            }
            catch (Exception)
            {
                // Swallow any unexpected exception – caller will treat as “not found”.
            }
            // Any failure above still returns whatever best candidate was kept up to that point.
            return new(foundConfigFilePath, foundVersion);
        }

        //NOTE: Each application may have its own list of keys to ignore
        /// <summary>
        /// ApplicationSetingsBase should be the most recent Version of it, because we can't get the CurrentVesion because we didn't finish making it yet.
        /// </summary>
        public static int ImportSettings
        (
            System.Configuration.ApplicationSettingsBase settings,
            string userConfigFile,
            string settingsSection,
            ISet<string>? skipSettings = null
        )
        {
            if (settings is null)
                throw new ArgumentNullException(nameof(settings));

            int importedCount = 0;

            // Nothing to import if path is null / empty
            if (string.IsNullOrEmpty(userConfigFile))
                return 0;

            // A null skip set is treated as empty, so the Contains check below needs no null test.
            if (skipSettings == null)
                skipSettings = new HashSet<string>();

            // Secure XML parsing settings
            XmlReaderSettings readerSettings = new()
            {
                DtdProcessing = DtdProcessing.Prohibit,
                XmlResolver = null,
            };

            using XmlReader reader = XmlReader.Create(userConfigFile, readerSettings);
            // Unlike the search, XML and IO errors here are not caught and reach the caller.
            XDocument doc = XDocument.Load(reader);

            // The first element anywhere in the document with the section's local name is used,
            // not only one under userSettings.
            XElement? sectionEl = doc.Descendants().FirstOrDefault(e => e.Name.LocalName == settingsSection);
            if (sectionEl == null)
                return 0;

            // Only direct setting children are read, and each one is handled independently.
            foreach (XElement settingEl in sectionEl.Elements("setting"))
            {
                string? key = settingEl.Attribute("name")?.Value;
                // Settings with no name or with a name in the skip set are left at their current
                // values, using the set's own comparer.
                if (string.IsNullOrEmpty(key) || skipSettings.Contains(key))
                    continue;

                // Make sure there is a matching setting in the newly built assembly
                // Prevents adding settings to the new user.config that were removed in the update.
                if (!PropertyExists(settings, key))
                    continue;

                string? serializeAs = settingEl.Attribute("serializeAs")?.Value;
                string? rawValue = settingEl.Element("value")?.Value;

                try
                {
                    Type propType = settings.Properties[key].PropertyType;

                    // Only the exact, case-sensitive value "Xml" takes the XML path; a missing
                    // attribute or "String" uses string parsing.
                    object? convertedValue = serializeAs == "Xml"
                        ? ConvertXmlSerialized(settingEl, propType)
                        : ConvertStringSerialized(rawValue, propType);

                    // A null result means an unsupported type or a blank value for a non-string
                    // type, and such a setting is not counted.
                    if (convertedValue == null)
                        continue; // unsupported type – skip

                    // Parse or conversion errors raised above skip just this setting, so
                    // importedCount counts only successful assignments.
                    settings[key] = convertedValue;
                    importedCount++;
                }
                catch (Exception)
                {
                    // Ignore malformed individual settings
                }
            }

            // Save runs even when nothing was imported.
            settings.Save();

            return importedCount;
        }

        #region Helpers

        /// <summary>
        /// Handles only string[] and byte[]; a missing wrapper element yields an empty array, and
        /// every other type returns null so the caller skips it.
        /// </summary>
        private static object? ConvertXmlSerialized(XElement settingElement, Type targetType)
        {
            // Handle string[] (ArrayOfString)
            if (targetType == typeof(string[]))
            {
                XElement? arrayEl = settingElement.Element("value")?.Element("ArrayOfString");
                if (arrayEl == null)
                    return Array.Empty<string>();
                // For example, a value holding strings "a" and "b" under ArrayOfString becomes the
                // array { "a", "b" }.
                return arrayEl.Elements("string").Select(e => e.Value).ToArray();
            }

            // Handle byte[] (base64Binary)
            if (targetType == typeof(byte[]))
            {
                XElement? base64El = settingElement.Element("value")?.Element("base64Binary");
                if (base64El == null || string.IsNullOrEmpty(base64El.Value))
                    return Array.Empty<byte>();
                return Convert.FromBase64String(base64El.Value);
            }
            return null; // unsupported XML-serialised type
        }

        private static object? ConvertStringSerialized(string? value, Type targetType)
        {
            // For a string target an empty value stays "" and a missing value stays null, which
            // the caller then skips; for other types both cases return null.
            if (string.IsNullOrEmpty(value))
                return targetType == typeof(string) ? value : null; // Treat blank as null for string, otherwise skip

            if (targetType == typeof(string))
                return value;

            if (targetType == typeof(int))
                return int.Parse(value);

            if (targetType == typeof(bool))
                return bool.Parse(value);

            if (targetType == typeof(decimal))
                return decimal.Parse(value, CultureInfo.InvariantCulture);

            if (targetType == typeof(DateTime))
                return DateTime.Parse(value, CultureInfo.InvariantCulture);

            if (targetType == typeof(byte[]))
                return Convert.FromBase64String(value); // Treat raw value as base64

            if (targetType == typeof(Keys))
            {
                KeysConverter conv = new();
                // KeysConverter turns the stored key text back into a Keys value.
                return conv.ConvertFromString(value);
            }

            return null;
        }

        private static bool PropertyExists(System.Configuration.ApplicationSettingsBase settings, string key)
        {
            // The scan is linear and uses exact, case-sensitive name equality.
            return settings.Properties.Cast<System.Configuration.SettingsProperty>().Any(p => p.Name == key);
        }

        #endregion Helpers

        /// <summary>
        /// Returns true if the current user settings contain any non-default values for user-scoped settings.
        /// Used to determine upgrade 'firstRun' state.
        /// </summary>
        public static bool HasNonDefaultSettings(System.Configuration.ApplicationSettingsBase settings, ISet<string>? ignoreSettings = null)
        {
            if (settings is null)
                throw new ArgumentNullException(nameof(settings));

            if (ignoreSettings == null)
                ignoreSettings = new HashSet<string>();

            #pragma warning disable CA1806 // Result of function doesn't need to be used. It is just a required get-first step.
            _ = settings.PropertyValues; // initialise property values (needed to detect NullReference on uninitialized PropertyValues)
            #pragma warning restore CA1806

            foreach (System.Configuration.SettingsPropertyValue svalue in settings.PropertyValues)
            {
                // Only user-scoped settings outside the ignore set are checked, and the first
                // non-default value returns true.
                if (!ignoreSettings.Contains(svalue.Name) && svalue.Property.Attributes[typeof(System.Configuration.UserScopedSettingAttribute)] != null)
                {
                    if (!svalue.UsingDefaultValue)
                        return true;
                }
            }
            // False is also returned when there are no property values at all.
            return false;
        }
    }
}
