/*
 * Keeps one byte array as a SQL value's stored form and gives subclasses sharing, copying,
 * comparing and hashing on it. Every value conversion starts as a throwing default that subclasses
 * override for the types they support. toJdbc, isConvertibleTo and makeJdbcArray must be supplied
 * by each subclass.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace oracle.sql
{
	/// <summary>
	/// Base of the SQL values held in their database byte form. The bytes may be shared with the
	/// caller (shareBytes/setShareBytes) or copied (getBytes/setBytes); a conversion the subclass
	/// does not provide fails with an SQLException.
	/// </summary>
	[global::System.Serializable]
	public abstract class Datum : java.lang.Object
	{
		/// <summary>
		/// May be null; getLength then reports 0 and getBytes returns null.
		/// </summary>
		private byte[] data;

		public Datum()
		{
		}

		public Datum(byte[] barr)
		{
			this.data = barr;
		}

		public virtual byte[] shareBytes()
		{
			// Returns the held array itself, so changes made by the caller change this value.
			return this.data;
		}

		public virtual void setShareBytes(byte[] barr)
		{
			this.data = barr;
		}

		public virtual byte[] getBytes()
		{
			if (this.data == null)
				return null;
			byte[] copy = new byte[this.data.Length];
			global::System.Array.Copy(this.data, 0, copy, 0, this.data.Length);
			return copy;
		}

		public virtual void setBytes(byte[] barr)
		{
			// Stores a copy, so the caller may reuse barr afterwards; barr must not be null.
			byte[] copy = new byte[barr.Length];
			global::System.Array.Copy(barr, 0, copy, 0, barr.Length);
			this.data = copy;
		}

		public virtual long getLength()
		{
			return this.data == null ? 0L : this.data.Length;
		}

		public virtual java.io.InputStream getStream()
		{
			return new java.io.ByteArrayInputStream(this.data);
		}

		public override bool equals(object obj)
		{
			if (this == obj)
				return true;
			// Values of different subclasses are never equal, even with the same bytes.
			if (obj == null || !(obj is Datum) || this.GetType() != obj.GetType())
				return false;
			// compareBytes treats null like an empty array, so the second test is what keeps a
			// null value from equalling one with zero bytes.
			return compareBytes(this.data, ((Datum) obj).data) == 0 && (this.data == null) == (((Datum) obj).data == null);
		}

		public override int hashCode()
		{
			int hash = 0;
			if (this.data != null)
				foreach (byte b in this.data)
					hash = hash * 31 + b;
			return hash;
		}

		/// <summary>Compares two byte forms as unsigned bytes, a shorter prefix first.</summary>
		public static int compareBytes(byte[] barr1, byte[] barr2)
		{
			int length1 = barr1 == null ? 0 : barr1.Length;
			int length2 = barr2 == null ? 0 : barr2.Length;
			int common = global::System.Math.Min(length1, length2);
			for (int i = 0; i < common; i++)
			{
				// C# bytes are unsigned, so 0x80 sorts after 0x7F.
				if (barr1[i] != barr2[i])
					return barr1[i] < barr2[i] ? -1 : 1;
			}
			// The result is the length difference, not just -1/0/1: {1, 2} against {1, 2, 3} gives
			// 2 - 3 = -1, and {1, 2, 3, 4} against {1, 2} gives 2.
			return length1 - length2;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public abstract object toJdbc();

		public abstract bool isConvertibleTo(java.lang.Class c);

		public abstract object makeJdbcArray(int i);

		private static java.sql.SQLException conversionFailed(string to)
		{
			// The message names the requested target, for example "Conversion to long failed" from
			// longValue.
			return new java.sql.SQLException("Conversion to " + to + " failed");
		}

		public virtual string stringValue() { throw conversionFailed("String"); }
		public virtual bool booleanValue() { throw conversionFailed("boolean"); }
		public virtual int intValue() { throw conversionFailed("integer"); }
		public virtual long longValue() { throw conversionFailed("long"); }
		public virtual float floatValue() { throw conversionFailed("float"); }
		public virtual double doubleValue() { throw conversionFailed("double"); }
		public virtual byte byteValue() { throw conversionFailed("byte"); }
		public virtual java.math.BigDecimal bigDecimalValue() { throw conversionFailed("BigDecimal"); }
		public virtual java.sql.Date dateValue() { throw conversionFailed("Date"); }
		public virtual java.sql.Time timeValue() { throw conversionFailed("Time"); }
		public virtual java.sql.Timestamp timestampValue() { throw conversionFailed("Timestamp"); }
		public virtual java.io.Reader characterStreamValue() { throw conversionFailed("character stream"); }
		public virtual java.io.InputStream asciiStreamValue() { throw conversionFailed("ASCII stream"); }
		public virtual java.io.InputStream binaryStreamValue() { throw conversionFailed("binary stream"); }
	}
}
