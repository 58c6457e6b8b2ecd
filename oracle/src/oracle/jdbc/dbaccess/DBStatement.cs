/*
 * Provides the base for statement objects. It keeps rows_processed and default hooks for
 * fetch-on-execute and end-of-call optimization. Because the setters are empty, getFetchOnExec
 * stays true and getEOCOptimize stays false unless a subclass overrides both the getter and the
 * setter.
 */
using java.lang;
using java.sql;
using java.io;
using oracle.sql;
using oracle.jdbc.oracore;
namespace oracle.jdbc.dbaccess
{
	public abstract class DBStatement : object
	{
		
		public int rows_processed;
		
		public virtual void enterCache()
		{
		}
		
		public virtual bool getEOCOptimize()
		{
			return false;
		}
		
		public virtual bool getFetchOnExec()
		{
			return true;
		}
		
		public virtual void reactivate()
		{
		}
		/// <summary>
		/// *********** Constructors
		/// </summary>
		public DBStatement()
		{
			// Starts the processed-row count at zero for each new statement.
			this.rows_processed = 0;
		}
		
		public virtual void setDefinesInitialized(bool initialized)
		{
		}
		
		public virtual void setEOCOptimize(bool optimize)
		{
		}
		
		public virtual void setFetchOnExec(bool fetchOnExec)
		{
		}
	}
}
