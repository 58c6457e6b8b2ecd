/*
 * Holds one bound PL/SQL index-table value. setPlsqlIndexTableItemFields copies each element's
 * bytes into indextable_value and records how many are in use, a count that getPlsqlIndexTableItem
 * relies on.
 */
using System.Runtime.CompilerServices;
using oracle.sql;

namespace oracle.jdbc.oci8
{
	public class OCIDBItem : oracle.jdbc.dbaccess.DBItem
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 167, 232, 75, 103, 103, 231, 51
		})]
		public OCIDBItem()
		{
			this.cur_length_plsqlindextable = 0;
			this.indextable_value = null;
			this.m_anydata_desc = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			5, 135, 231, 69, 145, 100, 48, 237,
			42
		})]
		protected internal virtual void setPlsqlIndexTableItemFields(oracle.sql.Datum[] darr, int i, OCIDBType ocidbt)
		{
			this.cur_length_plsqlindextable = i;
			this.is_null = false;
			// The array is sized to the type's maximum table length, but only the first i slots
			// are filled. i must not exceed that maximum or darr's length.
			this.indextable_value = new object[ocidbt.max_length_plsqlindextable];
			for (int i2 = 0; i2 < this.cur_length_plsqlindextable; i2 = checked(i2 + 1))
			{
				this.indextable_value[i2] = darr[i2].shareBytes();
			}
		}

		public int cur_length_plsqlindextable;

		public object[] indextable_value;

		public oracle.sql.TypeDescriptor m_anydata_desc;
	}
}
