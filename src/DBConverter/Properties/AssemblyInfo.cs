using System.Reflection;
using DBConverter.Properties;
using SNS_CommonNames_i18n;

[assembly: AssemblyTitle(AssembliesTitles.DBConverter_ENG)]
[assembly: AssemblyProduct(CommonNames_i18n.SNS_PRODUCT_NAME_ENG)]
[assembly: AssemblyCompany(CommonNames_i18n.SNS_COMPANY_NAME_ENG)]
[assembly: AssemblyCopyright(CommonNames_i18n.SNS_LEGAL_COPYRIGHT_ENG)]
[assembly: AssemblyTrademark(CommonNames_i18n.SNS_LEGAL_TRADEMARKS_ENG)]

// SNS_AssemblyVersion: MAJOR.MINOR.BUILD_MAJOR.BUILD_MINOR; an attribute takes only a constant
// string, which C# cannot build from the integer constants.
[assembly: AssemblyVersion("8.5.4998.0")]
