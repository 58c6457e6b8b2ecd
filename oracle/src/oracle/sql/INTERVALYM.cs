namespace oracle.sql
{
	/// <summary>
	/// An INTERVAL YEAR TO MONTH in its 5-byte form: the years as a big-endian int offset by 2^31,
	/// then the months offset by 60. Its text form is "years-months" ("-1-6" for minus one and a half years).
	/// </summary>
	public class INTERVALYM : Datum
	{
		public INTERVALYM()
			: base(toBytes(0, 0))
		{
		}

		public INTERVALYM(byte[] barr) : base(barr)
		{
		}

		public INTERVALYM(string str) : base(toBytes(str))
		{
		}

		private static byte[] toBytes(int years, int months)
		{
			uint y = (uint) years + 0x80000000u;
			return new byte[] { (byte) (y >> 24), (byte) (y >> 16), (byte) (y >> 8), (byte) y, (byte) (months + 60) };
		}

		/// <summary>Parses "[-]years-months"; months run 0 to 11.</summary>
		public static byte[] toBytes(string str)
		{
			string trimmed = str.Trim();
			bool negative = trimmed.StartsWith("-");
			string[] parts = (negative ? trimmed.Substring(1) : trimmed).Split('-');
			if (parts.Length != 2 || !int.TryParse(parts[0], out int years) || !int.TryParse(parts[1], out int months) || months > 11)
				throw new java.lang.IllegalArgumentException("Interval format must be [-]yyyy-mm");
			return negative ? toBytes(-years, -months) : toBytes(years, months);
		}

		public static string toString(byte[] barr)
		{
			int years = (int) ((uint) (barr[0] << 24 | barr[1] << 16 | barr[2] << 8 | barr[3]) - 0x80000000u);
			int months = barr[4] - 60;
			bool negative = years < 0 || months < 0;
			return (negative ? "-" : "") + System.Math.Abs(years) + "-" + System.Math.Abs(months);
		}

		public override string stringValue()
		{
			return toString(this.shareBytes());
		}

		public override string toString()
		{
			return toString(this.shareBytes());
		}

		public override object toJdbc()
		{
			return this;
		}

		public override bool isConvertibleTo(java.lang.Class c)
		{
			return java.lang.String.instancehelper_compareTo(c.getName(), "java.lang.String") == 0;
		}

		public override object makeJdbcArray(int i)
		{
			return new INTERVALYM[i];
		}
	}
}
