/*
 * Turns Oracle NLS language and territory names into java.util.Locale objects by a
 * case-insensitive lookup in two fixed tables. A single shared instance is handed out by
 * getInstance. Both getJavaLocale overloads go through find, and any name missing from its table
 * makes the result null instead of a partial locale.
 */
namespace oracle.gss.util
{
	/// <summary>
	/// Maps Oracle NLS language and territory names (AMERICAN, GERMAN / AMERICA, GERMANY, ...) to
	/// Java locales; a name it does not know gives null.
	/// </summary>
	public class NLSLocale : java.lang.Object
	{
		/// <summary>
		/// Created on the first getInstance call and reused afterwards.
		/// </summary>
		private static NLSLocale instance;

		/// <summary>
		/// Maps each NLS language name to a two-letter ISO 639 code. Several names share a code
		/// (AMERICAN and ENGLISH both give "en"), so the map cannot be reversed.
		/// </summary>
		private static readonly string[][] LANGUAGES = new string[][]
		{
			new string[] { "AMERICAN", "en" }, new string[] { "ENGLISH", "en" }, new string[] { "GERMAN", "de" },
			new string[] { "FRENCH", "fr" }, new string[] { "CANADIAN FRENCH", "fr" }, new string[] { "SPANISH", "es" },
			new string[] { "ITALIAN", "it" }, new string[] { "DUTCH", "nl" }, new string[] { "PORTUGUESE", "pt" },
			new string[] { "BRAZILIAN PORTUGUESE", "pt" }, new string[] { "SWEDISH", "sv" }, new string[] { "DANISH", "da" },
			new string[] { "NORWEGIAN", "no" }, new string[] { "FINNISH", "fi" }, new string[] { "JAPANESE", "ja" },
			new string[] { "KOREAN", "ko" }, new string[] { "SIMPLIFIED CHINESE", "zh" }, new string[] { "TRADITIONAL CHINESE", "zh" },
			new string[] { "RUSSIAN", "ru" }, new string[] { "ARABIC", "ar" }, new string[] { "TURKISH", "tr" },
			new string[] { "GREEK", "el" }, new string[] { "POLISH", "pl" }, new string[] { "HEBREW", "he" }
		};

		/// <summary>
		/// Maps each NLS territory name to a two-letter ISO 3166 country code.
		/// </summary>
		private static readonly string[][] TERRITORIES = new string[][]
		{
			new string[] { "AMERICA", "US" }, new string[] { "UNITED KINGDOM", "GB" }, new string[] { "GERMANY", "DE" },
			new string[] { "FRANCE", "FR" }, new string[] { "CANADA", "CA" }, new string[] { "SPAIN", "ES" },
			new string[] { "ITALY", "IT" }, new string[] { "THE NETHERLANDS", "NL" }, new string[] { "PORTUGAL", "PT" },
			new string[] { "BRAZIL", "BR" }, new string[] { "SWEDEN", "SE" }, new string[] { "DENMARK", "DK" },
			new string[] { "NORWAY", "NO" }, new string[] { "FINLAND", "FI" }, new string[] { "JAPAN", "JP" },
			new string[] { "KOREA", "KR" }, new string[] { "CHINA", "CN" }, new string[] { "TAIWAN", "TW" },
			new string[] { "RUSSIA", "RU" }, new string[] { "SAUDI ARABIA", "SA" }, new string[] { "TURKEY", "TR" },
			new string[] { "GREECE", "GR" }, new string[] { "POLAND", "PL" }, new string[] { "ISRAEL", "IL" }
		};

		private NLSLocale()
		{
		}

		public static NLSLocale getInstance()
		{
			if (instance == null)
				instance = new NLSLocale();
			return instance;
		}

		/// <summary>
		/// A linear scan that returns the code of the first entry whose name matches ignoring case.
		/// A null or unknown name matches nothing and gives null.
		/// </summary>
		private static string find(string[][] table, string name)
		{
			foreach (string[] entry in table)
			{
				if (string.Equals(entry[0], name, System.StringComparison.OrdinalIgnoreCase))
					return entry[1];
			}
			return null;
		}

		public virtual java.util.Locale getJavaLocale(string language)
		{
			string code = find(LANGUAGES, language);
			// The locale carries the language only, with an empty country.
			return code == null ? null : new java.util.Locale(code, "");
		}

		public virtual java.util.Locale getJavaLocale(string language, string territory)
		{
			string code = find(LANGUAGES, language);
			string country = find(TERRITORIES, territory);
			// Both names must be known: ("german", "germany") gives de_DE, while ("german",
			// "austria") gives null because AUSTRIA is not in the table.
			return code == null || country == null ? null : new java.util.Locale(code, country);
		}
	}
}
