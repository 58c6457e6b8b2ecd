/*
 * Shared base for the charset converter builders, holding static strings for class naming and
 * archive paths plus helpers that render a charset id as four lowercase hex digits.
 */
using java.lang;

namespace oracle.gss.util.CharConvBuilder
{
	public class CharConvBuilder : global::java.lang.Object
	{
		public static string HEXPREFIX;

		public static string CHARCONVSUPERCLASS;

		/// <summary>
		/// Archive folder prefix used for entries the builders write when inserting into an
		/// existing archive.
		/// </summary>
		public static string CONVERTERDIR;

		static CharConvBuilder()
		{
			HEXPREFIX = "0000";
			CHARCONVSUPERCLASS = "CharacterConverter";
			CONVERTERDIR = "/oracle/sql/converter_xcharset/";
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CharConvBuilder()
		{
		}

		/// <summary>
		/// Pads the hex id on the left with zeros taken from HEXPREFIX and prefixes
		/// CHARCONVSUPERCLASS; for example, 871 gives 367, one zero and CharacterConverter0367. An
		/// id over 0xFFFF or below 0 makes the substring end negative, and the call throws.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string formatCharConvClassName(int i)
		{
			string hexDigits = global::java.lang.Integer.toHexString(i);
			string value = global::java.lang.String.instancehelper_substring(HEXPREFIX, 0, global::java.lang.String.instancehelper_length(HEXPREFIX) - global::java.lang.String.instancehelper_length(hexDigits));
			string hexId = new global::java.lang.StringBuffer().append(value).append(hexDigits).toString();
			return new global::java.lang.StringBuffer().append(CHARCONVSUPERCLASS).append(hexId).toString();
		}

		/// <summary>
		/// Same padding without the class-name prefix, so for example 31 gives 001f.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string formatCharsetId(int charSetId)
		{
			string hexDigits = global::java.lang.Integer.toHexString(charSetId);
			string value = global::java.lang.String.instancehelper_substring(HEXPREFIX, 0, global::java.lang.String.instancehelper_length(HEXPREFIX) - global::java.lang.String.instancehelper_length(hexDigits));
			return new global::java.lang.StringBuffer().append(value).append(hexDigits).toString();
		}
	}
}
