/*
 * Describes a database REF type and converts its bytes into REF objects or raw bytes. Decoding
 * enters through the inherited unpickle81rec or through unpickle80rec, which finds the pointer
 * bytes for an attribute or collection element and hands them to toObject. toObject builds each
 * REF on a StructDescriptor that createStructDescriptor makes once and caches in m_descriptor. The
 * reported type code is always OracleTypes.REF, whatever m_typeCode holds.
 */
using System;
using System.Runtime.Serialization;
using IKVM.Attributes;
using Connection = java.sql.Connection;
using ObjectInputStream = java.io.ObjectInputStream;
using ObjectOutputStream = java.io.ObjectOutputStream;
using Map = java.util.Map;
using DBError = oracle.jdbc.dbaccess.DBError;
using Datum = oracle.sql.Datum;
using REF = oracle.sql.REF;
using StructDescriptor = oracle.sql.StructDescriptor;

namespace oracle.jdbc.oracore
{
	// inside the namespace, so that oracle.jdbc.OracleConnection does not take the name first
	using OracleConnection = oracle.jdbc.@internal.OracleConnection;

	[Serializable]
	[Implements(new string[]{"java.io.Serializable"})]
	public class OracleTypeREF : OracleNamedType
	{
		// SerializationUID 
		internal const long serialVersionUID = 3186448715463064573L;

		[HideFromJava]
		internal virtual StructDescriptor createStructDescriptor()
		{
			// A descriptor cached earlier, including one passed to setDescriptor, is reused and
			// must be a StructDescriptor for the cast below.
			if (m_descriptor == null)
			{
				// A named or resolvable type is looked up by its full name; otherwise a new ADT
				// type is built from this type's parent and position.
				if (m_hasName || getFullName(false) != null)
				{
					m_descriptor = StructDescriptor.createDescriptor(m_fullName, m_conn);
				}
				else
				{
					OracleTypeADT otadt = new OracleTypeADT(getParent(), getOrder(), m_conn);
					m_descriptor = new StructDescriptor(otadt, m_conn);
				}
			}

			return (StructDescriptor) m_descriptor;
		}

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		[IKVM.Attributes.HideFromJava]
		protected internal override object toObject(byte[] barr, int i, Map m)
		{
			// Null or zero-length bytes decode to null for every style.
			if (barr == null || barr.Length == 0)
			{
				return null;
			}

			if (i == OracleType.STYLE_DATUM || i == OracleType.STYLE_JAVA)
			{
				StructDescriptor sdRef = createStructDescriptor();
				return new REF(sdRef, m_conn, barr);
			}
			else if (i == OracleType.STYLE_RAWBYTE)
			{
				return barr;
			}
			else
			{
				// Any other style, such as STYLE_INT, is reported as error 59.
				DBError.check_error(59, barr);
			}
			return null;
		}

		[IKVM.Attributes.HideFromJava]
		protected internal OracleTypeREF() : base()
		{
		}

		[HideFromJava]
		public OracleTypeREF(string str, OracleConnection oc) : base(str, oc)
		{
		}

		[HideFromJava]
		public OracleTypeREF(OracleTypeADT otadt, int i, OracleConnection oc) : base(otadt, i, oc)
		{
		}

		[HideFromJava]
		public override int getTypeCode()
		{
			return OracleTypes.REF;
		}

		// Serialization methods
		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.io.IOException", "java.lang.ClassNotFoundException"})]
		[IKVM.Attributes.HideFromJava]
		private void readObject(ObjectInputStream ois)
		{
		}

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		[IKVM.Attributes.HideFromJava]
		public override Datum toDatum(object obj, OracleConnection oc)
		{
			REF ref_Renamed = null;

			// Only REF instances are accepted, and they are returned unchanged; null gives null,
			// and anything else is error 59.
			if (obj != null)
			{
				if (obj is REF)
				{
					ref_Renamed = (REF) obj;
				}
				else
				{
					DBError.check_error(59, obj);
				}
			}
			return ref_Renamed;

		}

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		[IKVM.Attributes.HideFromJava]
		protected internal override object unpickle80rec(UnpickleContext uc, int i1, int i2, Map m)
		{
			switch (i1)
			{
				case OracleType.FORMAT_ADT_ATTR: 

					// A set null indicator in this type's null slot means there is no value.
					// Otherwise the read jumps to the LDS offset that parseTDSrec recorded for
					// this attribute.
					if (uc.is_null(null_offset))
					{
						return null;
					}

					uc.skip_to(uc.m_ldsOffsets[lds_offset]);

					if (i2 == OracleType.STYLE_SKIP)
					{
						// A skipped attribute still consumes KOPMAP_SB4, that is 4 bytes, from the
						// stream.
						uc.skip_bytes(OracleType.KOPMAP_SB4);
						return null;
					}

					// The pointer bytes are read inside a markAndSkip/reset pair on the context.
					uc.markAndSkip();
					byte[] barr1 = uc.read_ptrBytes();
					uc.reset();
					return toObject(barr1, i2, null);

				case OracleType.FORMAT_COLL_ELEM: 

					// A leading indicator byte with its low bit set marks a null element, and its
					// pointer bytes are skipped. For example, 0x01 gives null, while 0x00 falls
					// through to read the element.
					if ((uc.read_byte() & 1) == 1)
					{
						uc.skip_ptrBytes();
						return null;
					}
					goto case OracleType.FORMAT_COLL_ELEM_NO_INDICATOR;

				case OracleType.FORMAT_COLL_ELEM_NO_INDICATOR: 

					if (i2 == OracleType.STYLE_SKIP)
					{
						uc.skip_ptrBytes();
						return null;
					}
					else
					{
						barr1 = uc.read_ptrBytes();
						return toObject(barr1, i2, null);

					}

				default: 
					// Unknown formats raise error 1 with the format number in the message.
					DBError.throwSqlException(1, "format=" + i1);
					return null;
			}
		}

		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.io.IOException"})]
		[IKVM.Attributes.HideFromJava]
		private void writeObject(ObjectOutputStream oos)
		{
		}

		[HideFromJava]
		protected OracleTypeREF(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
