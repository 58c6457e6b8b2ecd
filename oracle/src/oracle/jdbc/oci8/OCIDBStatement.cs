/*
 * Holds per-statement OCI state: the owning OCIDBAccess, a state value kept as a long, a prefetch
 * count, and flags saying whether defines and binds have been set up.
 */
using System.Runtime.CompilerServices;

namespace oracle.jdbc.oci8
{
	public class OCIDBStatement : oracle.jdbc.dbaccess.DBStatement
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 180, 232, 76, 104, 167, 103, 103,
			231, 46
		})]
		public OCIDBStatement(OCIDBAccess ocidba)
		{
			// A new statement starts with zero state, no prefetch, and neither defines nor binds
			// initialized.
			this.c_state = 0L;
			this.db_access = ocidba;
			this.defines_initialized = false;
			this.binds_initialized = false;
			this.row_prefetch = 0;
		}

		public override void setDefinesInitialized(bool b)
		{
			bool initialized = b;
			this.defines_initialized = initialized;
		}

		internal long c_state;

		internal OCIDBAccess db_access;

		internal bool defines_initialized;

		internal bool binds_initialized;

		internal int row_prefetch;
	}
}
