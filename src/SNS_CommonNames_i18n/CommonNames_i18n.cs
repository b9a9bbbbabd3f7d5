namespace SNS_CommonNames_i18n
{
	/// <summary>
	/// Being const, each value is compiled into calling assemblies, so a change reaches them only
	/// when they are rebuilt.
	/// </summary>
	static class CommonNames_i18n
	{
		public const string SNS_LEGAL_COPYRIGHT_YEARS_ENG = "1995-2021";
		public const string SNS_PRODUCT_NAME_ENG = "Secret Net Studio";
		public const string SNS_COMPANY_NAME_SHORT_ENG = "Fabrikam Systems";
		public const string SNS_COMPANY_NAME_ENG = "Fabrikam Systems Ltd.";
		public const string SNS_LEGAL_COPYRIGHT_ENG = "© 1995-2021 Fabrikam Systems Ltd.";
		public const string SNS_LEGAL_TRADEMARKS_ENG = "Secret Net, Fabrikam Systems are registered trademarks of Fabrikam Systems Ltd.";
		public const string SNS_PRODUCT_NAME_SHORT_ENG = "SNS";

		public const string SNS_LEGAL_COPYRIGHT_YEARS_RUS = "1995-2021";
		public const string SNS_PRODUCT_NAME_RUS = "Secret Net Studio";
		public const string SNS_COMPANY_NAME_SHORT_RUS = "Fabrikam Systems";
		/// <summary>
		/// The Russian company name wraps the name in escaped double quotes, so the string itself
		/// contains quote characters.
		/// </summary>
		public const string SNS_COMPANY_NAME_RUS = "ООО \"Fabrikam Systems\"";
		public const string SNS_LEGAL_COPYRIGHT_RUS = "© 1995-2021 ООО \"Fabrikam Systems\"";
		public const string SNS_LEGAL_TRADEMARKS_RUS = "Secret Net и Fabrikam Systems являются зарегистрированными торговыми знаками ООО \"Fabrikam Systems\".";
		public const string SNS_PRODUCT_NAME_SHORT_RUS = "SNS";

		public const string SNS_LEGAL_COPYRIGHT_YEARS_ESP = "1995-2021";
		public const string SNS_PRODUCT_NAME_ESP = "Secret Net Studio";
		public const string SNS_COMPANY_NAME_SHORT_ESP = "Fabrikam Systems";
		public const string SNS_COMPANY_NAME_ESP = "Fabrikam Systems Ltd.";
		public const string SNS_LEGAL_COPYRIGHT_ESP = "© 1995-2021 Fabrikam Systems Ltd.";
		public const string SNS_LEGAL_TRADEMARKS_ESP = "Secret Net, Fabrikam Systems son marcas registradas de Fabrikam Systems Ltd.";
		public const string SNS_PRODUCT_NAME_SHORT_ESP = "SNS";

		public const string SNS_PRODUCT_NAME_LIC = "";

		/// <summary>
		/// Backslashes are escaped, so at run time the key path has single backslashes; it names no
		/// hive.
		/// </summary>
		public const string SNS_PRODUCT_MAIN_REGISTRY_KEY = "SOFTWARE\\Fabrikam Systems\\Secret Net Studio";
		public const string SNS_REGISTRY_PRODUCT_LOCALE = "ProductLocale";
	}
}
