/*
 * Abstract base for database type metadata. It keeps the type codes and the offsets, size and
 * alignment used when decoding pickled object images, and turns decoded bytes into values.
 * Subclasses supply toDatum and unpickle80rec and usually override toObject, which both
 * unpickle81rec overloads call after reading a value's bytes. parseTDSrec gives each type its null
 * and LDS slots in the order the records are parsed. The six int fields are written and read in
 * one fixed order by writeObject/readObject and by writeSerializedFields/readSerializedFields,
 * while the .NET ISerializable path goes through ikvm's Serialization helper.
 */
using System;
using System.Runtime.Serialization;
using Map = java.util.Map;
using ObjectInputStream = java.io.ObjectInputStream;
using ObjectOutputStream = java.io.ObjectOutputStream;
using Serializable = java.io.Serializable;
using Math = java.lang.Math;
using Object = java.lang.Object;
using DBError = oracle.jdbc.dbaccess.DBError;
using Datum = oracle.sql.Datum;
using StructDescriptor = oracle.sql.StructDescriptor;
using TypeDescriptor = oracle.sql.TypeDescriptor;

namespace oracle.jdbc.oracore
{
	// inside the namespace, so that oracle.jdbc.OracleConnection does not take the name first
	using OracleConnection = oracle.jdbc.@internal.OracleConnection;

	/// <summary> Base OracleType class.
	/// </summary>

	[Serializable]
	[IKVM.Attributes.Implements(new string[]{"java.io.Serializable"})]
	public abstract class OracleType : Object, Serializable.__Interface, ISerializable
	{
		// SerializationUID 
		internal const long serialVersionUID = - 6719430495533003861L;

		// types for style
		internal const int STYLE_ARRAY_LENGTH = 0;

		// Style codes choose what a decode produces; toObject and the unpickle routines compare
		// against them, and STYLE_SKIP (9) means the value is consumed without building anything.
		internal const int STYLE_DATUM = 1;

		internal const int STYLE_JAVA = 2;

		internal const int STYLE_RAWBYTE = 3;

		internal const int STYLE_INT = 4;

		internal const int STYLE_DOUBLE = 5;

		internal const int STYLE_FLOAT = 6;

		internal const int STYLE_LONG = 7;

		internal const int STYLE_SHORT = 8;

		internal const int STYLE_SKIP = 9;

		// types for format
		internal const int FORMAT_ADT_ATTR = 1;

		// Format codes tell unpickle80rec where a value sits: an ADT attribute, a collection
		// element preceded by a null indicator byte, or a collection element without that byte.
		internal const int FORMAT_COLL_ELEM = 2;

		internal const int FORMAT_COLL_ELEM_NO_INDICATOR = 3;

		// cached values for  the descriptor 
		internal int null_offset; // used for deserializing ADT (fetch type SQL object)

		// Index into UnpickleContext.m_ldsOffsets for this type's attribute, assigned by
		// parseTDSrec.
		internal int lds_offset; // used for deserializing ADT (fetch type SQL object)

		// Zero doubles as the "not yet computed" mark for getSizeLDS and getAlignLDS.
		internal int size_for_lds = 0; // used for deserializing ADT (fetch type SQL object) &
		// linearization into pickle format

		internal int align_for_lds = 0; // used for deserializing ADT (fetch type SQL object)

		// type code of our internal type objects: SQL92 for Oracle V8 and TYPE.
		internal int m_typeCode;

		// SQL type code, DTYXXX.
		internal int m_dbtypeCode;

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		public abstract Datum toDatum(object obj, OracleConnection oc);

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		protected internal abstract object unpickle80rec(UnpickleContext uc, int i1, int i2, Map m);

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		public virtual int getTypeCode()
		{
			return m_typeCode;
		}

		// for setting connection object into ADT metadata/OracleStruct.
		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		public virtual void setConnection(OracleConnection oc)
		{
		}

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		public virtual Datum[] toDatumArray(object obj, OracleConnection oc, long l, int i)
		{
			Datum[] aod = null;

			// Null input returns null rather than an empty array.
			if (obj != null)
			{
				if (obj is object[])
				{
					object[] ao = (object[]) obj;
					// l is a 1-based start position and i is a maximum count, with -1 meaning no
					// limit. For a 5-element array, l=2 and i=-1 give 4 Datums from ao[1] to
					// ao[4], while l=2 and i=2 give ao[1] and ao[2].
					int j = (int) (i != - 1?Math.min((ao.Length - l) + 1, i):(ao.Length - l) + 1);
					aod = new Datum[j];
					for (int k = 0; k < j; k++)
					{
						// Each element goes through the subclass's toDatum, so the rules and
						// errors for converting elements come from there.
						aod[k] = toDatum(ao[(int) l + k - 1], oc);
					}
				}
				else
				{

					// Any non-null object that is not an object[] is reported through DBError as
					// error 59.
					DBError.check_error(59, obj);
				}
			}
			return aod;
		}

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		public virtual bool isInHierarchyOf(OracleType ot)
		{
			return false;
		}

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		public virtual bool isInHierarchyOf(StructDescriptor sd)
		{
			return false;
		}

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		public virtual int getPrecision()
		{
			return 0;
		}

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		public virtual int getScale()
		{
			return 0;
		}

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		public virtual bool isNCHAR()
		{
			return false;
		}

		[IKVM.Attributes.HideFromJava]
		public OracleType() : base()
		{
			null_offset = 0;
			lds_offset = 0;
			size_for_lds = 0;
		}

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		protected internal virtual object toObject(byte[] barr, int i, Map m)
		{
			return null;
		}

		[IKVM.Attributes.HideFromJava]
		public OracleType(int i) : this()
		{
			m_typeCode = i;
		}

		[IKVM.Attributes.HideFromJava]
		public virtual int getAlignLDS(byte[] barr)
		{
			// Size and alignment are read together from the FDO bytes at the KOPMAP_PTR entry, so
			// whichever of getAlignLDS or getSizeLDS runs first fills both. If the size read is
			// zero, both values are read again on every call.
			if (size_for_lds == 0)
			{
				size_for_lds = (sbyte) Util.FDO_get_size(barr, OracleType.KOPMAP_PTR);
				align_for_lds = (sbyte) Util.FDO_get_align(barr, OracleType.KOPMAP_PTR);
			}
			return align_for_lds;
		}

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		public virtual int getDBTypeCode()
		{
			return m_dbtypeCode;
		}

		[IKVM.Attributes.HideFromJava]
		public virtual int getSizeLDS(byte[] barr)
		{
			if (size_for_lds == 0)
			{
				size_for_lds = (sbyte) Util.FDO_get_size(barr, OracleType.KOPMAP_PTR);
				align_for_lds = (sbyte) Util.FDO_get_align(barr, OracleType.KOPMAP_PTR);
			}
			return size_for_lds;
		}

		public virtual TypeDescriptor getTypeDescriptor()
		{
			return null;
		}

		public virtual bool isObjectType()
		{
			return false;
		}

		// for deserializing tds
		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		[IKVM.Attributes.HideFromJava]
		public virtual void parseTDSrec(StreamInfo si)
		{
			// This type takes the stream's current null and LDS slots, then both counters advance
			// by one so the next parsed record gets the following slots. Records must therefore be
			// parsed in attribute order.
			null_offset = si.null_offset;
			lds_offset = si.lds_offset;
			si.null_offset++;
			si.lds_offset++;
		}

		[IKVM.Attributes.HideFromJava]
		protected internal virtual int pickle81(PickleContext pc, Datum d)
		{
			int i;

			// Writes a length prefix and then the datum's bytes, and returns the sum of the byte
			// counts that the two writes report.
			i = pc.writeLength_pctx((int) d.getLength());
			i += pc.write_data_pctx(d.shareBytes());
			return i;
		}

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		[IKVM.Attributes.HideFromJava]
		protected internal virtual object unpickle81rec(PickleContext pc, int i, Map m)
		{
			// 9 is STYLE_SKIP: the value is stepped over in the stream, so the next read starts
			// after it.
			if (i == 9)
			{
				pc.skipDataValue_pctx();
				return null;
			}
			else
			{
				byte[] bytes = pc.readDataValue_pctx();
				return toObject(bytes, i, m);
			}
		}

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.io.IOException", "java.lang.ClassNotFoundException"})]
		[IKVM.Attributes.HideFromJava]
		private void readObject(ObjectInputStream ois)
		{
			// The stream holds bare ints with no names, so this order must match writeObject and
			// writeSerializedFields exactly.
			null_offset = ois.readInt();
			lds_offset = ois.readInt();
			size_for_lds = ois.readInt();
			align_for_lds = ois.readInt();
			m_typeCode = ois.readInt();
			m_dbtypeCode = ois.readInt();
		}

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.io.IOException", "java.lang.ClassNotFoundException"})]
		[IKVM.Attributes.HideFromJava]
		internal virtual void readSerializedFields(ObjectInputStream ois)
		{
			null_offset = ois.readInt();
			lds_offset = ois.readInt();
			size_for_lds = ois.readInt();
			align_for_lds = ois.readInt();
			m_typeCode = ois.readInt();
			m_dbtypeCode = ois.readInt();
		}

		[IKVM.Attributes.HideFromJava]
		public virtual void setDBTypeCode(int i)
		{
			m_dbtypeCode = i;
		}

		[IKVM.Attributes.HideFromJava]
		public virtual void setTypeCode(int i)
		{
			m_typeCode = i;
		}

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		[IKVM.Attributes.HideFromJava]
		protected internal virtual object unpickle81rec(PickleContext pc, byte b, int i, Map m)
		{
			// The byte b is passed on to readDataValue_pctx for reading this value's bytes; apart
			// from that, this overload behaves like unpickle81rec(pc, i, m).
			int j = (sbyte) b;
			if (i == OracleType.STYLE_SKIP)
			{
				pc.skipDataValue_pctx();
				return null;
			}
			byte[] bytes = pc.readDataValue_pctx((byte) j);
			return toObject(bytes, i, m);
		}

		// for serializing tds
		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.io.IOException"})]
		[IKVM.Attributes.HideFromJava]
		private void writeObject(ObjectOutputStream oos)
		{
			oos.writeInt(null_offset);
			oos.writeInt(lds_offset);
			oos.writeInt(size_for_lds);
			oos.writeInt(align_for_lds);
			oos.writeInt(m_typeCode);
			oos.writeInt(m_dbtypeCode);
		}

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.io.IOException"})]
		[IKVM.Attributes.HideFromJava]
		internal virtual void writeSerializedFields(ObjectOutputStream oos)
		{
			oos.writeInt(null_offset);
			oos.writeInt(lds_offset);
			oos.writeInt(size_for_lds);
			oos.writeInt(align_for_lds);
			oos.writeInt(m_typeCode);
			oos.writeInt(m_dbtypeCode);
		}


		[System.Security.SecurityCritical]
		[IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The .NET serialization path delegates to ikvm's Serialization.writeObject, and the
			// protected constructor below reads back through Serialization.readObject.
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		[IKVM.Attributes.HideFromJava]
		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		[IKVM.Attributes.HideFromJava]
		protected OracleType(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}
		// some constants used in unpickling
		internal const int KOPMAP_FLOAT = 2;
		internal const int KOPMAP_SB4 = 4;
		internal const int KOPMAP_PTR = 5;
		internal const int KOPMAP_ORLD = 11;
		internal const int KOPMAP_ORLN = 12;
	}
}
