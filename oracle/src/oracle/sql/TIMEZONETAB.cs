/*
 * Caches per-zone time zone transition lists and answers offset queries from them. updateTable
 * fetches a zone's packed transition bytes from the database through TRANSDUMP. addTrans decodes
 * those bytes into OffsetDST entries and stores them in the shared static zonetab under the zone
 * ID's low nine bits. getOffset and getLocalOffset read that list, so the zone must be loaded
 * first; otherwise the lookup yields null and the list access fails. TableClass is a separate
 * Hashtable that also records each key in a Vector slot indexed by its Integer value.
 */
using System;

namespace oracle.sql
{
	
	internal sealed class TableClass : java.util.Hashtable
	{
		/// <summary>
		/// Reverse index: slot n holds the key whose stored value is n, so getKey can map a number
		/// back to its key.
		/// </summary>
		private readonly java.util.Vector v;
		
		internal TableClass() : base()
		{
			java.util.Vector vector;
			vector = new java.util.Vector();
			this.v = vector;
		}
		
		public void  dispTable()
		{
			for (int i = 0; i < this.v.size(); i++)
			{
				java.lang.System.@out.println(i.ToString() + "   " + java.lang.String.valueOf(this.v.elementAt(i)));
			}
		}
		
		public System.Object getKey(int index)
		{
			return this.v.elementAt(index);
		}
		
		/// <summary>
		/// Grows the Vector so the slot for value exists. A free slot stores the key in both
		/// structures and returns null. An occupied slot stores nothing and returns whatever the
		/// hashtable already maps key to.
		/// </summary>
		public System.Object put(System.Object key, java.lang.Integer value_Renamed)
		{
			java.lang.Integer o = value_Renamed;
			if (this.v.size() < o.intValue() + 1)
				this.v.setSize(o.intValue() + 1);
			if (this.v.elementAt(o.intValue()) != null)
			{
				return base.get(key);
			}
			else
			{
				base.put(key, value_Renamed);
				this.v.setElementAt(key, o.intValue());
				return null;
			}
		}
	}
	
	public class TRANSDUMP:java.lang.Object
	{
		
		public static byte[] getTransitions(java.sql.Connection conn, int time_zone_id)
		{
			
			// The out parameter is registered as type -2, which is java.sql.Types.BINARY, so the
			// transitions come back as raw bytes.
			oracle.jdbc.driver.OracleCallableStatement ostmt = (oracle.jdbc.driver.OracleCallableStatement) conn.prepareCall("begin dbms_utility.get_tz_transitions(?,?); end;");
			
			NUMBER zoneId = new NUMBER(time_zone_id);
			
			ostmt.setNUMBER(1, zoneId);
			ostmt.registerOutParameter(2, -2);
			ostmt.execute(); // Raises java.sql.SQLException
			
			byte[] transitions = ostmt.getBytes(2);
			
			ostmt.close(); // Raises java.sql.SQLException
			
			return transitions;
			
		}

		public TRANSDUMP()
			: base()
		{
		}
	}
	
	public class TIMEZONETAB : java.lang.Object
	{
		
		/// <summary>
		/// Maps Integer(zone ID &amp; 511) to a Vector of OffsetDST entries in the order they were
		/// decoded. The searches below treat that order as ascending time.
		/// </summary>
		private static java.util.Hashtable zonetab = new java.util.Hashtable();
		
		/// <summary>
		/// Biases subtracted from the offset bytes, so byte 20 means zero hours and byte 60 means
		/// zero minutes.
		/// </summary>
		private static int OFFSET_HOUR = 20;
		private static int OFFSET_MINUTE = 60;
		private static int HOUR_MILLISECOND = 3600000;
		private static int MINUTE_MILLISECOND = 60000;
		/// <summary>
		/// Length of one transition record in the byte array.
		/// </summary>
		private static int BYTE_SIZE = 10;
		
		public TIMEZONETAB()
			: base()
		{
		}
		
		/// <summary>
		/// Returns true when the masked ID is absent from zonetab and false when it is present. For
		/// example, 1023 masks to 511.
		/// </summary>
		public static bool checkID(int timeZoneID)
		{
			
			int timeZoneID2 = timeZoneID & 511;
			
			
			int[] id_array = new int[zonetab.size()];
			id_array = getIDs();
			
			int index;
			
			for (index = 0; index < zonetab.size(); index++)
			{
				
				if (timeZoneID2 == id_array[index])
				{
					break;
				}
			}
			
			if (index == zonetab.size())
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Finds the first transition after midnight on the first of c's month and compares c with
		/// the local times of that entry and the one before it. The chosen entry's offset and flag
		/// are copied into odst. Throws SQLException when even the first entry is later than that
		/// month start.
		/// </summary>
		public static byte getLocalOffset(java.util.Calendar c, int time_zone_id, OffsetDST odst)
		{
			java.util.Iterator it;
			
			int j;
			
			
			int Fin = 0;
			java.util.Vector ar = new java.util.Vector();
			
			int offset = 0;
			int ret = 0;
			
			java.util.Calendar currTime = java.util.Calendar.getInstance();
			java.util.Calendar prevTime = java.util.Calendar.getInstance();
			java.util.Calendar CalendarWithoutMonth = java.util.Calendar.getInstance();
			
			byte zenith = 0;
			
			CalendarWithoutMonth.setTime(new java.sql.Timestamp(c.getTime().getTime())); // Raises java.lang.NullPointerException
			
			java.util.Calendar the1stCal = java.util.Calendar.getInstance();
			the1stCal.set(java.util.Calendar.YEAR, CalendarWithoutMonth.get(java.util.Calendar.YEAR));
			the1stCal.set(java.util.Calendar.MONTH, CalendarWithoutMonth.get(java.util.Calendar.MONTH));
			the1stCal.set(java.util.Calendar.DATE, 1);
			the1stCal.set(java.util.Calendar.HOUR_OF_DAY, 0);
			the1stCal.set(java.util.Calendar.MINUTE, 0);
			the1stCal.set(java.util.Calendar.SECOND, 0);
			the1stCal.set(java.util.Calendar.MILLISECOND, 0);
			java.sql.Timestamp the1stCalMS = new java.sql.Timestamp(the1stCal.getTime().getTime());
			
			OffsetDST odst_t;
			
			java.util.Vector ar2 = (java.util.Vector) zonetab.get(new java.lang.Integer(time_zone_id & 511));
			
			
			for (j = 0, it = ((java.util.List) ar2).iterator(); it.hasNext(); j++)
			{
				odst_t = (OffsetDST) it.next();
				
				if (the1stCalMS.before(odst_t.getTimestamp()))
				{
					
					if (j == 0)
						throw new java.sql.SQLException();
					
					Fin = j - 1;
					ret = j;
					offset = j;
					break;
				}
				
			}
			
			
			// No later transition exists, so the last entry applies.
			if (j == ar2.size())
			{
				offset = j - 1;
			}
			else
			{
				int bOff = ((OffsetDST) ar2.elementAt(Fin)).getOFFSET();
				int aOff = ((OffsetDST) ar2.elementAt(ret)).getOFFSET();
				int bDSTFLAG = (sbyte) ((OffsetDST) ar2.elementAt(Fin)).getDSTFLAG();
				int aDSTFLAG = (sbyte) ((OffsetDST) ar2.elementAt(ret)).getDSTFLAG();
				
				prevTime.setTime(((OffsetDST) ar2.elementAt(Fin)).getTimestamp());
				currTime.setTime(((OffsetDST) ar2.elementAt(ret)).getTimestamp());
				
				// Integer division splits milliseconds into whole hours and remaining minutes. For
				// example, 19800000 gives 5 hours and 30 minutes, and -12600000 gives -3 hours and
				// -30 minutes.
				prevTime.add(java.util.Calendar.HOUR, bOff / HOUR_MILLISECOND);
				prevTime.add(java.util.Calendar.MINUTE, bOff % HOUR_MILLISECOND / MINUTE_MILLISECOND);
				
				currTime.add(java.util.Calendar.HOUR, aOff / HOUR_MILLISECOND);
				currTime.add(java.util.Calendar.MINUTE, aOff % HOUR_MILLISECOND / MINUTE_MILLISECOND);
				
				// c before the previous transition's local time steps back two entries; c before
				// the next one's steps back one; otherwise the later entry stays.
				if (CalendarWithoutMonth.before(prevTime))
				{
					offset = offset - 2;
				}
				else if (CalendarWithoutMonth.before(currTime) && !CalendarWithoutMonth.equals(currTime))
				{
					offset = offset - 1;
				}
				else if (bDSTFLAG < aDSTFLAG)
				{
					// On a rise in the DST flag, c is checked again one hour earlier against the
					// previous transition.
					CalendarWithoutMonth.add(java.util.Calendar.HOUR, -1);
					if (CalendarWithoutMonth.before(prevTime))
						offset = offset - 1;
				}
				
				// The return value is 1 only when c falls in the hour before the next transition's
				// local time (flag rising) or the hour after it (flag falling); otherwise it is 0.
				if (bDSTFLAG < aDSTFLAG)
				{
					currTime.add(java.util.Calendar.HOUR, -1);
					if (currTime.after(c))
					{
						zenith = 0;
					}
					else
					{
						currTime.add(java.util.Calendar.HOUR, 1);
						if (currTime.after(c))
						{
							zenith = 1;
						}
						else
						{
							zenith = 0;
						}
					}
				}
				else if (aDSTFLAG < bDSTFLAG)
				{
					currTime.add(java.util.Calendar.HOUR, 1);
					if (currTime.before(c))
					{
						zenith = 0;
					}
					else
					{
						currTime.add(java.util.Calendar.HOUR, -1);
						if (currTime.after(c))
						{
							zenith = 0;
						}
						else
						{
							zenith = 1;
						}
					}
				}
			}
			odst.setOFFSET(((OffsetDST) ar2.elementAt(offset)).getOFFSET());
			odst.setDSTFLAG((byte) (sbyte) ((OffsetDST) ar2.elementAt(offset)).getDSTFLAG());
			return zenith;
		}

		/// <summary>
		/// Returns the offset of the last transition not later than c, or of the final entry when
		/// none is later. Throws SQLException when c precedes every entry.
		/// </summary>
		public static int getOffset(java.util.Calendar c, int time_zone_id)
		{
			
			java.util.Vector ar = new java.util.Vector();
			java.util.Iterator it;
			
			int j;
			
			int ret = 0;
			java.sql.Timestamp ts = new java.sql.Timestamp(c.getTime().getTime()); // Raises java.lang.NullPointerException
			
			java.util.Vector ar2 = (java.util.Vector) zonetab.get(new java.lang.Integer(time_zone_id & 511));
			
			
			for (j = 0, it = ((java.util.List) ar2).iterator(); it.hasNext(); j++)
			{
				OffsetDST odst_t = (OffsetDST) it.next();
				
				if (ts.before(odst_t.getTimestamp()))
				{
					if (j == 0)
						throw new java.sql.SQLException();
					break;
				}
				
			}
			
			ret = j - 1;
			
			return ((OffsetDST) ar2.elementAt(ret)).getOFFSET();
			
		}
		
		
		/// <summary>
		/// A null result from the database surfaces as NullPointerException before anything is
		/// stored.
		/// </summary>
		public static void updateTable(java.sql.Connection c, int time_zone_id)
		{
			
			byte[] trans = TRANSDUMP.getTransitions(c, time_zone_id);
			
			if (trans == null)
			{
				throw new java.lang.NullPointerException();
			}
			
			addTrans(trans, time_zone_id);
			
		}

		/// <summary>
		/// barr[0] is the record count and each 10-byte record follows from index 1. A record
		/// starting at j is used while j &lt; count*10, so exactly count records are read. The
		/// decoded list replaces any earlier list for the zone.
		/// </summary>
		public static void addTrans(byte[] barr, int time_zone_id)
		{
			
			int[] fdata = new int[BYTE_SIZE];
			
			int Transitions = barr[0];
			java.util.Vector ar = new java.util.Vector(Transitions);
			
			for (int j = 1; j < Transitions * BYTE_SIZE; j = j + BYTE_SIZE)
			{
				
				int i;
				for (i = 0; i < BYTE_SIZE; i++)
				{
					fdata[i] = barr[i+j];//Convert from byte to int
				}
				//timestamp
				int year = (fdata[0] - 100) * 100 + (fdata[1] - 100);
				// The fields are set in the default time zone's Calendar. Month is reduced by one
				// because Calendar months start at 0, and the hour, minute and second bytes carry
				// a bias of 1.
				java.util.Calendar timestamp1 = java.util.Calendar.getInstance();
				timestamp1.set(java.util.Calendar.YEAR, year);
				timestamp1.set(java.util.Calendar.MONTH, fdata[2] - 1);
				timestamp1.set(java.util.Calendar.DATE, fdata[3]);
				timestamp1.set(java.util.Calendar.HOUR_OF_DAY, fdata[4] - 1);
				timestamp1.set(java.util.Calendar.MINUTE, fdata[5] - 1);
				timestamp1.set(java.util.Calendar.SECOND, fdata[6] - 1);
				timestamp1.set(java.util.Calendar.MILLISECOND, 0);
				
				long timestampMS = timestamp1.getTime().getTime();
				
				// For example, bytes 25 and 90 give 5*3600000 + 30*60000 = 19800000 ms.
				int OFFSET = (fdata[7] - OFFSET_HOUR) * HOUR_MILLISECOND + (fdata[8] - OFFSET_MINUTE) * MINUTE_MILLISECOND;
				
				// The sbyte cast makes flag bytes 128 to 255 negative.
				int DSTFLAG = (sbyte) fdata[9];
				
				
				ar.add(new OffsetDST(new java.sql.Timestamp(timestampMS), OFFSET, (byte) (sbyte) DSTFLAG));
				
			}
			zonetab.put(new java.lang.Integer(time_zone_id & 511), ar);

		}
		
		private static int[] getIDs()
		{
			
			int[] id = new int[zonetab.size()];
			int i = 0;
			
			for (java.util.Enumeration e = zonetab.keys(); e.hasMoreElements(); )
				id[i++] = ((java.lang.Integer) (java.lang.Object) e.nextElement()).intValue();
			return id;
		}
		
		/// <summary>
		/// The key i is used without the 511 mask, and each entry is printed as its timestamp,
		/// offset and DST flag.
		/// </summary>
		public static void  displayTable(int i)
		{
			java.util.Vector ar = new java.util.Vector();
			java.sql.Timestamp timestamp = new java.sql.Timestamp(0);
			java.util.Enumeration e;
			java.util.Vector ar2 = ((java.util.Vector) zonetab.get(new java.lang.Integer(i)));
			e = ar2.elements();
			
			for (int j = 0; j < ar2.size(); j++)
			{
				java.lang.System.@out.print(((OffsetDST) ar2.elementAt(j)).getTimestamp().toString());
				java.lang.System.@out.print("    " + ((OffsetDST) ar2.elementAt(j)).getOFFSET());
				java.lang.System.@out.println("    " + (sbyte) ((OffsetDST) ar2.elementAt(j)).getDSTFLAG());
			}
		}
	}
}
