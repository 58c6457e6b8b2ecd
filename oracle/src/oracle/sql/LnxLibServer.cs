/*
 * Implements LnxLib by passing every call to one LnxLibThin instance with the same arguments and
 * returning its result unchanged. Nothing is done before or after a call, so results, exceptions
 * and any effect on arrays passed in are exactly those of LnxLibThin. A change there changes this
 * class too.
 */
namespace oracle.sql
{
	/// <summary>
	/// The NUMBER arithmetic library used inside the database server's Java VM (when the
	/// oracle.jserver.version property is set). The server's native library is not here; its
	/// operations are done by LnxLibThin, which computes the same results.
	/// </summary>
	internal class LnxLibServer : java.lang.Object, LnxLib
	{
		/// <summary>
		/// Created with the object and never replaced, so all calls on one LnxLibServer go to the
		/// same LnxLibThin.
		/// </summary>
		private readonly LnxLibThin thin = new LnxLibThin();

		/// <summary>
		/// The methods are public but not virtual; they implement LnxLib implicitly, and a derived
		/// class cannot override them.
		/// </summary>
		public byte[] lnxabs(byte[] number) { return this.thin.lnxabs(number); }

		public byte[] lnxacos(byte[] a) { return this.thin.lnxacos(a); }

		public byte[] lnxadd(byte[] left, byte[] right) { return this.thin.lnxadd(left, right); }

		public byte[] lnxasin(byte[] a) { return this.thin.lnxasin(a); }

		public byte[] lnxatan(byte[] number) { return this.thin.lnxatan(number); }

		public byte[] lnxatan2(byte[] a, byte[] b) { return this.thin.lnxatan2(a, b); }

		public byte[] lnxbex(byte[] a, byte[] b) { return this.thin.lnxbex(a, b); }

		public byte[] lnxceil(byte[] a) { return this.thin.lnxceil(a); }

		public byte[] lnxcos(byte[] a) { return this.thin.lnxcos(a); }

		/// <summary>
		/// All six arguments are forwarded in their original order.
		/// </summary>
		public byte[] lnxcpn(string number, bool precisionGiven, int precision, bool scaleGiven, int scale, string language) { return this.thin.lnxcpn(number, precisionGiven, precision, scaleGiven, scale, language); }

		public byte[] lnxcsh(byte[] a) { return this.thin.lnxcsh(a); }

		public byte[] lnxdec(byte[] a) { return this.thin.lnxdec(a); }

		public byte[] lnxdiv(byte[] dividend, byte[] divisor) { return this.thin.lnxdiv(dividend, divisor); }

		public byte[] lnxexp(byte[] number) { return this.thin.lnxexp(number); }

		public byte[] lnxfcn(string text, string format, string language) { return this.thin.lnxfcn(text, format, language); }

		public byte[] lnxflo(byte[] number) { return this.thin.lnxflo(number); }

		public byte[] lnxfpr(byte[] number, int precision) { return this.thin.lnxfpr(number, precision); }

		public byte[] lnxinc(byte[] number) { return this.thin.lnxinc(number); }

		public byte[] lnxln(byte[] number) { return this.thin.lnxln(number); }

		public byte[] lnxlog(byte[] number, byte[] logBase) { return this.thin.lnxlog(number, logBase); }

		public byte[] lnxmin(long @base) { return this.thin.lnxmin(@base); }

		public byte[] lnxmod(byte[] dividend, byte[] divisor) { return this.thin.lnxmod(dividend, divisor); }

		public byte[] lnxmul(byte[] left, byte[] right) { return this.thin.lnxmul(left, right); }

		public byte[] lnxneg(byte[] number) { return this.thin.lnxneg(number); }

		/// <summary>
		/// Strings returned by LnxLibThin come back unchanged.
		/// </summary>
		public string lnxnfn(byte[] number, string format, string nls) { return this.thin.lnxnfn(number, format, nls); }

		public string lnxnuc(byte[] number, int width, string format) { return this.thin.lnxnuc(number, width, format); }

		public double lnxnur(byte[] number) { return this.thin.lnxnur(number); }

		public byte[] lnxpow(byte[] number, int exponent) { return this.thin.lnxpow(number, exponent); }

		/// <summary>
		/// value is statically double here, so this forwards to LnxLibThin's double overload; the
		/// float method below forwards to its float overload in the same way.
		/// </summary>
		public byte[] lnxren(double value) { return this.thin.lnxren(value); }

		public byte[] lnxren(float value) { return this.thin.lnxren(value); }

		public byte[] lnxrou(byte[] number, int decimalPlace) { return this.thin.lnxrou(number, decimalPlace); }

		/// <summary>
		/// The caller's overflow array is passed through as is, so whatever LnxLibThin writes into
		/// it reaches the caller.
		/// </summary>
		public byte[] lnxsca(byte[] number, int precision, int scale, bool[] overflow) { return this.thin.lnxsca(number, precision, scale, overflow); }

		public int lnxsgn(byte[] number) { return this.thin.lnxsgn(number); }

		public byte[] lnxshift(byte[] number, int shift) { return this.thin.lnxshift(number, shift); }

		public byte[] lnxsin(byte[] number) { return this.thin.lnxsin(number); }

		public byte[] lnxsnh(byte[] number) { return this.thin.lnxsnh(number); }

		public long lnxsni(byte[] number) { return this.thin.lnxsni(number); }

		public byte[] lnxsqr(byte[] number) { return this.thin.lnxsqr(number); }

		public byte[] lnxsub(byte[] left, byte[] right) { return this.thin.lnxsub(left, right); }

		public byte[] lnxtan(byte[] number) { return this.thin.lnxtan(number); }

		public byte[] lnxtnh(byte[] number) { return this.thin.lnxtnh(number); }

		public byte[] lnxtru(byte[] number, int decimalPlace) { return this.thin.lnxtru(number, decimalPlace); }
	}
}
