/*
 * Wraps one bound or fetched value for the wire protocol through the MAREngine meg. setArrayData
 * fills byte_value and data_size from a string or byte array, and marshal and marshalPLSQL write
 * the value. unmarshal reads it back through meg.unmarshalCLR, and getChars decodes the bytes with
 * meg.conv. Types 112, 113 and 114 carry an extra two-byte length when meg.proSvrVer is at least
 * 6.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using oracle.jdbc.dbaccess;
using oracle.jdbc.driver;
using oracle.sql;

namespace oracle.jdbc.ttc7
{
	public class TTCItem : DBItem
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			160, 143, 100, 50, 162, 242, 73
		})]
		public override byte[] StringToBytes(string str, int i)
		{
			byte[] result;
			// A form of 2 selects NCHAR encoding; any other value uses CHAR encoding.
			if (i == 2)
			{
				result = this.meg.conv.StringToNCharBytes(str);
			}
			else
			{
				result = this.meg.conv.StringToCharBytes(str);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 168, 110, 108, 231, 60
		})]
		protected internal TTCItem(MAREngine mare, DBType dbt) : base(dbt.max_length)
		{
			// The type code is copied once from dbt, so later changes to dbt.type do not affect
			// this item.
			this.type = dbt.type;
			this.meg = mare;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			159, 71, 162, 145, 132, 108, 102, 102,
			230, 61, 10, 226, 73, 108, 102, 102,
			230, 61, 234, 77
		})]
		public override char[] getChars(short s)
		{
			int charsetForm = s;
			// One char per byte bounds the result, and char_size holds the count actually
			// produced. data_size must not exceed byte_value's length.
			this.char_value = new char[this.data_size];
			if (charsetForm == 2)
			{
				this.char_size = this.meg.conv.NCHARBytesToJavaChars(this.byte_value, this.data_size, this.char_value);
			}
			else
			{
				this.char_size = this.meg.conv.CHARBytesToJavaChars(this.byte_value, this.data_size, this.char_value);
			}
			return this.char_value;
		}

		/// <summary>
		/// Overridable so a subclass can report another size; LongTTCItem.putStream uses it as its
		/// byte limit.
		/// </summary>
		protected internal virtual int getDataSize()
		{
			return this.data_size;
		}

		protected internal virtual bool isNull()
		{
			return this.is_null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.io.IOException", "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			160, 98, 106, 106, 106, 143, 104, 241,
			75, 249, 36
		})]
		protected internal virtual void marshal()
		{
			if (this.type == 113 || this.type == 112 || this.type == 114)
			{
				// The extra length goes out only for a non-null value at server version 6 or
				// above. The sbyte cast reads proSvrVer as signed.
				if ((sbyte)this.meg.proSvrVer >= 6 && !this.is_null)
				{
					this.meg.marshalUB2(this.data_size);
				}
			}
			// The value bytes are written whether the item is null or not.
			this.meg.marshalCLR(this.byte_value, this.data_size);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.io.IOException" })]
		[LineNumberTable(new byte[]
		{
			160, 218, 244, 50
		})]
		protected internal virtual void marshalPLSQL()
		{
			// Writes an empty value whatever the item holds.
			this.meg.marshalCLR(new byte[0], 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 95, 142, 110, 110, 57, 170, 136,
			110, 44, 202, 110, 57, 170, 127, 4,
			110, 43, 138, 110, 43, 170, 110, 240,
			40
		})]
		public virtual void print(int i1, int i2, int i3)
		{
			// Writes a fixed block of diagnostic lines through OracleLog, passing i1, i2 and i3
			// unchanged to each call.
			OracleLog.print(this, i1, i2, i3, "           ---- Enter: TTCItem.print --- ");
			OracleLog.print(this, i1, i2, i3, "             +++ TTCItem.DBItem  Information +++");
			OracleLog.print(this, i1, i2, i3, "             DBItem.byte_value is: " + ((this.byte_value != null) ? "Not NULL" : " NULL "));
			if (this.byte_value != null)
			{
				OracleLog.print(this, i1, i2, i3, "             DBItem.byte_value.length = " + global::System.Convert.ToString(this.byte_value.Length));
			}
			OracleLog.print(this, i1, i2, i3, "             DBItem.stream_value is: " + ((this.stream_value != null) ? "Not NULL" : " NULL "));
			OracleLog.print(this, i1, i2, i3, "             DBItem.data_size = " + global::System.Convert.ToString(this.data_size));
			OracleLog.print(this, i1, i2, i3, "             DBItem.original_size = " + global::System.Convert.ToString(this.original_size));
			OracleLog.print(this, i1, i2, i3, "             DBItem.max_out_size = " + global::System.Convert.ToString(this.max_out_size));
			OracleLog.print(this, i1, i2, i3, "             +++ End of TTCItem.DBItem  Info.+++");
			OracleLog.print(this, i1, i2, i3, "           ---- Exit: TTCItem.print --- ");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			159, 111, 130, 135, 131, 110, 141, 115,
			238, 78, 50, 229, 45, 226, 89, 108,
			231, 26
		})]
		public override void setArrayData(bool b, string str, int i)
		{
			bool isNull = b;
			// The null flag is stored as given, whether or not str is null.
			this.is_null = isNull;
			if (str != null)
			{
				this.byte_value = this.StringToBytes(str, i);
				this.data_size = this.byte_value.Length;
				// Only types 96 and 1 are checked against max_out_size; a longer encoding raises
				// SQL error 70 with the byte length. Example: with a max_out_size of 10, a 12-byte
				// encoding throws with 12.
				if ((this.type == 96 || this.type == 1) && this.data_size > this.max_out_size)
				{
					int errorCode = 70;
					DBError.throwSqlException(errorCode, new global::java.lang.Integer(this.data_size));
				}
			}
			else
			{
				// A null string stores an empty array with size 0.
				this.byte_value = new byte[0];
				this.data_size = 0;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			159, 126, 162, 135, 227, 70, 105, 115,
			106, 244, 82, 46, 197, 104, 231, 33,
			226, 99, 108, 231, 15
		})]
		public override void setArrayData(bool b, byte[] barr)
		{
			bool isNull = b;
			this.is_null = isNull;
			if (barr != null)
			{
				// Size checks run only when the array is longer than DBType.max_bind_array_length.
				// Then types 96 and 1, and type 23, fail with error 70 if the array is longer than
				// max_out_size; shorter arrays pass unchecked.
				if (barr.Length > DBType.max_bind_array_length)
				{
					if ((this.type == 96 || this.type == 1) && barr.Length > this.max_out_size)
					{
						int errorCode = 70;
						DBError.throwSqlException(errorCode, new global::java.lang.Integer(barr.Length));
					}
					else if (this.type == 23 && barr.Length > this.max_out_size)
					{
						int errorCode = 70;
						DBError.throwSqlException(errorCode, new global::java.lang.Integer(barr.Length));
					}
				}
				this.data_size = barr.Length;
				// The caller's array is kept, not copied, so later changes to it show in the bound
				// value.
				this.byte_value = barr;
			}
			else
			{
				this.byte_value = new byte[0];
				this.data_size = 0;
			}
		}

		protected internal virtual void setOriginalSize(int i)
		{
			this.original_size = i;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.io.IOException", "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			160, 242, 98, 98, 162, 232, 72, 202,
			106, 106, 106, 175, 108, 227, 74, 103,
			225, 69, 103, 103, 199, 232, 74, 103,
			161, 103, 130, 141, 105, 240, 159, 180
		})]
		protected internal virtual void unmarshal()
		{
			// Without a byte_value buffer, check_error(401) runs before anything is read.
			if (this.byte_value == null)
			{
				DBError.check_error(401);
			}
			if (this.type == 113 || this.type == 112 || this.type == 114)
			{
				// For types 112 to 114 at server version 6 or above, a leading two-byte length of
				// 0 means null, and nothing more is read.
				if ((sbyte)this.meg.proSvrVer >= 6)
				{
					int num = this.meg.unmarshalUB2();
					if (num == 0)
					{
						this.is_null = true;
						return;
					}
				}
			}
			this.original_size = 0;
			this.data_size = 0;
			this.is_null = false;
			// A max_out_size of 0 means no data is read and the value is null.
			if (this.max_out_size == 0)
			{
				this.is_null = true;
				return;
			}
			int[] sizeHolder = new int[1];
			// unmarshalCLR reports the length it read through the one-element array; a length of 0
			// or less marks the value null.
			this.meg.unmarshalCLR(this, sizeHolder);
			this.data_size = sizeHolder[0];
			this.is_null = (sizeHolder[0] <= 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.io.IOException", "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			161, 80, 253, 54
		})]
		public virtual void unmarshalIndicator()
		{
			// The result of meg.processIndicator, given the null flag and the size, becomes
			// original_size.
			this.original_size = this.meg.processIndicator(this.is_null, this.data_size);
		}

		public MAREngine meg;

		private int type;
	}
}
