using IKVM.Attributes;
using oracle.jdbc.dbaccess;

namespace oracle.jdbc.oracore
{
	public sealed partial class PickleContext
	{
		public byte readByte_pctx()
		{
			return this.m_image[this.m_offset++];
		}

		/// <summary>Reads the image's version byte; true when it is the version this code writes.</summary>
		public bool readAndCheckVersion_pctx()
		{
			return this.readByte_pctx() == PickleContext.KOPI20_VERSION;
		}

		/// <summary>
		/// The length whose first byte b was already read: b itself, or, for the 5-byte form, the
		/// 4 bytes that follow it.
		/// </summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		public int readRestOfLength_pctx(byte b)
		{
			int length = b;
			if (length > PickleContext.KOPI20_LN_MAXV)
			{
				if (length != PickleContext.KOPI20_LN_5BLN)
				{
					DBError.throwSqlException(1, "Invalid first length byte");
				}
				length = ((this.m_image[this.m_offset] * 256 + this.m_image[this.m_offset + 1]) * 256 + this.m_image[this.m_offset + 2]) * 256 + this.m_image[this.m_offset + 3];
				this.m_offset += 4;
			}
			return length;
		}
	}
}
