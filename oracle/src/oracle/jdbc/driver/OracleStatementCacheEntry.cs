/*
 * Holds one prepared statement with its key and links that let the same object sit on three doubly
 * linked lists at once, named application, explicit and implicit. Each list has its own prev and
 * next pair, so unlinking an entry from one list leaves its place in the others intact. onImplicit
 * is a flag kept beside the links, and print writes every field and link to standard output.
 */
using System;
namespace oracle.jdbc.driver
{
	internal sealed class OracleStatementCacheEntry : global::java.lang.Object
	{
		protected internal OracleStatementCacheEntry applicationNext;
		protected internal OracleStatementCacheEntry applicationPrev;
		protected internal OracleStatementCacheEntry explicitNext;
		protected internal OracleStatementCacheEntry explicitPrev;
		protected internal OracleStatementCacheEntry implicitNext;
		protected internal OracleStatementCacheEntry implicitPrev;
		internal bool onImplicit;
		internal string key;
		internal OraclePreparedStatement statement;

		internal OracleStatementCacheEntry()
		{
			// Starts unlinked from all three lists; these assignments repeat the default null
			// values.
			this.applicationNext = null;
			this.applicationPrev = null;
			this.explicitNext = null;
			this.explicitPrev = null;
			this.implicitNext = null;
			this.implicitPrev = null;
		}

		[IKVM.Attributes.Throws("java.sql.SQLException")]
		public void print()
		{
			// Linked entries are appended as objects, so each neighbour is printed through its own
			// toString, not by walking the lists.
			global::java.lang.System.@out.println(new global::java.lang.StringBuffer("Cache entry ").append(this).toString());
			global::java.lang.System.@out.println(new global::java.lang.StringBuffer("  Key: ").append(this.key).toString());
			global::java.lang.System.@out.println(new global::java.lang.StringBuffer("  Statement: ").append(this.statement).toString());
			global::java.lang.System.@out.println(new global::java.lang.StringBuffer("  onImplicit: ").append(this.onImplicit).toString());
			global::java.lang.System.@out.println(new global::java.lang.StringBuffer("  applicationNext: ").append(this.applicationNext).append("  applicationPrev: ").append(this.applicationPrev).toString());
			global::java.lang.System.@out.println(new global::java.lang.StringBuffer("  implicitNext: ").append(this.implicitNext).append("  implicitPrev: ").append(this.implicitPrev).toString());
			global::java.lang.System.@out.println(new global::java.lang.StringBuffer("  explicitNext: ").append(this.explicitNext).append("  explicitPrev: ").append(this.explicitPrev).toString());
		}
	}
}
