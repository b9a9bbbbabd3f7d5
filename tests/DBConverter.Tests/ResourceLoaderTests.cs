/*
 * Checks that ResourceLoader looks up localized text in two tables, Managed and Native, and that
 * the Russian and Spanish tables cover every English key.
 */
using System.Collections;
using System.Globalization;
using System.Resources;
using ResourceClassLibrary;
using Xunit;

namespace DBConverter.Tests
{
    public class ResourceLoaderTests
    {
        [Theory]
        [InlineData("en-US", "Vendor:", "Vendor ID")]
        [InlineData("ru-RU", "Производитель:", "Код производителя")]
        [InlineData("es-ES", "Fabricante:", "Id. de fabricante")]
        [InlineData("de-DE", "Vendor:", "Vendor ID")]
        public void GivesTheLanguagesTextFromBothTables(string name, string vendorLabel, string vendorId)
        {
            // GetLocale maps a culture name to a Localization value; "de-DE", which has no table
            // of its own, gives the English texts.
            var locale = ResourceLoader.GetLocale(name);

            Assert.Equal(vendorLabel, ResourceLoader.GetResource("CH_LogsDetailDeviceVendor", locale));
            // The third argument selects the Native table; the label above comes from the table
            // used when that argument is left out.
            Assert.Equal(vendorId, ResourceLoader.GetResource("IDS_VID", locale, ResourceLoader.ResourceType.Native));
        }

        [Theory]
        [InlineData(ResourceLoader.ResourceType.Managed, "SL_SNDACS_group1_usb")]
        [InlineData(ResourceLoader.ResourceType.Native, "IDS_SYSTEM")]
        public void EveryLanguageHasATextForEveryKeyOfItsTable(ResourceLoader.ResourceType type, string sampleKey)
        {
            // The English table is opened directly by its manifest name,
            // "ResourceClassLibrary.Resources." plus the table type plus "_ENG", and its keys
            // drive the loop below. The sample key makes sure an empty set cannot pass the test.
            var english = new ResourceManager("ResourceClassLibrary.Resources." + type + "_ENG", typeof(ResourceLoader).Assembly)
                .GetResourceSet(CultureInfo.InvariantCulture, true, false);
            Assert.NotNull(english.GetString(sampleKey));

            // A key with no Russian or Spanish text fails, with the key as the message. A Russian
            // text equal to the English one also fails.
            foreach (DictionaryEntry entry in english)
            {
                var russian = ResourceLoader.GetResource((string)entry.Key, ResourceLoader.Localization.RUS, type);
                var spanish = ResourceLoader.GetResource((string)entry.Key, ResourceLoader.Localization.ESP, type);
                Assert.False(string.IsNullOrEmpty(russian), (string)entry.Key);
                Assert.False(string.IsNullOrEmpty(spanish), (string)entry.Key);
                Assert.NotEqual(entry.Value, russian);
            }
        }
    }
}
