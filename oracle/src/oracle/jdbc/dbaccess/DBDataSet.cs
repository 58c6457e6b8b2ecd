/*
 * Declares the abstract per-column, per-row storage that statements use for defines, input binds
 * and output binds; DEFINES, IN_BINDS and OUT_BINDS name these three roles. Subclasses set a
 * column's type with setType, fill cells through the set…BindItem methods and read them back
 * through get…Item. checkBindTypes and its variants compare a data set with the previous one and
 * report either success or a type change. The PL/SQL index-table members have bodies here that
 * only raise an error, so only subclasses that override them support that bind kind.
 */
using java.lang;
using java.sql;
using java.io;
using oracle.sql;
using oracle.jdbc.oracore;
namespace oracle.jdbc.dbaccess
{
	public abstract class DBDataSet : object
	{
		
		/// <summary>
		/// Shares the value -1 with DBDATASET_TYPE_CHANGED, so a bare -1 is ambiguous unless the
		/// context is known.
		/// </summary>
		public const int DYNAMIC_ALLOC = -1;
		
		public const int DBDATASET_SUCCESS = 0;
		
		/// <summary>
		/// Returned by the check…Types methods when a column's bind type differs from the previous
		/// data set; DBDATASET_SUCCESS means they match.
		/// </summary>
		public const int DBDATASET_TYPE_CHANGED = -1;
		
		public const int DEFINES = 0;
		
		public const int IN_BINDS = 1;
		
		public const int OUT_BINDS = 2;
		
		public DBDataSet()
		{
		}
		
		public abstract DBItem _getDBItem(int column, int row);
		
		/// <summary>
		/// Like checkBindTypes, but also takes the StructDescriptor that object binds carry.
		/// </summary>
		public abstract int checkBindObjectTypes(DBDataSet previous, int column, int rows, StructDescriptor descriptor);
		
		public abstract int checkBindTypes(DBDataSet previous, int column, int rows);
		
		/// <summary>
		/// Has no index-table support of its own. It calls DBError.throwSqlException(23) before any
		/// comparison is made.
		/// </summary>
		public virtual int checkPlsqlIndexTableBindTypes(DBDataSet previous, int column, int rows, int maxElements, int elementType)
		{
			DBError.throwSqlException(23);
			return -1;
		}
		
		public abstract int checkBindsInAndOut(DBDataSet other, int column);
		
		public abstract void cleanData();
		
		public abstract void cleanTypes();
		
		public abstract void cleanup();
		
		public abstract void clearItem(int column, bool resetType);
		
		public abstract void clearItems();
		
		public abstract bool dataAllocated(int column);
		
		public abstract void enterCache();
		
		public abstract byte[] getBytes(int column, int row);
		
		public abstract byte[] getBytesItem(int column, int row);
		
		/// <summary>
		/// The length array is an out parameter, so callers pass an array and read the character
		/// count from it after the call.
		/// </summary>
		public abstract char[] getCharsItem(int column, int row, int[] length, short formOfUse);
		
		public abstract char[] getCharsStreamItem(int column, int row, int[] length);
		
		public abstract int getExternalType(int column);
		
		public abstract short getFormOfUse(int column);
		
		public abstract string getInfoString();
		
		public abstract int getMissingType();
		
		public abstract int getNoOfArgs();
		
		public abstract OracleType getOtype(int column);
		
		/// <summary>
		/// Like the other index-table members, it only reaches DBError.throwSqlException(23) unless
		/// a subclass overrides it.
		/// </summary>
		public virtual Datum[] getPlsqlIndexTableItem(int column, int row)
		{
			DBError.throwSqlException(23);
			return null;
		}
		
		public virtual int getPlsqlIndexTableType(int column)
		{
			DBError.throwSqlException(23);
			return -1;
		}
		
		public abstract InputStream getStreamItem(int column, int row);
		
		public abstract int getType(int column);
		
		public abstract bool hasStreamType();
		
		/// <summary>
		/// Empty in this class, so nothing is written to the stream unless a subclass overrides it.
		/// </summary>
		public void print(PrintStream output)
		{
		}
		
		public abstract bool isDynamic();
		
		public abstract bool isNull(int column, int row);
		
		public abstract bool isStreamType(int column);
		
		/// <summary>
		/// Would register an out index table with its element count, element type and element
		/// length. Here it only raises error 23.
		/// </summary>
		public virtual bool registerOutPlsqlIndexTable(int column, int maxElements, int elementType, int elementMaxLength)
		{
			DBError.throwSqlException(23);
			return false;
		}
		
		/// <summary>
		/// A no-op by default. Only subclasses that track a first row act on the flag.
		/// </summary>
		public virtual void setFirstRow(bool firstRow)
		{
		}
		
		public abstract void prependRowidColumn();
		
		public abstract void reactivate();
		
		public abstract void removeFirstRow();
		
		public abstract void removeRowidColumn();
		
		public abstract void rowCompleted(int row);
		
		public abstract bool setADTBindItem(int column, int row, int length, byte[] data, OracleType otype);
		
		public abstract void setADTBindType(int column, int row, int length, OracleType otype);
		
		public abstract void setBatchSize(int size);
		
		public abstract bool setBytesBindItem(int column, int row, int length, string value);
		
		public abstract bool setBytesBindItem(int column, int row, int length, byte[] value);
		
		/// <summary>
		/// Takes count values from the values array, limited by maxElements. The base version
		/// raises error 23 and stores nothing.
		/// </summary>
		public virtual bool setPlsqlIndexTableItem(int column, int row, Datum[] values, int count, int maxElements, int elementType, int elementMaxLength)
		{
			DBError.throwSqlException(23);
			return false;
		}
		
		public virtual void setPlsqlIndexTableType(int column, int maxElements, int elementType, int elementMaxLength)
		{
			DBError.throwSqlException(23);
		}
		
		public abstract void setFormOfUse(int column, short formOfUse);
		
		public abstract void setNoOfDefineCol(int count);
		
		public abstract void setNull(int column, int row);
		
		public abstract bool setNullADTBindItem(int column, int row, int length, OracleType otype);
		
		public abstract void setNullBindItem(int column, int row, int length);
		
		public abstract void setStreamBindItem(int column, int row, int type, InputStream stream, int length);
		
		public abstract void setStreamItem(int column, int row, InputStream stream);
		
		/// <summary>
		/// Of the three overloads, this one takes a row count, the second takes only a length and
		/// the third takes an OracleType for object columns.
		/// </summary>
		public abstract void setType(int column, int type, int maxLength, int rows, short formOfUse);
		
		public abstract void setType(int column, int type, int maxLength, short formOfUse);
		
		public abstract void setType(int column, int type, OracleType otype);
	}
}
