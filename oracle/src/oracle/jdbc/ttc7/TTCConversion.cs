using IKVM.Attributes;
using oracle.jdbc.dbaccess;

namespace oracle.jdbc.ttc7
{
	/// <summary>
	/// The character conversion of a TTC session: DBConversion for the server's database,
	/// access and national character sets, plus what the marshal engine and the logon ask of it.
	/// </summary>
	public class TTCConversion : DBConversion
	{
		[Throws(new string[] { "java.sql.SQLException" })]
		public TTCConversion(short dbCharSet, short charSet, short ncharSet) : base(dbCharSet, charSet, ncharSet)
		{
		}

		/// <summary>The most bytes one char takes in the access character set.</summary>
		public virtual int getNLSRATIO()
		{
			return this.getMaxCharbyteSize();
		}

		public virtual bool isServerMultiByte()
		{
			return DBConversion.isCharSetMultibyte(this.m_dbCharSet);
		}

		/// <summary>The bytes of a string in the database character set, as the server reads them.</summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual byte[] StringToNetworkRep(string str)
		{
			return this.getDbCharSetObj().convertWithReplacement(str);
		}
	}
}
