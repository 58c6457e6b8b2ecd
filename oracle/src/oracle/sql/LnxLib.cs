/*
 * Declares the NUMBER operations an implementation must supply, most taking and returning the byte
 * form so one result can be fed straight into the next call. A few cross into other types: lnxcpn
 * and lnxfcn take text, lnxnfn and lnxnuc give text, lnxren and lnxmin take machine numbers, and
 * lnxsgn, lnxnur and lnxsni return them.
 */
using IKVM.Attributes;

namespace oracle.sql
{
	/// <summary>
	/// The NUMBER arithmetic library: each method takes and returns numbers in their database byte
	/// form. LnxLibThin is the pure-Java implementation.
	/// </summary>
	internal interface LnxLib
	{
		/// <summary>
		/// The IKVM Throws attribute records the checked java.sql.SQLException for Java callers; C#
		/// does not enforce it, and every member here carries it.
		/// </summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxabs(byte[] number);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxacos(byte[] a);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxadd(byte[] left, byte[] right);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxasin(byte[] a);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxatan(byte[] number);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxatan2(byte[] a, byte[] b);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxbex(byte[] a, byte[] b);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxceil(byte[] a);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxcos(byte[] a);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxcpn(string number, bool precisionGiven, int precision, bool scaleGiven, int scale, string language);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxcsh(byte[] a);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxdec(byte[] a);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxdiv(byte[] dividend, byte[] divisor);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxexp(byte[] number);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxfcn(string text, string format, string language);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxflo(byte[] number);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxfpr(byte[] number, int precision);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxinc(byte[] number);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxln(byte[] number);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxlog(byte[] number, byte[] logBase);

		/// <summary>
		/// The only member taking a long.
		/// </summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxmin(long @base);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxmod(byte[] dividend, byte[] divisor);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxmul(byte[] left, byte[] right);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxneg(byte[] number);

		/// <summary>
		/// lnxnfn and lnxnuc return text rather than bytes, each also taking a format string.
		/// </summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		string lnxnfn(byte[] number, string format, string nls);

		[Throws(new string[] { "java.sql.SQLException" })]
		string lnxnuc(byte[] number, int width, string format);

		/// <summary>
		/// Returns a double, the same type as the parameter of lnxren(double).
		/// </summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		double lnxnur(byte[] number);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxpow(byte[] number, int exponent);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxren(double value);

		/// <summary>
		/// An int or long argument resolves to this float overload rather than the double one,
		/// because C# ranks the conversion to float as better; cast to double to reach
		/// lnxren(double).
		/// </summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxren(float value);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxrou(byte[] number, int decimalPlace);

		/// <summary>
		/// bool[] is passed by reference, so any element the implementation sets is visible to the
		/// caller after the call.
		/// </summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxsca(byte[] number, int precision, int scale, bool[] overflow);

		/// <summary>
		/// Returns a plain int, unlike the byte[] results of most members.
		/// </summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		int lnxsgn(byte[] number);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxshift(byte[] number, int shift);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxsin(byte[] number);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxsnh(byte[] number);

		/// <summary>
		/// Gives a long, the same type as lnxmin's parameter.
		/// </summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		long lnxsni(byte[] number);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxsqr(byte[] number);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxsub(byte[] left, byte[] right);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxtan(byte[] number);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxtnh(byte[] number);

		[Throws(new string[] { "java.sql.SQLException" })]
		byte[] lnxtru(byte[] number, int decimalPlace);
	}
}
