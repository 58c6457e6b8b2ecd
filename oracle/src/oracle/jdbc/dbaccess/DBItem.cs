using IKVM.Attributes;

namespace oracle.jdbc.dbaccess
{
	/// <summary>
	/// One value of a bind or define column: its bytes (or the stream it is read from), the
	/// size in use, the buffer's size and the null flag. Protocol items (TTCItem) convert
	/// strings through the session's character sets; this base uses Java's UCS2.
	/// </summary>
	public class DBItem : java.lang.Object
	{
		public byte[] byte_value;
		public java.io.InputStream stream_value;
		public int data_size;
		public int original_size;
		public int max_out_size;
		public char[] char_value;
		public int char_size;
		public bool is_null;

		public DBItem()
		{
		}

		public DBItem(int i)
		{
			this.max_out_size = i;
		}

		public virtual void allocBuffer()
		{
			this.byte_value = new byte[this.max_out_size];
		}

		public virtual void allocBuffer(int i)
		{
			this.byte_value = new byte[i];
		}

		/// <summary>A new item of the type for another row, with a buffer the size of this one's.</summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual DBItem clone(DBType dbt, DBAccess dba)
		{
			DBItem item = dba.createDBItem(dbt);
			if (this.byte_value != null)
			{
				item.allocBuffer(this.byte_value.Length);
			}
			return item;
		}

		/// <summary>Readies the item to take a new value of at most i bytes; the buffer is kept.</summary>
		public virtual void reinitialize(int i)
		{
			this.max_out_size = i;
			this.data_size = 0;
			this.original_size = 0;
			this.is_null = false;
			this.stream_value = null;
			this.char_value = null;
			this.char_size = 0;
		}

		/// <summary>A copy of the value's bytes; null for a null value.</summary>
		public virtual byte[] getBytes()
		{
			if (this.is_null || this.byte_value == null)
			{
				return null;
			}
			byte[] barr = new byte[this.data_size];
			global::System.Array.Copy(this.byte_value, 0, barr, 0, this.data_size);
			return barr;
		}

		public virtual void setNull()
		{
			this.is_null = true;
			this.data_size = 0;
			this.stream_value = null;
		}

		public virtual void setStreamData(bool b, int i, java.io.InputStream @is)
		{
			this.is_null = b;
			this.data_size = i;
			this.stream_value = @is;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual byte[] StringToBytes(string str, int i)
		{
			return DBConversion.stringToUcs2Bytes(str);
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual char[] getChars(short s)
		{
			this.char_value = new char[this.data_size / 2];
			this.char_size = DBConversion.ucs2BytesToJavaChars(this.byte_value, this.data_size, this.char_value);
			return this.char_value;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual void setArrayData(bool b, string str, int i)
		{
			this.is_null = b;
			this.byte_value = (str != null) ? this.StringToBytes(str, i) : new byte[0];
			this.data_size = this.byte_value.Length;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual void setArrayData(bool b, byte[] barr)
		{
			this.is_null = b;
			this.byte_value = (barr != null) ? barr : new byte[0];
			this.data_size = this.byte_value.Length;
		}
	}
}
