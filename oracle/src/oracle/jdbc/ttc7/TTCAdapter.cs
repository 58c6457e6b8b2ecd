/*
 * Turns driver type and data arrays into TTC data sets. The non-PL/SQL path builds one column per
 * data entry, each holding depth items. The PL/SQL path merges an in array pair and an out array
 * pair position by position into one column per position. It records in a byte vector which of the
 * two directions each position uses, and that same vector goes to the new data set. Types and
 * items are not copied: newTTCType casts each DBType to TTIoac and initialises it, and newTTCItem
 * casts each DBItem to TTCItem.
 */
using System;
using j = java;
using oracle.jdbc.dbaccess;

namespace oracle.jdbc.ttc7
{
	
	public class TTCAdapter : j.lang.Object
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TTCAdapter(MAREngine mare)
		{
			meg = mare;
		}
		
		// throws IOException, SQLException;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual NonPlsqlTTCDataSet createNonPlsqlTTCDataSet(DBType[] dbtarr, DBData[] dbdarr, int i, bool b)
		{
			int b_Renamed = (b)?1:0;
			// Null arrays become empty ones so the later Length checks need no null tests.
			DBType[] dbtarr_Renamed = (dbtarr == null)?(new DBType[]{}):dbtarr;
			DBData[] dbdarr_Renamed = (dbdarr == null)?(new DBData[]{}):dbdarr;
			// With no data the depth is forced to 0, which also makes the column array empty.
			int i_Renamed = (dbdarr_Renamed.Length != 0)?i:0;
			NonPlsqlTTCColumn[] npttccarr = createNonPlsqlTTCColumnArray(dbtarr_Renamed, dbdarr_Renamed, i_Renamed, b_Renamed != 0);
			return new NonPlsqlTTCDataSet(npttccarr, i_Renamed);
		}
		
		// throws SQLException, IOException;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual PlsqlTTCDataSet createPlsqlTTCDataSet(DBType[] dbtarr1, DBData[] dbdarr1, DBType[] dbtarr2, DBData[] dbdarr2)
		{
			DBType[] dbtarr1_Renamed = (dbtarr1 == null)?(new DBType[]{}):dbtarr1;
			DBType[] dbtarr2_Renamed = (dbtarr2 == null)?(new DBType[]{}):dbtarr2;
			DBData[] dbdarr1_Renamed = (dbdarr1 == null)?(new DBData[]{}):dbdarr1;
			DBData[] dbdarr2_Renamed = (dbdarr2 == null)?(new DBData[]{}):dbdarr2;
			// The width is the longer of the two type arrays. With 2 in types and 3 out types,
			// there are 3 positions.
			int i = (dbtarr1_Renamed.Length <= dbtarr2_Renamed.Length)?dbtarr2_Renamed.Length:dbtarr1_Renamed.Length;
			// This vector is filled by createBindColumns and the same array is handed to the data
			// set.
			byte[] barr = new byte[i];
			PlsqlTTCColumn[] ttccarr = createBindColumns(dbtarr1_Renamed, dbdarr1_Renamed, dbtarr2_Renamed, dbdarr2_Renamed, barr);
			return new PlsqlTTCDataSet(ttccarr, barr);
		}
		
		// throws SQLException, IOException;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private PlsqlTTCColumn[] createBindColumns(DBType[] dbtarr, DBData[] dbdarr, DBType[] dbtarr2, DBData[] dbdarr2, byte[] barr)
		{
			PlsqlTTCColumn[] ttccarr = new PlsqlTTCColumn[barr.Length];
			for (int i = 0; i < barr.Length; i++)
			{
				barr[i] = 0;
				// A position that has a null entry in both type arrays goes to error check 435. A
				// position past the end of one array and null in the other skips this check and
				// keeps a null column.
				if ((i < dbtarr.Length) && (dbtarr[i] == null) && (i < dbtarr2.Length) && (dbtarr2[i] == null))
				{
					DBError.check_error(435);
				}
				// The out side is handled first, so the column type comes from the out type when a
				// position has both. A position with both sides gets 16|32 = 48.
				if ((i < dbtarr2.Length) && (dbtarr2[i] != null))
				{
					if ((dbdarr2 == null) || (dbdarr2[i] == null))
					{
						DBError.check_error(435);
					}
					barr[i] = (byte) (((sbyte) barr[i]) | 16);
					ttccarr[i] = new PlsqlTTCColumn(newTTCType(dbtarr2[i]));
				}
				if ((i < dbtarr.Length) && (dbtarr[i] != null))
				{
					// A present in type with no matching in data goes to error check 435.
					if (dbdarr[i] == null)
					{
						DBError.check_error(435);
					}
					barr[i] = (byte) (((sbyte) barr[i]) | 32);
					
					if (ttccarr[i] == null)
						ttccarr[i] = new PlsqlTTCColumn(newTTCType(dbtarr[i]));
					
				}
				// Only item 0 of each data entry is bound, once for the out side and once for the
				// in side.
				if ((((sbyte) barr[i]) & 16) > 0)
					ttccarr[i].setOUT(newTTCItem(dbdarr2[i].getItem(0), dbtarr2[i]));
				if ((((sbyte) barr[i]) & 32) > 0)
					ttccarr[i].setIN(newTTCItem(dbdarr[i].getItem(0), dbtarr[i]));
			}
			return ttccarr;
		}
		
		// throws IOException, SQLException;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private NonPlsqlTTCColumn[] createNonPlsqlTTCColumnArray(DBType[] dbtarr, DBData[] dbdarr, int i, bool b)
		{
			int k = (b)?1:0;
			int j = 0;
			// Columns are built only when there is data, the types are non-null and the depth is
			// not zero. The count follows dbdarr, so dbtarr must be at least that long.
			if ((dbdarr != null) && (dbdarr.Length != 0) && (dbtarr != null) && (i != 0))
			{
				j = dbdarr.Length;
			}
			NonPlsqlTTCColumn[] ttccarr = new NonPlsqlTTCColumn[j];
			for (int m = 0; m < ttccarr.Length; m++)
				ttccarr[m] = new NonPlsqlTTCColumn(newTTCType(dbtarr[m]), i, k != 0, newTTCItemArray(dbdarr[m], i, dbtarr[m]));
			return ttccarr;
		}
		
		// throws SQLException, IOException;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private TTCItem newTTCItem(DBItem dbi, DBType dbt)
		{
			// A null item or type goes to error check 440 before the cast.
			if ((dbi == null) || (dbt == null))
				DBError.check_error(440);
            return (TTCItem)dbi;
		}
		
		// throws SQLException, IOException;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private TTCItem[] newTTCItemArray(DBData dbd, int i, DBType dbt)
		{
			// Data with no items yields an empty item array; otherwise exactly i items are taken,
			// from index 0 to i - 1.
			int j = (dbd.getNItems() != 0)?i:0;
			TTCItem[] ttci = new TTCItem[j];
			for (int k = 0; k < ttci.Length; k++)
				ttci[k] = newTTCItem(dbd.getItem(k), dbt);
			return ttci;
		}
		
		// throws IOException, SQLException;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private TTIoac newTTCType(DBType dbt)
		{
		    // The same object is reused as the TTC type and initialised from itself; no new object
		    // is made.
		    TTIoac tto = (TTIoac) dbt;
			tto.init(dbt);
			return tto;
		}
		
		private MAREngine meg;
	}
}
