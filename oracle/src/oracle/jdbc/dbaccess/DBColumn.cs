/*
 * Holds the metadata that describes one column: name, type code, length, precision, scale,
 * nullability and flags. The constructor fills these fields in one step. For object types,
 * setDBColumnForV8 adds the form of use and an OracleTypeADT.
 */
using java.lang;
using java.sql;
using java.io;
using oracle.sql;
using oracle.jdbc.oracore;
namespace oracle.jdbc.dbaccess
{
	public class DBColumn : object
	{
		
		public string name;
		
		public int type;
		
		public int max_length;
		
		public bool nullable;
		
		public int precision;
		
		public int scale;
		
		public int flags;
		
		public int contflag;
		
		public int total_elems;
		
		public short FormOfUse;
		
		public OracleType otype;
		
		public DBColumn()
		{
		}
		
		public DBColumn(string name, bool nullable, int type, int flags, int precision, int scale, int maxLength, int totalElems, int contflag)
		{
			this.name = name;
			this.nullable = nullable;
			this.type = type;
			this.max_length = maxLength;
			this.precision = precision;
			this.scale = scale;
			this.contflag = contflag;
			this.total_elems = totalElems;
			this.flags = flags;
		}
		
		public virtual string getColumnName()
		{
			return this.name;
		}
		
		/// <summary>
		/// Builds a new OracleTypeADT from the type OID, version, character set and SQL name,
		/// replacing any otype set earlier. The same formOfUse is stored on the column and passed
		/// to the ADT.
		/// </summary>
		public virtual void setDBColumnForV8(byte[] typeOid, int typeVersion, int charSetId, short formOfUse, string sqlName)
		{
			this.FormOfUse = formOfUse;
			this.otype = new OracleTypeADT(typeOid, typeVersion, charSetId, formOfUse, sqlName);
		}
	}
}
