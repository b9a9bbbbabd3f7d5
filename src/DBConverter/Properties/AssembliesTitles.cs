/*
 * Holds the assembly title text in English, Russian and Spanish, one constant per language suffix.
 */
namespace DBConverter.Properties
{
    static class AssembliesTitles
    {
        public const string DBConverter_ENG = "Converter of binary data in the device description";
        public const string DBConverter_RUS = "Конвертер бинарных данных в описании устройства";
        public const string DBConverter_ESP = "El convertidor de datos binarios en la descripción de dispositivo";
    }
}
