namespace oracle.sql
{
	/// <summary>A row address as the database gives it: bytes whose text form is the ASCII ROWID string.</summary>
	public class ROWID : Datum
	{
		public ROWID()
		{
		}

		public ROWID(byte[] barr) : base(barr)
		{
		}

		public override string stringValue()
		{
			byte[] bytes = this.shareBytes();
			return bytes == null ? null : System.Text.Encoding.ASCII.GetString(bytes);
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
			return new ROWID[i];
		}
	}
}
