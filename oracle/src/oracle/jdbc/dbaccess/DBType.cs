/*
 * Describes a bind or define type by its Oracle type code, its maximum byte length, whether it is
 * streamed, and its form of use. Each constructor stores the code and then calls setFields to
 * apply the default length for that code and server version. Some constructors then narrow that
 * length to a caller's maxLength. setPlsqlMaxLength later widens lengths for PL/SQL binds, and
 * getStringType turns a code into readable text.
 */
using System;
using java.lang;
using java.sql;
using java.io;
using oracle.sql;
using oracle.jdbc.oracore;
namespace oracle.jdbc.dbaccess
{
	public class DBType : object
	{
		
		public int type;
		
		public int max_length;
		
		public bool is_stream;
		
		public int ncs;
		
		public short FormOfUse;
		
		/// <summary>
		/// Static, so it is shared by all instances. Each construction overwrites it through
		/// setFields, and the most recent dbVersion decides its value.
		/// </summary>
		public static int max_bind_array_length;
		
		public OracleType otype;
		
		public int external_type;
		
		public const int FIXED_CHAR = 999;
		
		public const int CHAR = 96;
		
		public const int VARCHAR = 1;
		
		public const int LONG = 8;
		
		public const int NUMBER = 2;
		
		public const int VARNUM = 6;
		
		public const int RAW = 23;
		
		public const int LONG_RAW = 24;
		
		public const int ROWID = 104;
		
		public const int RESULT_SET = 102;
		
		public const int DATE = 12;
		
		public const int BLOB = 113;
		
		public const int CLOB = 112;
		
		public const int BFILE = 114;
		
		public const int NAMED_TYPE = 109;
		
		public const int REF_TYPE = 111;
		
		public const int TIMESTAMP = 180;
		
		public const int TIMESTAMPTZ = 181;
		
		public const int TIMESTAMPLTZ = 231;
		
		public const int INTERVALYM = 182;
		
		public const int INTERVALDS = 183;
		
		public const int PLSQL_INDEX_TABLE = 998;
		/// <summary>
		/// ***************************************************************
		/// ********* Section: Constructors
		/// ***************************************************************
		/// </summary>
		public DBType()
		{
		}
		
		/// <summary>
		/// For every code except 102 (RESULT_SET), the caller's maxLength can only lower the
		/// default. For example, VARCHAR at dbVersion 8000 with maxLength 5000 gets min(5000, 4000)
		/// = 4000. For RESULT_SET the default is 0, so the given maxLength is kept as is.
		/// </summary>
		public DBType(int typeCode, int maxLength, short dbVersion)
		{
			this.type = typeCode;
			this.setFields(typeCode, dbVersion);
			if (typeCode == 102)
			{
				this.max_length = maxLength;
			}
			else
			{
				this.max_length = java.lang.Math.min(maxLength, this.max_length);
			}
		}
		
		/// <summary>
		/// Streamed types keep the caller's maxLength, which may exceed the default. Non-stream
		/// types are clipped as in the other constructor. is_stream is set after setFields, so the
		/// argument replaces whatever setFields chose.
		/// </summary>
		public DBType(int typeCode, int maxLength, bool isStream, short dbVersion)
		{
			this.type = typeCode;
			this.setFields(typeCode, dbVersion);
			if (!isStream)
			{
				this.max_length = java.lang.Math.min(maxLength, this.max_length);
			}
			else
			{
				this.max_length = maxLength;
			}
			this.is_stream = isStream;
		}
		
		public DBType(int typeCode, short dbVersion)
		{
			this.type = typeCode;
			this.setFields(typeCode, dbVersion);
		}
		
		public virtual int getExternalType()
		{
			return this.external_type;
		}
		
		/// <summary>
		/// Codes without a case fall to the default text, including 182 and 183 even though
		/// constants exist for them. Each returned name is padded with one space on each side.
		/// </summary>
		public static string getStringType(int typeCode)
		{
			switch (typeCode)
			{
			case 1:
				return " VARCHAR ";
			case 2:
				return " NUMBER ";
			case 6:
				return " VARNUM ";
			case 8:
				return " LONG ";
			case 12:
				return " DATE ";
			case 23:
				return " RAW ";
			case 24:
				return " LONG_RAW ";
			case 96:
				return " CHAR ";
			case 102:
				return " RESULT_SET ";
			case 104:
				return " ROWID ";
			case 109:
				return " NAMED_TYPE ";
			case 111:
				return " REF_TYPE ";
			case 112:
				return " CLOB ";
			case 113:
				return " BLOB ";
			case 114:
				return " BFILE ";
			case 180:
				return " TIMESTAMP ";
			case 181:
				return " TIMESTAMPTZ ";
			case 231:
				return " TIMESTAMPLTZ ";
			case 998:
				return " PLSQL_INDEX_TABLE ";
			case 999:
				return " FIXED_CHAR ";
			default:
				return " Type is not set ";
			}
		}
		
		public virtual bool isNType()
		{
			// A form-of-use value of 2 marks an N-type (national character) column. Any other
			// value, including the default 0, returns false.
			return this.FormOfUse == 2;
		}
		
		public virtual void setExternalType(int externalType)
		{
			this.external_type = externalType;
		}
		
		protected internal virtual void setFields(int typeCode, short dbVersion)
		{
			// Resets the stream flag and the external type first, so a repeated call does not keep
			// values from the previous type.
			this.is_stream = false;
			this.external_type = 0;
			// Server versions of 8000 and above get the larger limits. This same threshold also
			// chooses the lengths for VARCHAR and for RAW, CHAR and FIXED_CHAR.
			if (dbVersion >= 8000)
			{
				DBType.max_bind_array_length = 4000;
			}
			else
			{
				DBType.max_bind_array_length = 2000;
			}
			switch (typeCode)
			{
			case 1:
				if (dbVersion >= 8000)
				{
					this.max_length = 4000;
				}
				else
				{
					this.max_length = 2000;
				}
				break;
			case 2:
			case 6:
				this.max_length = 22;
				break;
			case 8:
			case 24:
				// LONG and LONG_RAW have no fixed upper bound, so they take int.MaxValue and are
				// marked as streams.
				this.max_length = 2147483647;
				this.is_stream = true;
				break;
			case 12:
				this.max_length = 7;
				break;
			case 23:
			case 96:
			case 999:
				if (dbVersion >= 8000)
				{
					this.max_length = 2000;
				}
				else
				{
					this.max_length = 255;
				}
				break;
			case 102:
				this.max_length = 0;
				break;
			case 104:
				this.max_length = 128;
				break;
			case 109:
				this.max_length = 2147483647;
				break;
			case 111:
				this.max_length = 4000;
				break;
			case 112:
			case 113:
				// CLOB and BLOB share one fixed length.
				this.max_length = 3876;
				break;
			case 114:
				this.max_length = 530;
				break;
			case 180:
				this.max_length = 11;
				break;
			case 181:
				this.max_length = 13;
				break;
			case 182:
				this.max_length = 5;
				break;
			case 183:
				this.max_length = 11;
				break;
			case 231:
				this.max_length = 11;
				// A code with no case leaves max_length unchanged. On a new instance that is 0, so
				// the clipping constructors also end with 0.
				break;
			}
		}
		
		public virtual void setMaxSize(int maxSize)
		{
			this.max_length = maxSize;
		}
		
		/// <summary>
		/// Widens lengths for PL/SQL binds: 32767 for VARCHAR, RAW, CHAR and FIXED_CHAR, and 32760
		/// for LONG and LONG_RAW. Other types keep their current max_length.
		/// </summary>
		public virtual void setPlsqlMaxLength()
		{
			switch (this.type)
			{
			case 1:
			case 23:
			case 96:
			case 999:
				this.max_length = 32767;
				break;
			case 8:
			case 24:
				this.max_length = 32760;
				break;
			}
		}
	}
}
