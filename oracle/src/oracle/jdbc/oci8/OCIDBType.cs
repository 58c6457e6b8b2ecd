/*
 * Extends DBType with the element type and maximum table length of a PL/SQL index table. For
 * non-bind columns of type 96, 1 or FIXED_CHAR, setMaxSize scales max_length by the access
 * object's NLS ratio.
 */
using System.Runtime.CompilerServices;
using IKVM.Runtime;
using java.lang;
using oracle.jdbc.dbaccess;

namespace oracle.jdbc.oci8
{
	public class OCIDBType : DBType
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			66, 104, 115, 141, 243, 60, 226, 71,
			231, 46
		})]
		public override void setMaxSize(int i)
		{
			int maxLength;
			if (!this.m_isBind && (this.type == 96 || this.type == 1 || this.type == FIXED_CHAR))
			{
				// Example: i = 10 with a ratio of 3 stores 30. Binds and all other types keep i
				// unchanged.
				maxLength = i * this.m_dbaccess.getS2CNlsRatio();
			}
			else
			{
				maxLength = i;
			}
			this.max_length = maxLength;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 120, 67, 103, 167, 100, 45, 162,
			231, 42
		})]
		protected internal virtual void setPlsqlIndexTableTypeFields(int i1, int i2, int i3, short s)
		{
			int dbVersion = s;
			this.element_type_plsqlindextable = i3;
			this.max_length_plsqlindextable = i1;
			// A positive element size becomes max_length directly. Otherwise setFields is called
			// with the element type and the version.
			if (i2 > 0)
			{
				this.max_length = i2;
				return;
			}
			this.setFields(this.element_type_plsqlindextable, (short)dbVersion);
		}

		private bool m_isBind;

		private OCIDBAccess m_dbaccess;

		public int element_type_plsqlindextable;

		public int max_length_plsqlindextable;
	}
}
