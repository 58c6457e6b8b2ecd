/*
 * Holds the arguments of a multi-phase XA operation: an action code, a site count, a flat xids
 * vector with three entries per site (Integer format id, gtrid bytes, bqual bytes) and a dbLinks
 * vector with one name per site. The four-argument constructor keeps the vectors only if their
 * sizes match the site count. toByteArray and toByteArrayOS encode the fields with
 * DataOutputStream, and the byte[] constructor decodes that layout again. printMPArgs writes the
 * contents to OracleLog.
 */
using System;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.util;
using oracle.jdbc.driver;
using Array = System.Array;
using Exception = System.Exception;
using String = System.String;
using StringBuilder = System.Text.StringBuilder;

namespace oracle.jdbc.xa
{
	public class OracleMultiPhaseArgs : java.lang.Object
	{
		// Action code
		internal int action;

		// Number of entries in the arrays xids & dbLinks
		internal int nsites;

		// Xids array
		internal Vector xids;

		// Names of the DBs in the dblink
		internal Vector dbLinks;

		/// <summary>
		/// Logs the array as one line of signed decimal values, each followed by a space and all
		/// after nine leading spaces; bytes 0x01 and 0xFF give "         1 -1 ".
		/// </summary>
		[LineNumberTable(new byte[]
		                 {
		                 	160, 223, 134, 100, 63, 9, 169, 102, 100, 26, 
		                 	231, 58
		                 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void printByteArray(byte[] a)
		{
			StringBuffer stringBuffer = new StringBuffer();
			for (int i = 0; i < a.Length; i++)
			{
				// The cast to sbyte keeps signed-byte text, so 255 prints as -1 rather than 255.
				stringBuffer.append(new StringBuffer(java.lang.String.valueOf((sbyte)a[i])).append(" ").toString());
			}
			OracleLog.print(this, 256, 16, 64, new StringBuffer("         ").append(stringBuffer.toString()).toString());
		}

		// Writes an MPArgs into a ByteArrayOutputStream
		[LineNumberTable(new byte[]
		                 {
		                 	160, 65, 98, 226, 75, 102, 135, 140, 140, 103, 
		                 	114, 122, 119, 151, 99, 99, 131, 104, 105, 236, 
		                 	72, 105, 108, 231, 42, 255, 5, 60, 226, 92, 
		                 	98, 231, 81
		                 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ByteArrayOutputStream toByteArrayOS()
		{
			// Layout: action and nsites as four-byte big-endian ints, then site 0's format id,
			// gtrid length and gtrid, then for each site its bqual length, bqual bytes and link
			// name in DataOutputStream's UTF form (two-byte length prefix).
			ByteArrayOutputStream byteArrayOutputStream = new ByteArrayOutputStream();
			DataOutputStream dataOutputStream = new DataOutputStream(byteArrayOutputStream);
			try
			{
				dataOutputStream.writeInt(action);
				dataOutputStream.writeInt(nsites);
				// Site i's triple sits at xids indexes i*3, i*3+1 and i*3+2; a default instance
				// has nsites 0, so the loop never reads its null vectors.
				for (int i = 0; i < nsites; i++)
				{
					String str = (String)dbLinks.elementAt(i);
					int formatId = ((Integer)xids.elementAt(i * 3)).intValue();
					byte[] data = (byte[])xids.elementAt(i * 3 + 1);
					byte[] data2 = (byte[])xids.elementAt(i * 3 + 2);
					// The format id and gtrid are written once, for site 0 only; the byte[]
					// constructor reuses them for every site.
					if (i == 0)
					{
						dataOutputStream.writeInt(formatId);
						dataOutputStream.writeInt(data.Length);
						dataOutputStream.write(data, 0, data.Length);
					}
					// Example: one site, 4-byte gtrid, 2-byte bqual, link "A" gives 4+4+4+4+4 +
					// 4+2 + 2+1 = 29 bytes.
					dataOutputStream.writeInt(data2.Length);
					dataOutputStream.write(data2, 0, data2.Length);
					dataOutputStream.writeUTF(str);
				}
			}
			catch (IOException ex)
			{
				// On failure the stack trace is printed and the stream is returned holding
				// whatever was written before the error.
				IOException cause = ByteCodeHelper.MapException<IOException>(ex, ByteCodeHelper.MapFlags.NoRemapping);
				cause.printStackTrace();
			}
			return byteArrayOutputStream;
		}

		[LineNumberTable(new byte[]
		                 {
		                 	159, 172, 232, 59, 103, 103, 103, 135
		                 })]
		public OracleMultiPhaseArgs()
		{
			action = 0;
			nsites = 0;
			dbLinks = null;
			xids = null;
		}

		[LineNumberTable(new byte[]
		                 {
		                 	159, 184, 232, 47, 103, 103, 103, 231, 93, 100, 
		                 	103, 103, 103, 231, 60, 226, 80, 113, 106, 235, 
		                 	76, 103, 103, 103, 232, 16
		                 })]
		public OracleMultiPhaseArgs(int i1, int i2, Vector v1, Vector v2)
		{
			action = 0;
			nsites = 0;
			dbLinks = null;
			xids = null;
			// Counts of 0 or 1 keep the empty state, so at least two sites are needed for the
			// arguments to be kept.
			if (i2 <= 1)
			{
				action = 0;
				nsites = 0;
				dbLinks = null;
				xids = null;
			}
			else if (!v1.isEmpty() && !v2.isEmpty() && 
			         v2.size() == i2 && v1.size() == 3 * i2)
			{
				// Example: i2 = 2 needs six xid entries and two links. If the sizes don't match,
				// the fields keep their empty values. The vectors are stored by reference.
				action = i1;
				nsites = i2;
				xids = v1;
				dbLinks = v2;
			}
		}

		// Constructs a MPArgs from a byte array
		[LineNumberTable(new byte[]
		                 {
		                 	54, 232, 159, 177, 103, 103, 103, 231, 160, 90, 
		                 	103, 103, 107, 139, 140, 140, 103, 104, 105, 140, 
		                 	104, 104, 105, 172, 113, 109, 141, 136, 237, 52, 
		                 	255, 8, 55, 226, 87, 98, 231, 21
		                 })]
		public OracleMultiPhaseArgs(byte[] barr)
		{
			action = 0;
			nsites = 0;
			dbLinks = null;
			xids = null;
			// Decodes the layout that toByteArrayOS writes, starting with the two four-byte ints
			// for action and nsites.
			ByteArrayInputStream byteArrayInputStream = new ByteArrayInputStream(barr);
			DataInputStream dataInputStream = new DataInputStream(byteArrayInputStream);
			xids = new Vector();
			dbLinks = new Vector();
			try
			{
				action = dataInputStream.readInt();
				nsites = dataInputStream.readInt();
				// The single format id and gtrid are added to every site's triple, so all triples
				// share the same gtrid array object.
				int formatId = dataInputStream.readInt();
				int gtridLength = dataInputStream.readInt();
				byte[] gtrid = new byte[gtridLength];
				dataInputStream.read(gtrid, 0, gtridLength);
				for (int i = 0; i < nsites; i++)
				{
					int bqualLength = dataInputStream.readInt();
					byte[] entry = new byte[bqualLength];
					dataInputStream.read(entry, 0, bqualLength);
					xids.addElement(new Integer(formatId));
					xids.addElement(gtrid);
					xids.addElement(entry);
					String entry2 = dataInputStream.readUTF();
					dbLinks.addElement(entry2);
				}
			}
			catch (IOException ex)
			{
				// After a read error the trace is printed, and the object keeps the fields and
				// entries read up to that point.
				IOException cause = ByteCodeHelper.MapException<IOException>(ex, ByteCodeHelper.MapFlags.NoRemapping);
				cause.printStackTrace();
			}
		}

		public virtual int getAction()
		{
			return action;
		}


		/// <summary>
		/// Returns the stored vector itself, not a copy.
		/// </summary>
		public virtual Vector getXids()
		{
			return xids;
		}


		public virtual Vector getdbLinks()
		{
			return dbLinks;
		}

		public virtual int getnsite()
		{
			return nsites;
		}

		[LineNumberTable(new byte[]
		                 {
		                 	160, 184, 102, 100, 5, 197, 102, 100, 26, 165, 
		                 	102, 100, 26, 197, 103, 114, 121, 118, 151, 102, 
		                 	100, 31, 6, 165, 102, 100, 31, 0, 165, 103, 
		                 	102, 100, 31, 0, 165, 104, 102, 100, 31, 6, 
		                 	229, 47, 240, 86, 102, 100, 5, 231, 29
		                 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void printMPArgs()
		{
			// Uses the same i*3 indexing as toByteArrayOS and prints one block per site, ending
			// with its link name.
			OracleLog.print(this, 256, 16, 64, "-------printMPArgs entry-------");
			OracleLog.print(this, 256, 16, 64, new StringBuffer("  action = ").append(action).toString());
			OracleLog.print(this, 256, 16, 64, new StringBuffer("  nsites = ").append(nsites).toString());
			for (int i = 0; i < nsites; i++)
			{
				String str = (String)dbLinks.elementAt(i);
				int formatId = ((Integer)xids.elementAt(i * 3)).intValue();
				byte[] barr = (byte[])xids.elementAt(i * 3 + 1);
				byte[] barr2 = (byte[])xids.elementAt(i * 3 + 2);
				OracleLog.print(this, 256, 16, 64, new StringBuffer("  fmtid  [").append(i).append("] = ").append(
					formatId).toString());
				OracleLog.print(this, 256, 16, 64, new StringBuffer("  gtrid  [").append(i).append("] = ").toString());
				printByteArray(barr);
				OracleLog.print(this, 256, 16, 64, new StringBuffer("  bqual  [").append(i).append("] = ").toString());
				printByteArray(barr2);
				OracleLog.print(this, 256, 16, 64, new StringBuffer("  dblink [").append(i).append("] = ").append(
						str).toString());
			}
			OracleLog.print(this, 256, 16, 64, "-------printMPArgs return-------");
		}

		[LineNumberTable(175)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual byte[] toByteArray()
		{
			// Copies the buffer that toByteArrayOS just built into a new byte array.
			return toByteArrayOS().toByteArray();
		}
	}
}
