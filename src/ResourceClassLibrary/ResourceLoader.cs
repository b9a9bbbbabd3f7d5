using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;

namespace ResourceClassLibrary
{
    /// <summary>
    /// Localized strings for the device converter, read from the string tables embedded in this
    /// assembly: one table per resource type and language, named by the language suffix.
    /// </summary>
    public static class ResourceLoader
    {
        /// <summary>
        /// The languages that ship, named after the project's language suffixes.
        /// </summary>
        public enum Localization
        {
            ENG, // en-US
            RUS, // ru-RU
            ESP  // es-ES
        };

        /// <summary>
        /// Native holds the IDS_* strings; Managed holds every other key.
        /// </summary>
        public enum ResourceType
        {
            Managed,
            Native
        };

        /// <summary>
        /// One manager per table, e.g. "Native_RUS", made once so that each table is read once.
        /// </summary>
        private static readonly Dictionary<string, ResourceManager> Tables =
            (from type in new[] { ResourceType.Managed, ResourceType.Native }
             from locale in new[] { Localization.ENG, Localization.RUS, Localization.ESP }
             select type + "_" + locale)
            .ToDictionary(name => name, name => new ResourceManager("ResourceClassLibrary.Resources." + name, typeof(ResourceLoader).Assembly));

        /// <summary>
        /// Maps a culture name to a language; any name other than ru-RU or es-ES gives English.
        /// </summary>
        public static Localization GetLocale(string localization)
        {
            switch (localization)
            {
                case "ru-RU":
                    return Localization.RUS;
                case "es-ES":
                    return Localization.ESP;
                default:
                    return Localization.ENG;
            }
        }

        public static string GetResource(string key, Localization locale, ResourceType type = ResourceType.Managed)
        {
            // The invariant culture keeps the lookup inside this assembly, which has no satellite
            // assemblies.
            return Tables[type + "_" + locale].GetString(key, CultureInfo.InvariantCulture);
        }
    }
}
