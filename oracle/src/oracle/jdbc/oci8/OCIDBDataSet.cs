/*
 * Keeps per-column bind state for PL/SQL index-table parameters on top of DBDataSetImpl.
 * setPlsqlIndexTableType and setPlsqlIndexTableItem fetch or create the column's OCIDBType under
 * code 998, plus an OCIDBItem per row, and store them back with _setBindDBType and _setBindDBItem.
 * While m_first_row is set, type fields are set outright; on later rows the stored lengths can
 * only grow. checkPlsqlIndexTableBindTypes tests a new bind against stored types, and
 * getPlsqlIndexTableItem turns a stored row's bytes back into Datum objects.
 */
using System.Runtime.CompilerServices;
using IKVM.Runtime;
using oracle.jdbc.dbaccess;
using oracle.jdbc.driver;
using oracle.sql;

namespace oracle.jdbc.oci8
{
	public class OCIDBDataSet : DBDataSetImpl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 135, 67, 237, 56, 231, 87, 231,
			43
		})]
		public OCIDBDataSet(oracle.jdbc.driver.OracleConnection oc, oracle.jdbc.driver.OracleStatement os, int i1, int i2, short s) : base(oc, os, i1, i2)
		{
			// The short is widened and then narrowed back, so _versionNum ends up holding exactly
			// s.
			int version = s;
			this._versionNum = 0;
			this._versionNum = (short)version;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(114)]
		public override int getPlsqlIndexTableType(int i)
		{
			// Reads the element type stored by setPlsqlIndexTableTypeFields for column i. The
			// stored type must be an OCIDBType or the cast fails.
			return ((OCIDBType)this.getDBTypes()[i]).element_type_plsqlindextable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 108, 146, 142, 131, 106, 105, 138,
			226, 76
		})]
		internal virtual bool isTypeChanged(OCIDBDataSet dataSet, int index, int tableLength, int elementLength, int elementType)
		{
			// A column with a null types array, an index past its end, or no stored type counts as
			// unchanged.
			if (dataSet.types != null && dataSet.types.Length > index)
			{
				OCIDBType ocidbtype = (OCIDBType)dataSet.getDBTypes()[index];
				// A change means a different element type, or a table or element length above the
				// stored maximum; smaller lengths still fit. Example: with a stored
				// max_length_plsqlindextable of 10, a tableLength of 12 gives true and 8 gives
				// false.
				if (ocidbtype != null && (ocidbtype.element_type_plsqlindextable != elementType || ocidbtype.max_length_plsqlindextable < tableLength || ocidbtype.max_length < elementLength))
				{
					return true;
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 155, 104, 130, 111, 130, 107, 37,
			135, 130
		})]
		public override int checkPlsqlIndexTableBindTypes(DBDataSet dbds, int i1, int i2, int i3, int i4)
		{
			// Returns -1 when column i1 no longer fits the type stored in this set or in dbds, and
			// 0 otherwise.
			int result;
			// While the first row is being bound no type is fixed yet, so nothing can have
			// changed.
			if (this.m_first_row)
			{
				result = 0;
			}
			else if (this.isTypeChanged(this, i1, i2, i3, i4))
			{
				result = -1;
			}
			else if (dbds != null && this.isTypeChanged((OCIDBDataSet)dbds, i1, i2, i3, i4))
			{
				result = -1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			109, 103, 103, 136, 143, 140, 136, 222,
			124, 130, 105, 110, 3, 166, 226, 52,
			243, 89
		})]
		public override oracle.sql.Datum[] getPlsqlIndexTableItem(int i1, int i2)
		{
			int i3 = 0;
			DBData[] dbData = base.getDBData();
			base.getDBTypes();
			int plsqlIndexTableType = this.getPlsqlIndexTableType(i1);
			// The item for row i2 of column i1 must be an OCIDBItem filled by
			// setPlsqlIndexTableItem.
			OCIDBItem ocidbitem = (OCIDBItem)dbData[i1].getItem(i2);
			// The result is sized by the current element count, not the allocated maximum, so
			// unused slots of indextable_value are never read.
			oracle.sql.Datum[] datums = new oracle.sql.Datum[ocidbitem.cur_length_plsqlindextable];
			for (int i4 = 0; i4 < ocidbitem.cur_length_plsqlindextable; i4 = checked(i4 + 1))
			{
				switch (plsqlIndexTableType)
				{
				// Element types 2 and 6 become NUMBER straight from their bytes. Every other type
				// goes through SQLUtil.makeDatum with the connection.
				case 2:
				case 6:
					datums[i4] = new oracle.sql.NUMBER((byte[])ocidbitem.indextable_value[i4]);
					break;
				default:
					datums[i4] = SQLUtil.makeDatum(this.m_connection, (byte[])ocidbitem.indextable_value[i4], plsqlIndexTableType, null, i3);
					break;
				}
			}
			return datums;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			21, 178, 136, 114, 232, 61, 226, 70,
			111, 104, 111, 168, 111, 106, 232, 75
		})]
		public override bool setPlsqlIndexTableItem(int i1, int i2, oracle.sql.Datum[] darr, int i3, int i4, int i5, int i6)
		{
			OCIDBType ocidbtype = (OCIDBType)this._createOrGetBindDBType(i1, 998);
			// On the first row the caller's sizes define the type; later rows may only raise the
			// stored maxima. Example: a first row with i3 = 5 and a later row with i3 = 8 raise
			// max_length_plsqlindextable to 8; a later 3 leaves it at 8.
			if (this.m_first_row)
			{
				ocidbtype.setPlsqlIndexTableTypeFields(i3, i6, i5, this._versionNum);
				this._setBindDBType(i1, ocidbtype);
			}
			else
			{
				// Sizes of zero or less are ignored.
				if (i3 > 0 && i3 > ocidbtype.max_length_plsqlindextable)
				{
					ocidbtype.max_length_plsqlindextable = i3;
				}
				if (i6 > 0 && i6 > ocidbtype.max_length)
				{
					ocidbtype.max_length = i6;
				}
			}
			// The item is built after the type is widened, because setPlsqlIndexTableItemFields
			// sizes its array from max_length_plsqlindextable.
			OCIDBItem ocidbitem = (OCIDBItem)this._createOrGetDBItem(i1, ocidbtype, i2);
			ocidbitem.setPlsqlIndexTableItemFields(darr, i4, ocidbtype);
			this._setBindDBItem(i1, ocidbitem);
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			86, 242, 70, 112, 234, 40
		})]
		public override void setPlsqlIndexTableType(int i1, int i2, int i3, int i4)
		{
			// Sets the type fields outright whatever m_first_row is, unlike
			// setPlsqlIndexTableItem.
			OCIDBType ocidbtype = (OCIDBType)this._createOrGetBindDBType(i1, 998);
			ocidbtype.setPlsqlIndexTableTypeFields(i2, i3, i4, this._versionNum);
			this._setBindDBType(i1, ocidbtype);
		}

		/// <summary>
		/// The version number from the constructor, passed to each setPlsqlIndexTableTypeFields
		/// call here.
		/// </summary>
		private short _versionNum;
	}
}
