/*
 * Describes one database object type and converts its values to and from byte images. The type's
 * attribute tree is parsed from a type descriptor stream: parseTDS reads the header, parseTDSrec
 * gathers attribute types through getNextTypeObject, and applyTDSpatches resolves deferred entries
 * after the final end-of-ADT opcode. The layout offsets come from a downloaded layout buffer
 * (parseLDS) or are computed from the attribute sizes (generateLDS). Values are read in two image
 * formats. The 8.0 format has a null-indicator block plus data at the layout offsets (unpickle80).
 * The 8.1 format has a header, an optional prefix with type id and version, then attributes in
 * sequence (unpickle81). Writing always uses pickle81. Metadata, attribute types and names are
 * loaded lazily. Several getters call init or initMetadata through the connection, and m_status
 * bits record which kind of type this is and what the descriptor said.
 */
using System;

namespace oracle.jdbc.oracore
{
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	[SerializableAttribute]
	public class OracleTypeADT : OracleNamedType, java.io.Serializable.__Interface
	{
		// Set to true when parseTDSrec stops on KOPT_OP_ENDADT. From then on, getNextTypeObject no
		// longer asks the connection for the form of CLOB attributes.
		internal bool endOfAdt;

		// -1 until parseTDS reads the version byte. Values of 3 and above make parseTDS read the
		// trailer with the java-object, final and subtype flags.
		internal int m_tds_version;

		// -1 means unknown, and getTypeVersion and initMetadata then go to the server.
		// has_type_version treats only values above 1 as a real version, and unpickle81_prefix
		// sets 1 when an image carries none.
		internal int m_type_version;

		// Raw layout bytes. getLdsOffsetArray parses them for top-level types and calls init first
		// while they are null.
		internal byte[] m_LDS;

		// One offset per flattened attribute, filled by parseLDS or generateLDS. unpickle80 hands
		// it to the UnpickleContext so each type can jump to its data.
		internal long[] m_ldsOffsetArray;

		// -1 until generateLDSrec or parseLDS computes it.
		internal long m_fixedDataSize;

		// Largest alignment among the attributes, set only by generateLDSrec. It stays -1 when the
		// layout came from parseLDS.
		internal int m_alignmentReq;

		[System.NonSerialized]
		internal byte[] m_TDS;

		// One entry per top-level attribute. Null means not parsed yet, and several getters call
		// init in that case. parseTDS returns at once when it is already set.
		internal oracle.jdbc.oracore.OracleType[] m_attrTypes;

		// Filled together with m_attrTypeNames by initADTAttrNames. Attribute i (1-based) is at
		// index i - 1.
		internal string[] m_attrNames;

		// Each entry is the attribute type's owner and name joined by a dot.
		internal string[] m_attrTypeNames;

		// 0 means not yet fetched. getTDO_C_STATE asks the connection's DBAccess for it.
		public long tdo_c_state;

		// Type id bytes. pickle81_prefix writes them when needs_toid holds, and a null value makes
		// getTOID run initMetadata.
		internal byte[] m_toid;

		// Byte array that initEndianess reads the byte-order flag from. It is passed to attributes
		// for their layout size and alignment, and to child ADTs created while parsing.
		internal byte[] fdo;

		// Set only by the constructor that takes a type id; getCharSet returns it.
		internal int char_set_if;

		// Set only by the constructor that takes a type id; getCharSetForm returns it.
		internal int char_set_form;

		// Taken from fdo by initEndianess. It is passed to the 8.0 UnpickleContext and copied into
		// collection and UPT children before they parse.
		internal bool big_endian;

		// Flattened attribute count read by parseTDS. It sizes the offset array in parseLDS and
		// the two-bytes-per-attribute block skipped in the TDS trailer.
		internal int flattened_attr_num;

		[System.NonSerialized]
		internal StreamInfo m_tdsContext;

		[System.NonSerialized]
		internal int m_opcode;

		[System.NonSerialized]
		internal int idx;

		// Builds a type by name on a connection. m_status starts as S_TOP, the sizes and versions
		// use -1 as "not known yet", and nothing is loaded until a getter or init asks for it.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OracleTypeADT(string str, java.sql.Connection c)
			: base(str, (oracle.jdbc.@internal.OracleConnection)(object)c)
		{
			m_status = 1;
			m_tds_version = -1;
			endOfAdt = false;
			m_type_version = -1;
			m_LDS = null;
			m_ldsOffsetArray = null;
			m_fixedDataSize = -1;
			m_alignmentReq = -1;
			m_TDS = null;
			m_attrTypes = null;
			tdo_c_state = 0;
			m_toid = null;
			idx = 1;
		}

		// Unwraps a single-attribute wrapper. When the only attribute is a collection, or (with
		// S_ATTR_TDS set) a UPT whose real type is opaque, that inner type receives this type's
		// name, connection, TDS and version fields and is returned instead of this. Otherwise this
		// is returned. m_attrTypes must already be parsed. applyTDSpatches applies the result of
		// this call.
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual oracle.jdbc.oracore.OracleNamedType cleanup()
		{
			if (m_attrTypes.Length == 1)
			{
				if (m_attrTypes[0] is oracle.jdbc.oracore.OracleTypeCOLLECTION)
				{
					oracle.jdbc.oracore.OracleTypeCOLLECTION oracleTypeCOLLECTION = (oracle.jdbc.oracore.OracleTypeCOLLECTION)m_attrTypes[0];
					oracleTypeCOLLECTION.copy_properties(this);
					return oracleTypeCOLLECTION;
				}
				// The opaque case applies only when the descriptor's flag byte set S_ATTR_TDS in
				// parseTDS.
				if ((m_status & S_ATTR_TDS) != 0 && m_attrTypes[0] is oracle.jdbc.oracore.OracleTypeUPT && ((oracle.jdbc.oracore.OracleTypeUPT)m_attrTypes[0]).m_realType is oracle.jdbc.oracore.OracleTypeOPAQUE)
				{
					oracle.jdbc.oracore.OracleTypeOPAQUE oracleTypeOPAQUE = (oracle.jdbc.oracore.OracleTypeOPAQUE)((oracle.jdbc.oracore.OracleTypeUPT)m_attrTypes[0]).m_realType;
					oracleTypeOPAQUE.copy_properties(this);
					return oracleTypeOPAQUE;
				}
			}
			return this;
		}

		// Reads only far enough into an 8.1 image to find a type id. It returns null for non-8.1
		// images, collection images and images without a prefix. After the version it skips the
		// image length and the prefix length, then reads the prefix flags. Bit 4 is the same flag
		// pickle81_prefix sets when it writes a type id, and the 16 bytes after it are resolved to
		// a name with a query.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string getSubtypeName(java.sql.Connection c, byte[] barr, long l)
		{
			PickleContext pickleContext = new PickleContext(barr, l);
			byte b = pickleContext.readByte_pctx();
			if (!PickleContext.is81format_pctx(b) || PickleContext.isCollectionImage_pctx(b) || !PickleContext.hasPrefix_pctx(b))
			{
				return null;
			}
			if (!pickleContext.readAndCheckVersion_pctx())
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(1, "Image version is not recognized");
			}
			pickleContext.skipLength_pctx();
			pickleContext.skipLength_pctx();
			b = pickleContext.readByte_pctx();
			if ((b & 4) != 0)
			{
				byte[] barr2 = pickleContext.readBytes_pctx(16);
				return toid2typename(c, barr2);
			}
			return null;
		}

		// Resets m_status to S_TOP, so bits set earlier are cleared. It then stores the connection
		// and fetches metadata. If a TDS byte array is present by then, it is parsed from offset 0
		// and discarded with its stream context.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void init(oracle.jdbc.@internal.OracleConnection oc)
		{
			m_status = 1;
			m_conn = oc;
			initMetadata(oc);
			if (m_TDS != null)
			{
				parseTDS(m_TDS, 0);
				m_TDS = null;
				m_tdsContext = null;
			}
		}

		// Triggers init on first use, so the first call may run server round trips.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual oracle.jdbc.oracore.OracleType[] getAttrTypes()
		{
			if (m_attrTypes == null)
			{
				init(m_conn);
			}
			return m_attrTypes;
		}

		// True only after setEmbeddedADT, which getNextTypeObject calls for ADTs nested inside
		// another type's descriptor.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public virtual bool isEmbeddedADT()
		{
			int result;
			if ((m_status & S_EMBEDDED) == 0)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		// S_FINAL_TYPE comes from the TDS trailer for version 3 and above, and is always set for
		// older descriptor versions.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public virtual bool isFinalType()
		{
			int result;
			if ((m_status & S_FINAL_TYPE) == 0)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		// S_JAVA_OBJECT can come from the TDS trailer or from an embedded-ADT info opcode seen in
		// getNextTypeObject.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public virtual bool isJavaObject()
		{
			int result;
			if ((m_status & S_JAVA_OBJECT) == 0)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		// parseTDS sets S_SUB_TYPE when the last trailer byte is not 1.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public virtual bool isSubType()
		{
			int result;
			if ((m_status & S_SUB_TYPE) == 0)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		// The clone shares, not duplicates, the arrays of the original (attribute types, layout,
		// type id). Changing an element through one object is therefore seen through the other.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static OracleTypeADT shallow_clone(OracleTypeADT otadt)
		{
			OracleTypeADT clone = new OracleTypeADT();
			shallow_copy(otadt, clone);
			return clone;
		}

		// If the metadata fetch fails the exception is dropped, so callers can still get null.
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual byte[] getTOID()
		{
			try
			{
				if (m_toid == null)
				{
					initMetadata(m_conn);
				}
			}
			catch (java.sql.SQLException)
			{
			}
			return m_toid;
		}

		// Builds a type that knows its id, version and character set up front and has no
		// connection yet. The connection is passed as null through the named constructor.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OracleTypeADT(byte[] barr, int i1, int i2, short s, string str)
			: this(str, null)
		{
			m_toid = barr;
			m_type_version = i1;
			char_set_if = i2;
			char_set_form = s;
		}

		// The index is 1-based. The names are loaded by one catalogue query on first use, and an
		// index outside 1..count is reported through check_error.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string getAttributeName(int i)
		{
			if (m_attrNames == null)
			{
				initADTAttrNames();
			}
			lock (this)
			{
				if (i < 1 || i > m_attrNames.Length)
				{
					oracle.jdbc.dbaccess.DBError.check_error(1, "Invalid index");
				}
			}
			return m_attrNames[i - 1];
		}

		// The query in initADTAttrNames filters by schema and type name, so the full name is
		// resolved first when the type has none yet.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string getAttributeType(int i)
		{
			if (!m_hasName)
			{
				getFullName();
			}
			if (m_attrNames == null)
			{
				initADTAttrNames();
			}
			if (i < 1 || i > m_attrTypeNames.Length)
			{
				oracle.jdbc.dbaccess.DBError.check_error(1, "Invalid index");
			}
			return m_attrTypeNames[i - 1];
		}

		// Builds an instance with no name or connection and the same defaults as the other
		// constructors. It is meant to be filled by shallow_copy.
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal OracleTypeADT()
		{
			m_status = 1;
			m_tds_version = -1;
			endOfAdt = false;
			m_type_version = -1;
			m_LDS = null;
			m_ldsOffsetArray = null;
			m_fixedDataSize = -1;
			m_alignmentReq = -1;
			m_TDS = null;
			m_attrTypes = null;
			tdo_c_state = 0;
			m_toid = null;
			idx = 1;
		}

		// The byte array must be long enough for the header lookup in initEndianess, which sets
		// big_endian from it.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OracleTypeADT(string str, java.sql.Connection c, byte[] barr)
			: this(str, c)
		{
			fdo = barr;
			initEndianess(barr);
		}

		// Builds a nameless child identified by its parent and 1-based position. getNextTypeObject
		// uses it for embedded ADTs, and applyTDSpatches uses it for owners without a name.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OracleTypeADT(oracle.jdbc.oracore.OracleTypeADT otadt, int i, java.sql.Connection c)
			: base(otadt, i, (oracle.jdbc.@internal.OracleConnection)(object)c)
		{
			m_status = 1;
			m_tds_version = -1;
			endOfAdt = false;
			m_type_version = -1;
			m_LDS = null;
			m_ldsOffsetArray = null;
			m_fixedDataSize = -1;
			m_alignmentReq = -1;
			m_TDS = null;
			m_attrTypes = null;
			tdo_c_state = 0;
			m_toid = null;
			idx = 1;
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OracleTypeADT(oracle.jdbc.oracore.OracleTypeADT otadt, int i, java.sql.Connection c, byte[] barr)
			: this(otadt, i, c)
		{
			fdo = barr;
			initEndianess(barr);
		}

		// Picks the decoder from the first byte of the image. When its high bit (the 128 also used
		// as S_ATTR_TDS) is set, the image is read as 8.1 through a PickleContext. Otherwise it is
		// read as 8.0 with this type's byte order. Mode 1 asks for a full decode, and i selects
		// datum or object results. A null array gives null.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual oracle.sql.Datum _unlinearize(byte[] barr, long l, oracle.sql.Datum d, int i, java.util.Map m)
		{
			if (barr == null)
			{
				return null;
			}
			if (((sbyte)barr[0] & S_ATTR_TDS) > 0)
			{
				PickleContext pc = new PickleContext(barr, l);
				return unpickle81(pc, (oracle.sql.STRUCT)d, 1, i, m);
			}
			UnpickleContext unpickleContext = new UnpickleContext(barr, (int)l, null, null, big_endian);
			return unpickle80(unpickleContext, (oracle.sql.STRUCT)d, 1, i, m);
		}

		// Resolves the deferred entries that follow the end-of-ADT opcode. For each patch the
		// stream moves to the patch position. A SIMPLE_PATCH (1) parses one more type object and
		// applies it with the current opcode. A REGULAR_PATCH (0) builds the type named by the
		// patch's UPT type code. Any other patch type is reported through check_error.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void applyTDSpatches(StreamInfo si)
		{
			for (TDSPatch tDSPatch = si.getNextPatch(); tDSPatch != null; tDSPatch = si.getNextPatch())
			{
				si.moveToPatchPos(tDSPatch);
				int type = tDSPatch.getType();
				if (type != 0)
				{
					if (type != 1)
					{
						oracle.jdbc.dbaccess.DBError.check_error(47, "parseTDS");
						continue;
					}
					oracle.jdbc.oracore.OracleType nextTypeObject = getNextTypeObject(si);
					tDSPatch.apply(nextTypeObject, m_opcode);
				}
				else
				{
					// One byte at the patch position is consumed before the type is built; the
					// choice depends only on the code stored in the patch.
					si.readByte();
					int uptTypeCode = (sbyte)tDSPatch.getUptTypeCode();
					int typeCode = uptTypeCode;
					// Codes -6 and -5 both describe an ADT, KOTTCOPQ (58) an opaque type, and
					// every other code raises an error.
					if (typeCode != -6 && typeCode != -5)
					{
						if (typeCode != 58)
						{
							oracle.jdbc.dbaccess.DBError.throwSqlException(1);
							continue;
						}
						oracle.jdbc.oracore.OracleNamedType owner = tDSPatch.getOwner();
						oracle.jdbc.oracore.OracleTypeOPAQUE oracleTypeOPAQUE;
						// Owners with a name get a type looked up by full name; nameless owners
						// get a child at the same parent and position.
						if (owner.hasName())
						{
							oracleTypeOPAQUE = new oracle.jdbc.oracore.OracleTypeOPAQUE(owner.getFullName(), m_conn);
						}
						else
						{
							oracleTypeOPAQUE = new oracle.jdbc.oracore.OracleTypeOPAQUE(owner.getParent(), owner.getOrder(), m_conn);
						}
						oracleTypeOPAQUE.parseTDSrec(si);
						tDSPatch.apply(oracleTypeOPAQUE);
					}
					else
					{
						if (typeCode == -6)
						{
							// Only code -6 has a long before the nested descriptor, and it is
							// skipped.
							si.readLong();
						}
						oracle.jdbc.oracore.OracleNamedType owner = tDSPatch.getOwner();
						oracle.jdbc.oracore.OracleTypeADT oracleTypeADT;
						if (owner.hasName())
						{
							oracleTypeADT = new oracle.jdbc.oracore.OracleTypeADT(owner.getFullName(), m_conn, fdo);
						}
						else
						{
							oracleTypeADT = new oracle.jdbc.oracore.OracleTypeADT(owner.getParent(), owner.getOrder(), m_conn, fdo);
						}
						// Marked as a UPT ADT so getLdsOffsetArray computes its layout. It parses
						// from the absolute position within the same TDS bytes, and this stream
						// then moves forward by the child context's offset so both stay in step.
						// cleanup may replace it with a collection or opaque type before it is
						// applied.
						oracleTypeADT.setUptADT();
						oracleTypeADT.parseTDS(si.tds(), si.absolute_offset());
						si.skipBytes((int)oracleTypeADT.m_tdsContext.offset());
						tDSPatch.apply(oracleTypeADT.cleanup());
					}
				}
			}
		}

		// Copies naming, connection, raw TDS and LDS, type id, versions and byte order. Parsed
		// attribute types, layout offsets, m_status and lds_offset are not copied, so the target
		// keeps its own.
		internal virtual void copy_properties(oracle.jdbc.oracore.OracleTypeADT otadt)
		{
			m_fullName = otadt.m_fullName;
			m_schemaName = otadt.m_schemaName;
			m_typeName = otadt.m_typeName;
			m_hasName = otadt.m_hasName;
			m_parent = otadt.m_parent;
			m_idx = otadt.m_idx;
			m_conn = otadt.m_conn;
			m_LDS = otadt.m_LDS;
			m_TDS = otadt.m_TDS;
			m_toid = otadt.m_toid;
			fdo = otadt.fdo;
			m_tds_version = otadt.m_tds_version;
			m_type_version = otadt.m_type_version;
			tdo_c_state = otadt.tdo_c_state;
			null_offset = otadt.null_offset;
			big_endian = otadt.big_endian;
			endOfAdt = otadt.endOfAdt;
		}

		// The bytes may be null. Callers then fill the STRUCT later through setImage or
		// setDatumArray.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual oracle.sql.STRUCT createByteSTRUCT(oracle.sql.StructDescriptor sd, byte[] bytes)
		{
			if ((m_status & S_JAVA_OBJECT) != 0)
			{
				return new oracle.sql.JAVA_STRUCT(sd, bytes, m_conn);
			}
			return new oracle.sql.STRUCT(sd, bytes, m_conn);
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual oracle.sql.STRUCT createObjSTRUCT(oracle.sql.StructDescriptor sd, object[] attributes)
		{
			// Types flagged S_JAVA_OBJECT produce JAVA_STRUCT values; all others produce plain
			// STRUCT values.
			if ((m_status & S_JAVA_OBJECT) != 0)
			{
				return new oracle.sql.JAVA_STRUCT(sd, m_conn, attributes);
			}
			return new oracle.sql.STRUCT(sd, m_conn, attributes);
		}

		// Built once and cached in m_descriptor. A nameless type (getFullName(false) returns null)
		// gets a descriptor over a fresh child at the same parent and position. A named type gets
		// one looked up by full name.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual oracle.sql.StructDescriptor createStructDescriptor()
		{
			if (m_descriptor == null)
			{
				if (!m_hasName && getFullName(false) == null)
				{
					oracle.jdbc.oracore.OracleTypeADT oracleTypeADT = new oracle.jdbc.oracore.OracleTypeADT(getParent(), getOrder(), m_conn);
					m_descriptor = new oracle.sql.StructDescriptor(oracleTypeADT, m_conn);
				}
				else
				{
					m_descriptor = oracle.sql.StructDescriptor.createDescriptor(m_fullName, m_conn);
				}
			}
			return (oracle.sql.StructDescriptor)m_descriptor;
		}

		// Computes the flattened offsets recursively and stores them as longs. As a side effect,
		// generateLDSrec also sets m_alignmentReq and m_fixedDataSize.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void generateLDS()
		{
			java.util.Vector vector = generateLDSrec();
			m_ldsOffsetArray = new long[vector.size()];
			for (int i = 0; i < vector.size(); i++)
			{
				java.lang.Integer integer = (java.lang.Integer)vector.elementAt(i);
				m_ldsOffsetArray[i] = integer.longValue();
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string debugText()
		{
			java.io.StringWriter stringWriter = new java.io.StringWriter();
			java.io.PrintWriter printWriter = new java.io.PrintWriter(stringWriter);
			printWriter.println("OracleTypeADT = " + this);
			printWriter.println("m_fullName = " + m_fullName);
			printWriter.println("OracleType[] : ");
			if (m_attrTypes != null)
			{
				for (int i = 0; i < m_attrTypes.Length; i++)
				{
					printWriter.println("[" + i + "] = " + m_attrTypes[i]);
				}
			}
			else
			{
				printWriter.println("null");
			}
			printWriter.println("LDS : ");
			if (m_LDS != null)
			{
				printUnsignedByteArray(m_LDS, printWriter);
			}
			else
			{
				printWriter.println("null");
			}
			printWriter.println("TDS : ");
			if (m_TDS != null)
			{
				printUnsignedByteArray(m_TDS, printWriter);
			}
			else
			{
				printWriter.println("null");
			}
			printWriter.println("toid : ");
			if (m_toid != null)
			{
				printUnsignedByteArray(m_toid, printWriter);
			}
			else
			{
				printWriter.println("null");
			}
			printWriter.println("fdo : ");
			if (fdo != null)
			{
				printUnsignedByteArray(fdo, printWriter);
			}
			else
			{
				printWriter.println("null");
			}
			printWriter.println("tds version : " + m_tds_version);
			printWriter.println("type version : " + m_type_version);
			printWriter.println("type version : " + m_type_version);
			printWriter.println("big_endian : " + ((!big_endian) ? "false" : "true"));
			printWriter.println("opcode : " + m_opcode);
			printWriter.println("tdo_c_state : " + tdo_c_state);
			return stringWriter.toString();
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string getAttributeName(int i, bool b)
		{
			if (b)
			{
				return getAttributeName(i);
			}
			if (i < 1 || (m_attrNames != null && i > m_attrNames.Length))
			{
				oracle.jdbc.dbaccess.DBError.check_error(1, "Invalid index");
			}
			if (m_attrNames != null)
			{
				return m_attrNames[i - 1];
			}
			return null;
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string getAttributeType(int i, bool b)
		{
			if (b)
			{
				return getAttributeType(i);
			}
			if (i < 1 || (m_attrTypeNames != null && i > m_attrTypeNames.Length))
			{
				oracle.jdbc.dbaccess.DBError.check_error(1, "Invalid index");
			}
			if (m_attrTypeNames != null)
			{
				return m_attrTypeNames[i - 1];
			}
			return null;
		}

		public virtual int getCharSet()
		{
			return this.char_set_if;
		}

		public virtual int getCharSetForm()
		{
			return this.char_set_form;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long getFIXED_DATA_SIZE()
		{
			try
			{
				return this.getFixedDataSize();
			}
			catch (java.sql.SQLException)
			{
			}
			return 0L;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int getImageFormatVersion()
		{
			return PickleContext.KOPI20_VERSION;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long[] getLDS_OFFSET_ARRAY()
		{
			try
			{
				return this.getLdsOffsetArray();
			}
			catch (java.sql.SQLException)
			{
			}
			return null;
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual long[] getLdsOffsetArray()
		{
			if (m_ldsOffsetArray == null && m_conn != null)
			{
				if ((m_status & S_TOP) != 0)
				{
					if (m_LDS == null)
					{
						init(m_conn);
					}
					parseLDS(new java.io.ByteArrayInputStream(m_LDS));
				}
				else
				{
					if (isEmbeddedADT() || isUptADT())
					{
						generateLDS();
					}
					else
					{
						oracle.jdbc.dbaccess.DBError.throwSqlException(1);
					}
				}
			}
			return this.m_ldsOffsetArray;
		}

		// Lays out all attributes in order. A nested plain ADT (not a collection or UPT) adds
		// every one of its own flattened offsets. Any other attribute adds one offset. With no
		// attributes the result is empty and both size and alignment become 0.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private java.util.Vector generateLDSrec()
		{
			// offset is the running byte offset of the next attribute and maxAlignment the largest alignment
			// seen; both are saved as the alignment and fixed size of this type.
			int offset = 0;
			int maxAlignment = 0;
			java.util.Vector vector = new java.util.Vector();
			int attrCount = getNumAttrs();
			for (int i = 0; i < attrCount; i++)
			{
				java.util.Vector vector2 = null;
				oracle.jdbc.oracore.OracleType attrTypeAt = getAttrTypeAt(i);
				int alignment;
				int attrSize;
				// The nested call must come first, because getAlignmentReq and getFixedDataSize
				// return values that the call itself sets.
				if (attrTypeAt is oracle.jdbc.oracore.OracleTypeADT && !(attrTypeAt is oracle.jdbc.oracore.OracleTypeCOLLECTION) && !(attrTypeAt is oracle.jdbc.oracore.OracleTypeUPT))
				{
					vector2 = ((oracle.jdbc.oracore.OracleTypeADT)attrTypeAt).generateLDSrec();
					alignment = ((oracle.jdbc.oracore.OracleTypeADT)attrTypeAt).getAlignmentReq();
					attrSize = (int)((oracle.jdbc.oracore.OracleTypeADT)attrTypeAt).getFixedDataSize();
				}
				else
				{
					attrSize = attrTypeAt.getSizeLDS(fdo);
					alignment = attrTypeAt.getAlignLDS(fdo);
				}
				// Rounding happens only when the offset has bits in common with the alignment
				// value. With offset = 5 and alignment = 3, 5 & 3 = 1, so LDSRound is called.
				if ((offset & alignment) > 0)
				{
					offset = Util.LDSRound(offset, alignment);
				}
				// Nested offsets are relative to the nested type's start. An inner list {0, 4}
				// placed at offset 8 therefore adds 8 and 12.
				if (attrTypeAt is oracle.jdbc.oracore.OracleTypeADT && !(attrTypeAt is oracle.jdbc.oracore.OracleTypeCOLLECTION) && !(attrTypeAt is oracle.jdbc.oracore.OracleTypeUPT))
				{
					int index = 0;
					while (index < vector2.size())
					{
						java.lang.Integer integer = (java.lang.Integer)vector2.elementAt(index);
						vector.addElement(new java.lang.Integer(integer.intValue() + offset));
						index++;
					}
				}
				else
				{
					vector.addElement(new java.lang.Integer(offset));
				}
				// The next attribute starts right after this one. A nested ADT advances by its
				// whole fixed size, inner padding included.
				offset += attrSize;
				if (alignment > maxAlignment)
				{
					maxAlignment = alignment;
				}
			}
			// The total size is rounded by the largest alignment seen, so repeated instances keep
			// that alignment.
			if ((offset & maxAlignment) > 0)
			{
				offset = Util.LDSRound(offset, maxAlignment);
			}
			m_alignmentReq = maxAlignment;
			m_fixedDataSize = offset;
			return vector;
		}

		// Stays -1 until generateLDSrec has run for this type.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public virtual int getAlignmentReq()
		{
			return this.m_alignmentReq;
		}

		// The index is 0-based, unlike getAttributeName. init runs only when a connection is
		// present.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual oracle.jdbc.oracore.OracleType getAttrTypeAt(int i)
		{
			if (m_attrTypes == null && m_conn != null)
			{
				init(m_conn);
			}
			return m_attrTypes[i];
		}

		// Stays -1 until generateLDSrec or parseLDS fills it.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public virtual long getFixedDataSize()
		{
			return this.m_fixedDataSize;
		}

		// Reads the next attribute's opcode and builds its type. Subtype markers are skipped. An
		// embedded-ADT info opcode carries one flag byte that can set S_JAVA_OBJECT on this type,
		// and the loop then reads on. Each built type parses its own part of the stream and
		// advances idx. End opcodes return null, which ends parseTDSrec's loop.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		internal virtual oracle.jdbc.oracore.OracleType getNextTypeObject(StreamInfo si)
		{
			while (true)
			{
				m_opcode = (sbyte)si.readByte();
				if (m_opcode == KOPT_OP_SUBTYPE_MARKER)
				{
					continue;
				}
				if (m_opcode != KOPT_OP_EMBADT_INFO)
				{
					break;
				}
				int b = (sbyte)si.readByte();
				if (si.isJavaObject(3, (byte)b))
				{
					setStatusBits(S_JAVA_OBJECT);
				}
			}
			switch (m_opcode)
			{
				// Opcodes match the KOPM_OTS constants: 2 DATE, 1 and 7 CHAR and VARCHAR2, 3/6/4
				// DECIMAL, NUMBER and DOUBLE, and so on. Only the opcodes listed here are
				// supported.
				case 2:
				{
					oracle.jdbc.oracore.OracleTypeDATE oracleTypeDATE = new oracle.jdbc.oracore.OracleTypeDATE();
					oracleTypeDATE.parseTDSrec(si);
					idx++;
					return oracleTypeDATE;
				}
				case 1:
				{
					// Opcodes 1 and 7 both build OracleTypeCHAR and differ only in the constructor
					// argument.
					oracle.jdbc.oracore.OracleTypeCHAR oracleTypeCHAR = new oracle.jdbc.oracore.OracleTypeCHAR(m_conn, 1);
					oracleTypeCHAR.parseTDSrec(si);
					idx++;
					return oracleTypeCHAR;
				}
				case 39:
				{
					// The embedded child is registered under this parent at position idx, and its
					// parseTDSrec reads on until its own end-of-embedded-ADT opcode.
					oracle.jdbc.oracore.OracleTypeADT oracleTypeADT = new oracle.jdbc.oracore.OracleTypeADT(this, idx, m_conn, fdo);
					oracleTypeADT.setEmbeddedADT();
					oracleTypeADT.parseTDSrec(si);
					idx++;
					return oracleTypeADT;
				}
				case 40:
				// KOPT_OP_ENDEMBADT (40) and KOPT_OP_ENDADT (42) end the attribute list. m_opcode
				// keeps which one it was for parseTDSrec.
				case 42:
					return null;
				case 7:
				{
					oracle.jdbc.oracore.OracleTypeCHAR oracleTypeCHAR = new oracle.jdbc.oracore.OracleTypeCHAR(m_conn, 12);
					oracleTypeCHAR.parseTDSrec(si);
					idx++;
					return oracleTypeCHAR;
				}
				case 3:
				{
					// The three numeric opcodes share OracleTypeNUMBER and differ only in the
					// constructor argument.
					oracle.jdbc.oracore.OracleTypeNUMBER oracleTypeNUMBER = new oracle.jdbc.oracore.OracleTypeNUMBER(3);
					oracleTypeNUMBER.parseTDSrec(si);
					idx++;
					return oracleTypeNUMBER;
				}
				case 6:
				{
					oracle.jdbc.oracore.OracleTypeNUMBER oracleTypeNUMBER = new oracle.jdbc.oracore.OracleTypeNUMBER(2);
					oracleTypeNUMBER.parseTDSrec(si);
					idx++;
					return oracleTypeNUMBER;
				}
				case 4:
				{
					oracle.jdbc.oracore.OracleTypeNUMBER oracleTypeNUMBER = new oracle.jdbc.oracore.OracleTypeNUMBER(8);
					oracleTypeNUMBER.parseTDSrec(si);
					idx++;
					return oracleTypeNUMBER;
				}
				case 5:
				{
					oracle.jdbc.oracore.OracleTypeFLOAT oracleTypeFLOAT = new oracle.jdbc.oracore.OracleTypeFLOAT();
					oracleTypeFLOAT.parseTDSrec(si);
					idx++;
					return oracleTypeFLOAT;
				}
				case 8:
				{
					oracle.jdbc.oracore.OracleTypeSINT32 oracleTypeSINT = new oracle.jdbc.oracore.OracleTypeSINT32();
					oracleTypeSINT.parseTDSrec(si);
					idx++;
					return oracleTypeSINT;
				}
				case 9:
				{
					// References keep their parent and position so their target type can be found
					// later.
					oracle.jdbc.oracore.OracleTypeREF oracleTypeREF = new oracle.jdbc.oracore.OracleTypeREF(this, idx, m_conn);
					oracleTypeREF.parseTDSrec(si);
					idx++;
					return oracleTypeREF;
				}
				case 31:
				{
					oracle.jdbc.oracore.OracleTypeBFILE oracleTypeBFILE = new oracle.jdbc.oracore.OracleTypeBFILE(m_conn);
					oracleTypeBFILE.parseTDSrec(si);
					idx++;
					return oracleTypeBFILE;
				}
				case 19:
				{
					oracle.jdbc.oracore.OracleTypeRAW oracleTypeRAW = new oracle.jdbc.oracore.OracleTypeRAW();
					oracleTypeRAW.parseTDSrec(si);
					idx++;
					return oracleTypeRAW;
				}
				case 29:
				{
					oracle.jdbc.oracore.OracleTypeCLOB oracleTypeCLOB = new oracle.jdbc.oracore.OracleTypeCLOB(m_conn);
					oracleTypeCLOB.parseTDSrec(si);
					// Before the ADT end and with a type name known, the connection is asked for
					// the CLOB's form. This happens before idx++, so the position matches this
					// attribute.
					if (m_typeName != null && !endOfAdt)
					{
						m_conn.getDBAccess().getForm(this, oracleTypeCLOB, idx);
					}
					idx++;
					return oracleTypeCLOB;
				}
				case 30:
				{
					oracle.jdbc.oracore.OracleTypeBLOB oracleTypeBLOB = new oracle.jdbc.oracore.OracleTypeBLOB(m_conn);
					oracleTypeBLOB.parseTDSrec(si);
					idx++;
					return oracleTypeBLOB;
				}
				case 24:
				{
					oracle.jdbc.oracore.OracleTypeINTERVAL oracleTypeINTERVAL = new oracle.jdbc.oracore.OracleTypeINTERVAL(m_conn);
					oracleTypeINTERVAL.parseTDSrec(si);
					idx++;
					return oracleTypeINTERVAL;
				}
				case 28:
				{
					oracle.jdbc.oracore.OracleTypeCOLLECTION oracleTypeCOLLECTION = new oracle.jdbc.oracore.OracleTypeCOLLECTION(this, idx, m_conn);
					// Byte order is copied before parsing, since the child may read size fields
					// while it parses.
					oracleTypeCOLLECTION.big_endian = big_endian;
					oracleTypeCOLLECTION.parseTDSrec(si);
					idx++;
					return oracleTypeCOLLECTION;
				}
				case 27:
				{
					oracle.jdbc.oracore.OracleTypeUPT oracleTypeUPT = new oracle.jdbc.oracore.OracleTypeUPT(this, idx, m_conn);
					oracleTypeUPT.big_endian = big_endian;
					oracleTypeUPT.parseTDSrec(si);
					idx++;
					return oracleTypeUPT;
				}
				default:
					// An unknown opcode is reported through check_error. Returning null also ends
					// the caller's loop.
					oracle.jdbc.dbaccess.DBError.check_error(48, "get_next_type");
					return null;
			}
		}

		// Triggers init on first use when a connection is available.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int getNumAttrs()
		{
			if (m_attrTypes == null && m_conn != null)
			{
				init(m_conn);
			}
			return m_attrTypes.Length;
		}

		// A top-level type that lacks S_HAS_METADATA is initialised first.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int getStatus()
		{
			if ((m_status & S_TOP) != 0 && (m_status & S_HAS_METADATA) == 0)
			{
				init(m_conn);
			}
			return this.m_status;
		}

		// Both -1 (unknown) and 1 count as having no version.
		private bool has_type_version()
		{
			return m_type_version > 1;
		}

		// Loads names and type names with one query, locking the connection and then this object.
		// The null check inside the locks keeps two threads from loading twice. Own types are read
		// from USER_TYPE_ATTRS, where the schema matches the user name ignoring case; others are
		// read from ALL_TYPE_ATTRS. The arrays are sized from m_attrTypes, so it must be parsed
		// first.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void initADTAttrNames()
		{
			lock (m_conn)
			{
				lock (this)
				{
					if (m_attrNames == null)
					{
						java.sql.PreparedStatement preparedStatement;
						if (java.lang.String.instancehelper_equalsIgnoreCase(m_schemaName, m_conn.getUserName()))
						{
							preparedStatement = m_conn.prepareStatement("SELECT ATTR_NO, ATTR_NAME, ATTR_TYPE_NAME, ATTR_TYPE_OWNER FROM USER_TYPE_ATTRS WHERE TYPE_NAME = ? ORDER BY ATTR_NO");
							preparedStatement.setString(1, m_typeName);
						}
						else
						{
							preparedStatement = m_conn.prepareStatement("SELECT ATTR_NO, ATTR_NAME, ATTR_TYPE_NAME, ATTR_TYPE_OWNER FROM ALL_TYPE_ATTRS WHERE OWNER = ? AND TYPE_NAME = ? ORDER BY ATTR_NO");
							preparedStatement.setString(1, m_schemaName);
							preparedStatement.setString(2, m_typeName);
						}
						java.sql.ResultSet resultSet = preparedStatement.executeQuery();
						string[] attrNames = new string[m_attrTypes.Length];
						string[] typeNames = new string[m_attrTypes.Length];
						int index = 0;
						while (resultSet.next())
						{
							// Rows must number 1, 2, 3 in order; a gap or repeat is reported
							// through check_error.
							if (resultSet.getInt(1) != index + 1)
							{
								oracle.jdbc.dbaccess.DBError.check_error(1, "inconsistent ADT attribute");
							}
							attrNames[index] = resultSet.getString(2);
							typeNames[index] = new java.lang.StringBuffer(java.lang.String.valueOf(resultSet.getString(4))).append(".").append(resultSet.getString(3)).toString();
							index++;
						}
						resultSet.close();
						preparedStatement.close();
						// m_attrNames is the field other methods test for null, so it is published
						// last, after the type names are in place.
						m_attrTypeNames = typeNames;
						m_attrNames = attrNames;
					}
				}
			}
		}

		// big_endian is true when bit 16 of the flag byte is set.
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void initEndianess(byte[] barr)
		{
			int[] unsignedBytes = Util.toJavaUnsignedBytes(barr);
			// The flag byte sits at a place given by two length bytes in the header: with unsignedBytes[5]
			// = 2 and unsignedBytes[6] = 4 the index is 6 + 2 + 4 + 5 = 17.
			int endianByte = unsignedBytes[6 + unsignedBytes[5] + unsignedBytes[6] + 5];
			int endianBit = (sbyte)(endianByte & 16);
			if (endianBit < 0)
			{
				endianBit += 256;
			}
			big_endian = endianBit > 0;
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public virtual bool isUptADT()
		{
			int result;
			if ((m_status & S_UPT_ADT) == 0)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		// First ANDs with the mask, then ORs in the new bits. With mask -16 and status 1, (1 &
		// -16) = 0 and 0 | 2 = 2.
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private void maskAndSetStatusBits(int mask, int newStatus)
		{
			this.m_status &= mask;
			this.m_status |= newStatus;
		}

		// The id can be left out only for a final type that is not a subtype and has no version
		// above 1. Status S_TOP | S_FINAL_TYPE with version 1 gives false; every other case gives
		// true.
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool needs_toid()
		{
			int result;
			if ((m_status & S_SUB_TYPE) == 0 && (m_status & S_FINAL_TYPE) != 0 && !has_type_version())
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		// The first long is read and discarded, the second is the fixed data size, then one long
		// per flattened attribute. flattened_attr_num comes from parseTDS, so the descriptor must
		// be parsed before this runs.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual void parseLDS(java.io.InputStream ips)
		{
			Util.read_long(ips);
			m_fixedDataSize = Util.read_long(ips);
			m_ldsOffsetArray = new long[flattened_attr_num];
			for (int i = 0; i < flattened_attr_num; i++)
			{
				m_ldsOffsetArray[i] = Util.read_long(ips);
			}
		}

		// Parses a whole top-level descriptor once; a second call returns at once. It reads the
		// header, then the ADT body through parseTDSrec, then, for version 3 and later, the
		// trailer with type flags. It ends by moving the stream to the end given by the leading
		// length.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual void parseTDS(byte[] barr, long l)
		{
			if (m_attrTypes != null)
			{
				return;
			}
			m_tdsContext = new StreamInfo(barr, l);
			// The first long is the length of the whole description counted from the current
			// offset, so endOffset marks its end; the method jumps there at the end whatever the
			// attribute parsing consumed.
			long endOffset = m_tdsContext.readLong() + m_tdsContext.offset();
			// The first opcode must be KOPT_OP_VERSION (38).
			m_tdsContext.checkNextByte(38);
			m_tds_version = (sbyte)m_tdsContext.readByte();
			m_tdsContext.skipBytes(2);
			flattened_attr_num = m_tdsContext.readShort();
			// Only a flag byte of 255 sets S_ATTR_TDS.
			if ((m_tdsContext.readByte() & 255) == 255)
			{
				setStatusBits(S_ATTR_TDS);
			}
			// n is the position of the start-ADT opcode, which the trailer position is computed
			// from.
			long n = m_tdsContext.offset();
			m_tdsContext.checkNextByte(KOPT_OP_STARTADT);
			// A nonzero short after the start opcode is reported through check_error.
			if (m_tdsContext.readShort() != 0)
			{
				oracle.jdbc.dbaccess.DBError.check_error(47, "parseTDS");
			}
			// adtLength is measured from n, the offset just before the start-ADT opcode; for version 3
			// and later the trailer is read at n + adtLength + 2.
			long adtLength = m_tdsContext.readLong();
			parseTDSrec(m_tdsContext);
			// The trailer skips two bytes per flattened attribute. It then reads one flag byte,
			// which StreamInfo checks for java-object and final, and one byte that marks a subtype
			// unless it is 1.
			if (m_tds_version >= 3)
			{
				m_tdsContext.skip_to(n + adtLength + 2L);
				m_tdsContext.skipBytes(2 * flattened_attr_num);
				int b2 = (sbyte)m_tdsContext.readByte();
				if (m_tdsContext.isJavaObject(m_tds_version, (byte)b2))
				{
					setStatusBits(S_JAVA_OBJECT);
				}
				if (m_tdsContext.isFinalType(m_tds_version, (byte)b2))
				{
					setStatusBits(S_FINAL_TYPE);
				}
				if ((sbyte)m_tdsContext.readByte() != 1)
				{
					setStatusBits(S_SUB_TYPE);
				}
			}
			else
			{
				// Descriptors before version 3 have no trailer, and the type is treated as final.
				setStatusBits(S_FINAL_TYPE);
			}
			m_tdsContext.skip_to(endOffset);
		}

		// Takes this type's null slot and layout slot from the stream's shared counters and
		// advances the null counter by one before the children take theirs. It then collects
		// attribute types until getNextTypeObject returns null. Only a top-level end
		// (KOPT_OP_ENDADT) triggers patch resolution.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void parseTDSrec(StreamInfo si)
		{
			java.util.Vector vector = new java.util.Vector(5);
			null_offset = si.null_offset;
			lds_offset = si.lds_offset;
			si.null_offset++;
			idx = 1;
			oracle.jdbc.oracore.OracleType attrType;
			while ((attrType = getNextTypeObject(si)) != null)
			{
				vector.addElement(attrType);
			}
			if (m_opcode == KOPT_OP_ENDADT)
			{
				endOfAdt = true;
				applyTDSpatches(si);
			}
			m_attrTypes = new oracle.jdbc.oracore.OracleType[vector.size()];
			vector.copyInto(m_attrTypes);
		}

		// Propagates the connection to every attribute type; m_attrTypes must be parsed first.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override void setConnection(oracle.jdbc.@internal.OracleConnection oc)
		{
			m_conn = oc;
			for (int i = 0; i < m_attrTypes.Length; i++)
			{
				m_attrTypes[i].setConnection(oc);
			}
		}

		// Writes header, prefix and attributes, then patches the image length two bytes past the
		// start with the sum of the sizes each step reports. If these are 6, 18 and 40, the stored
		// length is 64.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override int pickle81(PickleContext pc, oracle.sql.Datum d)
		{
			int lengthOffset = pc.offset() + 2;
			int length = 0;
			length += pc.writeImageHeader_pctx(shouldHavePrefix());
			length += pickle81_prefix(pc);
			length += pickle81rec(pc, d, 0);
			pc.patchImageLen_pctx(lengthOffset, length);
			return length;
		}

		// The finished bytes are also handed to the datum through setShareBytes, so it keeps its
		// own image.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual byte[] pickle81(oracle.sql.Datum d)
		{
			PickleContext pickleContext = new PickleContext();
			pickleContext.initStream_pctx();
			pickle81(pickleContext, d);
			byte[] image = pickleContext.stream2bytes_pctx();
			d.setShareBytes(image);
			return image;
		}

		// Writes the type prefix when shouldHavePrefix holds. The length counts the flag byte, the
		// type id and the version's length encoding: one byte up to KOPI20_LN_MAXV, otherwise
		// five. With a 16-byte id and a small version, the length is 1 + 16 + 1 = 18 and the flags
		// are 1 | 4 | 16 = 21. unpickle81_prefix reads the same layout back.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual int pickle81_prefix(PickleContext pc)
		{
			if (shouldHavePrefix())
			{
				int prefixFlags = 1;
				int prefixLength = 1;
				if (needs_toid())
				{
					// getTOID may fetch metadata here, which also fills m_toid for the write
					// further down.
					prefixLength += getTOID().Length;
					prefixFlags |= 4;
				}
				if (has_type_version())
				{
					prefixFlags |= 16;
					if (m_type_version > PickleContext.KOPI20_LN_MAXV)
					{
						prefixLength += 5;
					}
					else
					{
						prefixLength++;
					}
				}
				// The returned count includes the bytes of the length field itself.
				int written = pc.writeLength_pctx(prefixLength);
				written += pc.write_data_pctx((byte)prefixFlags);
				if (needs_toid())
				{
					written += pc.write_data_pctx(m_toid);
				}
				if (has_type_version())
				{
					written += pc.writeLength_pctx(m_type_version);
				}
				return written;
			}
			return 0;
		}

		// Writes a STRUCT's attributes in order. A first attribute that is a plain nested ADT is
		// written inline with the nesting depth raised by one. If it is null, it becomes an
		// embedded null carrying the depth, or an atomic null at depth 0. For example, at depth 0
		// a non-null nested A is written with flag 1, and a null ADT as A's first attribute
		// becomes writeIEmbNull(1). Later attributes are written on their own. The attribute count
		// comes from the value, not from getNumAttrs.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int pickle81rec(PickleContext pc, oracle.sql.Datum ddata, int flag)
		{
			int written = 0;
			oracle.sql.Datum[] oracleAttributes = ((oracle.sql.STRUCT)ddata).getOracleAttributes();
			int attrCount = oracleAttributes.Length;
			int index = 0;
			oracle.jdbc.oracore.OracleType attrTypeAt = getAttrTypeAt(0);
			if (attrTypeAt is oracle.jdbc.oracore.OracleTypeADT && !(attrTypeAt is oracle.jdbc.oracore.OracleTypeCOLLECTION) && !(attrTypeAt is oracle.jdbc.oracore.OracleTypeUPT))
			{
				index = 1;
				if (oracleAttributes[0] == null)
				{
					if (flag > 0)
					{
						written += pc.writeIEmbNull_pctx((byte)flag);
					}
					else
					{
						written += pc.writeAtomicNull_pctx();
					}
				}
				else
				{
					written += ((oracle.jdbc.oracore.OracleTypeADT)attrTypeAt).pickle81rec(pc, oracleAttributes[0], flag + 1);
				}
			}
			// index starts at 1 when the first attribute was written above, so it is not written
			// twice.
			while (index < attrCount)
			{
				attrTypeAt = getAttrTypeAt(index);
				if (oracleAttributes[index] == null)
				{
					// Null ADT attributes are written as atomic nulls, and null attributes of any
					// other type as element nulls.
					if (attrTypeAt is oracle.jdbc.oracore.OracleTypeADT && !(attrTypeAt is oracle.jdbc.oracore.OracleTypeCOLLECTION) && !(attrTypeAt is oracle.jdbc.oracore.OracleTypeUPT))
					{
						written += pc.writeAtomicNull_pctx();
					}
					else
					{
						written += pc.writeEltNull_pctx();
					}
				}
				else
				{
					if (attrTypeAt is oracle.jdbc.oracore.OracleTypeADT && !(attrTypeAt is oracle.jdbc.oracore.OracleTypeCOLLECTION) && !(attrTypeAt is oracle.jdbc.oracore.OracleTypeUPT))
					{
						written += ((oracle.jdbc.oracore.OracleTypeADT)attrTypeAt).pickle81rec(pc, oracleAttributes[index], 1);
					}
					else
					{
						written += attrTypeAt.pickle81(pc, oracleAttributes[index]);
					}
				}
				index++;
			}
			return written;
		}

		// Prints every byte twice as unsigned values, once in hexadecimal and once in decimal,
		// each on its own line.
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void printUnsignedByteArray(byte[] barr, java.io.PrintWriter ps)
		{
			int length = barr.Length;
			int[] unsignedBytes = Util.toJavaUnsignedBytes(barr);
			for (int i = 0; i < length; i++)
			{
				ps.print("0x" + java.lang.Integer.toHexString(unsignedBytes[i]) + " ");
			}
			ps.println();
			for (int i = 0; i < length; i++)
			{
				ps.print(new java.lang.StringBuffer(java.lang.String.valueOf(unsignedBytes[i])).append(" ").toString());
			}
			ps.println();
		}

		// Clears the low four status bits (including S_TOP and S_UPT_ADT) before setting
		// S_EMBEDDED, so a type is embedded, UPT or top-level, never two of these.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual void setEmbeddedADT()
		{
			this.maskAndSetStatusBits(-16, S_EMBEDDED);
		}

		// Only adds bits and never clears any.
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private void setStatusBits(int newStatus)
		{
			this.m_status |= newStatus;
		}

		// Like setEmbeddedADT, clears the low four bits first and then sets S_UPT_ADT.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual void setUptADT()
		{
			this.maskAndSetStatusBits(-16, S_UPT_ADT);
		}

		// Copies every field, parse state included, by reference. Both objects then share the same
		// arrays and descriptor.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public static void shallow_copy(oracle.jdbc.oracore.OracleTypeADT otadt1, oracle.jdbc.oracore.OracleTypeADT otadt2)
		{
			otadt2.m_conn = otadt1.m_conn;
			otadt2.m_hasName = otadt1.m_hasName;
			otadt2.m_fullName = otadt1.m_fullName;
			otadt2.m_schemaName = otadt1.m_schemaName;
			otadt2.m_typeName = otadt1.m_typeName;
			otadt2.m_parent = otadt1.m_parent;
			otadt2.m_idx = otadt1.m_idx;
			otadt2.m_descriptor = otadt1.m_descriptor;
			otadt2.m_status = otadt1.m_status;
			otadt2.null_offset = otadt1.null_offset;
			otadt2.lds_offset = otadt1.lds_offset;
			otadt2.size_for_lds = otadt1.size_for_lds;
			otadt2.align_for_lds = otadt1.align_for_lds;
			otadt2.m_typeCode = otadt1.m_typeCode;
			otadt2.m_dbtypeCode = otadt1.m_dbtypeCode;
			otadt2.m_tds_version = otadt1.m_tds_version;
			otadt2.m_type_version = otadt1.m_type_version;
			otadt2.m_LDS = otadt1.m_LDS;
			otadt2.m_ldsOffsetArray = otadt1.m_ldsOffsetArray;
			otadt2.m_fixedDataSize = otadt1.m_fixedDataSize;
			otadt2.m_alignmentReq = otadt1.m_alignmentReq;
			otadt2.m_TDS = otadt1.m_TDS;
			otadt2.m_attrTypes = otadt1.m_attrTypes;
			otadt2.tdo_c_state = otadt1.tdo_c_state;
			otadt2.m_toid = otadt1.m_toid;
			otadt2.fdo = otadt1.fdo;
			otadt2.char_set_if = otadt1.char_set_if;
			otadt2.char_set_form = otadt1.char_set_form;
			otadt2.big_endian = otadt1.big_endian;
			otadt2.flattened_attr_num = otadt1.flattened_attr_num;
			otadt2.m_tdsContext = otadt1.m_tdsContext;
			otadt2.m_status = otadt1.m_status;
			otadt2.m_attrNames = otadt1.m_attrNames;
			otadt2.m_attrTypeNames = otadt1.m_attrTypeNames;
			otadt2.m_opcode = otadt1.m_opcode;
			otadt2.idx = otadt1.idx;
		}

		// needs_toid is true whenever a version above 1 exists, so this equals needs_toid. A
		// prefix with a version therefore always carries the id as well.
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool shouldHavePrefix()
		{
			int result;
			if (!has_type_version() && !needs_toid())
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OracleTypeADT(string str)
			: this(str, null)
		{
		}

		// STRUCT values pass through unchanged. SQLData and ObjectData values are converted by
		// STRUCT.toSTRUCT. An object array becomes a STRUCT over this type's descriptor. Other
		// kinds are reported through check_error, and null gives null.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override oracle.sql.Datum toDatum(object obj, oracle.jdbc.@internal.OracleConnection oc)
		{
			if (obj != null)
			{
				if (obj is oracle.sql.STRUCT)
				{
					return (oracle.sql.STRUCT)obj;
				}
				if (obj is java.sql.SQLData || obj is oracle.jdbc.@internal.ObjectData)
				{
					return oracle.sql.STRUCT.toSTRUCT(obj, oc);
				}
				if (obj is object[])
				{
					oracle.sql.StructDescriptor structDescriptor = createStructDescriptor();
					return createObjSTRUCT(structDescriptor, (object[])obj);
				}
				oracle.jdbc.dbaccess.DBError.check_error(59, obj);
			}
			return null;
		}

		// Mode 1 returns the STRUCT itself. Mode 2 converts it with the type map and keeps null as
		// null. Any other mode raises an error.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object toObject(oracle.sql.STRUCT results, int i2, java.util.Map m)
		{
			switch (i2)
			{
				case 1:
					return results;
				case 2:
					if (results != null)
					{
						return results.toJdbc(m);
					}
					break;
				default:
					oracle.jdbc.dbaccess.DBError.throwSqlException(1);
					break;
			}
			return null;
		}

		// Returns null when this type's null indicator is set. Otherwise it moves to this type's
		// layout offset and decodes each attribute into the given STRUCT, or into a new one when
		// none is given. Attributes are decoded with mode 1, and i chooses datum (1) or object (2)
		// arrays.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private oracle.sql.STRUCT unpickle80rec(UnpickleContext uc, oracle.sql.STRUCT s, int i, java.util.Map m)
		{
			if (uc.is_null(null_offset))
			{
				return null;
			}
			uc.skip_to(uc.m_ldsOffsets[lds_offset]);
			int numAttrs = getNumAttrs();
			oracle.sql.STRUCT result = s;
			if (result == null)
			{
				oracle.sql.StructDescriptor structDescriptor = createStructDescriptor();
				result = createByteSTRUCT(structDescriptor, null);
			}
			switch (i)
			{
				case 1:
				{
					oracle.sql.Datum[] datums = new oracle.sql.Datum[numAttrs];
					for (int j = 0; j < numAttrs; j++)
					{
						datums[j] = (oracle.sql.Datum)getAttrTypeAt(j).unpickle80rec(uc, 1, i, m);
					}
					result.setDatumArray(datums);
					break;
				}
				case 2:
				{
					object[] objects = new object[numAttrs];
					for (int j = 0; j < numAttrs; j++)
					{
						objects[j] = getAttrTypeAt(j).unpickle80rec(uc, 1, i, m);
					}
					result.setObjArray(objects);
					break;
				}
				default:
					oracle.jdbc.dbaccess.DBError.throwSqlException(1);
					break;
			}
			return result;
		}

		// Checks that the image is 8.1, not a collection, and of a known version. Mode 3 keeps the
		// raw image in the STRUCT, mode 9 skips it, and other modes decode the attributes in
		// format i2.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual oracle.sql.STRUCT unpickle81(PickleContext pc, oracle.sql.STRUCT @struct, int i1, int i2, java.util.Map m)
		{
			oracle.sql.STRUCT result = @struct;
			long start = pc.offset();
			byte b = pc.readByte_pctx();
			if (!PickleContext.is81format_pctx(b))
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(1, "Image is not in 8.1 format");
			}
			if (PickleContext.isCollectionImage_pctx(b))
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(1, "Image is a collection image, expecting ADT");
			}
			if (!pc.readAndCheckVersion_pctx())
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(1, "Image version is not recognized");
			}
			if (i1 == 3)
			{
				long length = pc.readLength_pctx();
				result = unpickle81_prefix(pc, result, b);
				if (result == null)
				{
					oracle.sql.StructDescriptor structDescriptor = createStructDescriptor();
					result = createByteSTRUCT(structDescriptor, null);
				}
				// The STRUCT keeps a reference to the image bytes from the header start, and the
				// reader moves past the whole image.
				result.setImage(pc.image(), start, 0L);
				result.setImageLength(length);
				pc.skip_to(start + length);
			}
			else if (i1 == 9)
			{
				// Skips the image body by its length less 2.
				pc.skip_bytes(pc.readLength_pctx(true) - 2);
			}
			else
			{
				pc.skipLength_pctx();
				result = unpickle81_prefix(pc, result, b);
				if (result == null)
				{
					oracle.sql.StructDescriptor structDescriptor = createStructDescriptor();
					result = createByteSTRUCT(structDescriptor, null);
				}
				// The attribute list comes from the result's descriptor, which a type id in the
				// prefix may have replaced. A subtype's own attributes are therefore decoded, not
				// this type's.
				oracle.jdbc.oracore.OracleType[] attrTypes = result.getDescriptor().getOracleTypeADT().getAttrTypes();
				switch (i2)
				{
					case 1:
					{
						oracle.sql.Datum[] datums = new oracle.sql.Datum[attrTypes.Length];
						for (int j = 0; j < attrTypes.Length; j++)
						{
							datums[j] = (oracle.sql.Datum)attrTypes[j].unpickle81rec(pc, i2, m);
						}
						result.setDatumArray(datums);
						break;
					}
					case 2:
					{
						object[] objects = new object[attrTypes.Length];
						for (int j = 0; j < attrTypes.Length; j++)
						{
							objects[j] = attrTypes[j].unpickle81rec(pc, i2, m);
						}
						result.setObjArray(objects);
						break;
					}
					default:
						oracle.jdbc.dbaccess.DBError.throwSqlException(1);
						break;
				}
			}
			return result;
		}

		// Reads the prefix written by pickle81_prefix and then jumps to its end. When bits 4/8 of
		// the flags equal 4, a 16-byte type id follows, and it is resolved to a descriptor that is
		// set on the STRUCT. Values 8 and 12 raise error 23 after the version is read.
		// m_type_version on this object is overwritten with the image's version, or with 1 when
		// none is present.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual oracle.sql.STRUCT unpickle81_prefix(PickleContext pc, oracle.sql.STRUCT @struct, byte b)
		{
			oracle.sql.STRUCT result = @struct;
			if (PickleContext.hasPrefix_pctx(b))
			{
				long end = pc.readLength_pctx() + pc.absolute_offset();
				int flags = pc.readByte_pctx();
				int kind = flags & 12;
				bool hasToid = kind == 4;
				bool kind8 = kind == 8;
				bool kind12 = kind == 12;
				bool hasVersion = (flags & 16) != 0;
				if (hasToid)
				{
					byte[] toid = pc.readBytes_pctx(16);
					string typeName = toid2typename(m_conn, toid);
					oracle.sql.StructDescriptor structDescriptor = (oracle.sql.StructDescriptor)oracle.sql.TypeDescriptor.getTypeDescriptor(typeName, m_conn);
					if (result == null)
					{
						result = createByteSTRUCT(structDescriptor, null);
					}
					else
					{
						result.setDescriptor(structDescriptor);
					}
				}
				if (hasVersion)
				{
					m_type_version = pc.readLength_pctx();
				}
				else
				{
					m_type_version = 1;
				}
				if (kind8 || kind12)
				{
					oracle.jdbc.dbaccess.DBError.throwSqlException(23);
				}
				pc.skip_to(end);
			}
			return result;
		}

		// Builds a STRUCT from attributes that follow a flag byte b already read. level is the
		// nesting count read after an immediate-embedded null. Only the first attribute depends on
		// b: level 1 makes it null, and a higher level recurses into it with level - 1. For
		// example, level 2 decodes the first ADT with level 1, whose own first attribute becomes
		// null. The remaining attributes are read from the stream in datum mode.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private oracle.sql.STRUCT unpickle81datum(PickleContext pc, byte b, byte level)
		{
			int numAttrs = getNumAttrs();
			oracle.sql.StructDescriptor structDescriptor = createStructDescriptor();
			oracle.sql.STRUCT result = createByteSTRUCT(structDescriptor, null);
			oracle.jdbc.oracore.OracleType attrType = getAttrTypeAt(0);
			object first;
			if (PickleContext.isImmEmbNull_pctx(b) && level == 1)
			{
				first = null;
			}
			else if (PickleContext.isImmEmbNull_pctx(b))
			{
				first = ((oracle.jdbc.oracore.OracleTypeADT)attrType).unpickle81datum(pc, b, (byte)(level - 1));
			}
			else if (PickleContext.isElementNull_pctx(b))
			{
				// Under an element null, a first attribute with either ADT type code (the two
				// values getTypeCode returns) is decoded recursively; any other type is null.
				if (attrType.getTypeCode() == 2002 || attrType.getTypeCode() == 2008)
				{
					first = ((oracle.jdbc.oracore.OracleTypeADT)attrType).unpickle81datum(pc, b, level);
				}
				else
				{
					first = null;
				}
			}
			else
			{
				first = attrType.unpickle81rec(pc, b, 1, null);
			}
			oracle.sql.Datum[] datums = new oracle.sql.Datum[numAttrs];
			datums[0] = (oracle.sql.Datum)first;
			for (int i = 1; i < numAttrs; i++)
			{
				attrType = getAttrTypeAt(i);
				datums[i] = (oracle.sql.Datum)attrType.unpickle81rec(pc, 1, null);
			}
			result.setDatumArray(datums);
			return result;
		}

		// Skips four bytes, reads a length-prefixed block and ignores its first two bytes. Each
		// later byte holds four 2-bit indicators, lowest bits first, and a nonzero pair means
		// null. 0x0D gives pairs 01, 11, 00, 00, so [true, true, false, false]. A 5-byte block
		// yields 12 indicators.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool[] unpickle_nulls(UnpickleContext uc)
		{
			uc.skip_bytes(4);
			byte[] bytes = uc.read_lengthBytes();
			bool[] nulls = new bool[(bytes.Length - 2) * 4];
			int bits = 0;
			for (int i = 0; i < nulls.Length; i++)
			{
				if (i % 4 == 0)
				{
					bits = bytes[2 + i / 4];
				}
				nulls[i] = (bits & 3) != 0;
				bits >>= 2;
			}
			return nulls;
		}

		// Fetches the value while it is 0. Errors are dropped, so 0 can still come back.
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual long getTDO_C_STATE()
		{
			try
			{
				if (tdo_c_state == 0L)
				{
					m_conn.getDBAccess().getOracleTypeADT(this);
				}
			}
			catch (java.sql.SQLException)
			{
			}
			return tdo_c_state;
		}

		// getStatus may run init before the java-object bit is tested.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int getTypeCode()
		{
			if ((getStatus() & S_JAVA_OBJECT) != 0)
			{
				return 2008;
			}
			return 2002;
		}

		// Stays null until createStructDescriptor or another caller sets m_descriptor.
		public override oracle.sql.TypeDescriptor getTypeDescriptor()
		{
			return m_descriptor;
		}

		// -1 triggers a metadata fetch. Errors are dropped, so -1 can still come back.
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int getTypeVersion()
		{
			try
			{
				if (m_type_version == -1)
				{
					initMetadata(m_conn);
				}
			}
			catch (java.sql.SQLException)
			{
			}
			return m_type_version;
		}

		// False for null and for non-object types. Otherwise the check compares the other type's
		// descriptor name against this type's descriptor, which must already be set.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool isInHierarchyOf(oracle.jdbc.oracore.OracleType ot)
		{
			if (ot == null)
			{
				return false;
			}
			if (!ot.isObjectType())
			{
				return false;
			}
			oracle.sql.StructDescriptor structDescriptor = (oracle.sql.StructDescriptor)ot.getTypeDescriptor();
			return m_descriptor.isInHierarchyOf(structDescriptor.getName());
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool isInHierarchyOf(oracle.sql.StructDescriptor sd)
		{
			if (sd == null)
			{
				return false;
			}
			return m_descriptor.isInHierarchyOf(sd.getName());
		}

		// Every ADT counts as an object type.
		public override bool isObjectType()
		{
			return true;
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public virtual bool isTopADT()
		{
			int result;
			if ((m_status & S_TOP) == 0)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		// Always writes the 8.1 format, while unlinearize reads both formats.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override byte[] linearize(oracle.sql.Datum d)
		{
			return pickle81(d);
		}

		public virtual void printDebug()
		{
		}

		// Replaces all status bits at once, unlike setStatusBits.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public virtual void setStatus(int i)
		{
			this.m_status = i;
		}

		public virtual void setTDO_C_STATE(long l)
		{
			this.tdo_c_state = l;
		}

		// Converts each selected element of an object array with toDatum. Non-array input is
		// reported through check_error, and null gives null.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override oracle.sql.Datum[] toDatumArray(object obj, oracle.jdbc.@internal.OracleConnection oc, long l, int i)
		{
			oracle.sql.Datum[] datums = null;
			if (obj != null)
			{
				if (obj is object[])
				{
					object[] elements = (object[])obj;
					// l is a 1-based start. For 10 elements, l = 3 and i = 20 give min(10 - 3 + 1,
					// 20) = 8 values; i = -1 takes the rest of the array from l.
					int count = (int)((i == -1) ? elements.Length - l + 1 : java.lang.Math.min(elements.Length - l + 1, i));
					datums = new oracle.sql.Datum[count];
					for (int j = 0; j < count; j++)
					{
						datums[j] = toDatum(elements[(int)l + j - 1], oc);
					}
				}
				else
				{
					oracle.jdbc.dbaccess.DBError.check_error(59, obj);
				}
			}
			return datums;
		}

		// Decodes while holding the connection's lock when there is a connection. Decoding can run
		// descriptor and type-id queries, and initADTAttrNames locks the same object.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override oracle.sql.Datum unlinearize(byte[] barr, long l, oracle.sql.Datum data, int i, java.util.Map m)
		{
			oracle.jdbc.@internal.OracleConnection conn = getConnection();
			if (conn == null)
			{
				return _unlinearize(barr, l, data, i, m);
			}
			lock (conn)
			{
				return _unlinearize(barr, l, data, i, m);
			}
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override object unpickle80rec(UnpickleContext uc, int i1, int i2, java.util.Map m)
		{
			// Always decodes in datum mode first, then converts the result for the requested mode
			// i2.
			oracle.sql.STRUCT results = this.unpickle80rec(uc, null, 1, m);
			return this.toObject(results, i2, m);
		}

		// The caller has already read the flag byte, and the nesting level starts at 0.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override object unpickle81rec(PickleContext pc, byte b, int i, java.util.Map m)
		{
			oracle.sql.STRUCT results = unpickle81datum(pc, b, 0);
			return toObject(results, i, m);
		}

		// Reads the flag byte itself. An atomic null gives null without reading more, and an
		// immediate-embedded null is followed by its nesting level byte.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override object unpickle81rec(PickleContext pc, int i, java.util.Map m)
		{
			byte b = pc.readByte_pctx();
			byte b2 = 0;
			if (PickleContext.isAtomicNull_pctx(b))
			{
				return null;
			}
			if (PickleContext.isImmEmbNull_pctx(b))
			{
				b2 = pc.readByte_pctx();
			}
			oracle.sql.STRUCT results = unpickle81datum(pc, b, b2);
			return toObject(results, i, m);
		}

		// Writes the persistent fields in a fixed order. readObject reads them back in exactly
		// this order, so the two must change together. The non-serialized parse fields are not
		// written.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.io.IOException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void writeObject(java.io.ObjectOutputStream oos)
		{
			oos.writeInt(m_status);
			oos.writeInt(m_tds_version);
			oos.writeInt(m_type_version);
			oos.writeObject(m_LDS);
			oos.writeObject(m_ldsOffsetArray);
			oos.writeLong(m_fixedDataSize);
			oos.writeInt(m_alignmentReq);
			oos.writeObject(m_attrTypes);
			oos.writeObject(m_attrNames);
			oos.writeObject(m_attrTypeNames);
			oos.writeLong(tdo_c_state);
			oos.writeObject(m_toid);
			oos.writeObject(fdo);
			oos.writeInt(char_set_if);
			oos.writeInt(char_set_form);
			oos.writeBoolean(big_endian);
			oos.writeInt(flattened_attr_num);
		}

		// Reads the fields in the order writeObject wrote them; any change to one side breaks the
		// other.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.io.IOException", "java.lang.ClassNotFoundException" })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void readObject(java.io.ObjectInputStream ois)
		{
			m_status = ois.readInt();
			m_tds_version = ois.readInt();
			m_type_version = ois.readInt();
			m_LDS = (byte[])ois.readObject();
			m_ldsOffsetArray = (long[])ois.readObject();
			m_fixedDataSize = ois.readLong();
			m_alignmentReq = ois.readInt();
			m_attrTypes = (oracle.jdbc.oracore.OracleType[])ois.readObject();
			m_attrNames = (string[])ois.readObject();
			m_attrTypeNames = (string[])ois.readObject();
			tdo_c_state = ois.readLong();
			m_toid = (byte[])ois.readObject();
			fdo = (byte[])ois.readObject();
			char_set_if = ois.readInt();
			char_set_form = ois.readInt();
			big_endian = ois.readBoolean();
			flattened_attr_num = ois.readInt();
		}

		internal const long serialVersionUID = 3031304012507165702L;

		// Bits of m_status. The four lowest values are cleared together by setEmbeddedADT and
		// setUptADT, so at most one kind bit stays set.
		internal const int S_TOP = 1;

		internal const int S_EMBEDDED = 2;

		internal const int S_UPT_ADT = 4;

		internal const int S_JAVA_OBJECT = 16;

		internal const int S_FINAL_TYPE = 32;

		internal const int S_SUB_TYPE = 64;

		internal const int S_ATTR_TDS = 128;

		internal const int S_HAS_METADATA = 256;

		internal const int S_TDS_PARSED = 512;

		// Shared bit set. The constructors and init start it at S_TOP, parsing adds bits, and the
		// is… methods test them.
		private int m_status;

		internal const int KOPT_V80 = 1;

		internal const int KOPT_V81 = 2;

		internal const int KOPT_VNFT = 3;

		internal const int KOPT_VERSION = 3;

		internal const int TDS_SIZE = 4;

		internal const int TDS_NUMBER = 1;

		// Attribute opcodes in the type descriptor; getNextTypeObject has a case only for some of
		// them.
		internal const int KOPM_OTS_SQL_CHAR = 1;

		internal const int KOPM_OTS_DATE = 2;

		internal const int KOPM_OTS_DECIMAL = 3;

		internal const int KOPM_OTS_DOUBLE = 4;

		internal const int KOPM_OTS_FLOAT = 5;

		internal const int KOPM_OTS_NUMBER = 6;

		internal const int KOPM_OTS_SQL_VARCHAR2 = 7;

		internal const int KOPM_OTS_SINT32 = 8;

		internal const int KOPM_OTS_REF = 9;

		internal const int KOPM_OTS_VARRAY = 10;

		internal const int KOPM_OTS_UINT8 = 11;

		internal const int KOPM_OTS_SINT8 = 12;

		internal const int KOPM_OTS_UINT16 = 13;

		internal const int KOPM_OTS_UINT32 = 14;

		internal const int KOPM_OTS_LOB = 15;

		internal const int KOPM_OTS_MLSLABEL = 16;

		internal const int KOPM_OTS_CANONICAL = 17;

		internal const int KOPM_OTS_OCTET = 18;

		internal const int KOPM_OTS_RAW = 19;

		internal const int KOPM_OTS_ROWID = 20;

		internal const int KOPM_OTS_SINGLE = 21;

		internal const int KOPM_OTS_LVARCHAR2 = 22;

		internal const int KOPM_OTS_FARRAY = 23;

		internal const int KOPM_OTS_INTERVAL = 24;

		internal const int KOPM_OTS_PTR = 25;

		internal const int KOPM_OTS_SINT16 = 26;

		internal const int KOPM_OTS_UPT = 27;

		internal const int KOPM_OTS_COLLECTION = 28;

		internal const int KOPM_OTS_CLOB = 29;

		internal const int KOPM_OTS_BLOB = 30;

		internal const int KOPM_OTS_BFILE = 31;

		internal const int KOPM_OTS_BINARY_INTEGE = 32;

		internal const int KOPM_OTS_IMPTZSTAMP = 33;

		internal const int KOTTCOPQ = 58;

		// Framing opcodes that delimit the descriptor, embedded ADTs and subtype information.
		internal const int KOPT_OP_STARTEMBADT = 39;

		internal const int KOPT_OP_ENDEMBADT = 40;

		internal const int KOPT_OP_STARTADT = 41;

		internal const int KOPT_OP_ENDADT = 42;

		internal const int KOPT_OP_SUBTYPE_MARKER = 43;

		internal const int KOPT_OP_EMBADT_INFO = 44;

		internal const int KOPT_OPCODE_START = 38;

		internal const int KOPT_OP_VERSION = 38;

		// Patch kinds handled by applyTDSpatches.
		internal const int REGULAR_PATCH = 0;

		internal const int SIMPLE_PATCH = 1;

		/// <summary>
		/// Reads an object in the 8.0 image format: a 4-byte length, the null indicator block
		/// (unpickle_nulls), then the linearized attribute data at the layout offsets. Mode 3
		/// keeps the raw image in the STRUCT, mode 9 skips it, other modes decode it in format i2.
		/// </summary>
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		protected internal virtual oracle.sql.STRUCT unpickle80(UnpickleContext uc, oracle.sql.STRUCT s, int i1, int i2, java.util.Map m)
		{
			oracle.sql.STRUCT result = s;
			long start = uc.offset();
			// mark and reset peek at the 4-byte length without consuming it, so start still points
			// at the length word.
			uc.mark();
			long length = uc.read_long();
			uc.reset();
			// A zero length means a null object; only the length word is consumed.
			if (length == 0L)
			{
				uc.skip_bytes(4);
				return null;
			}
			if (i1 == 9)
			{
				uc.skip_to(start + 4L + length);
				return result;
			}
			if (i1 == 3)
			{
				if (result == null)
				{
					result = createByteSTRUCT(createStructDescriptor(), null);
				}
				result.setImage(uc.image(), uc.absolute_offset(), 0L);
				// The stored image length includes the 4-byte length word, so it is length + 4.
				result.setImageLength(length + 4L);
				uc.skip_to(start + 4L + length);
				return result;
			}
			// The second context covers the same image from the current position, with the null
			// indicators and the layout offsets. unpickle80rec can then test null_offset and jump
			// to m_ldsOffsetArray[lds_offset]. The offsets are read from the field directly, so
			// they must already be filled.
			bool[] nulls = unpickle_nulls(uc);
			UnpickleContext data = new UnpickleContext(uc.image(), uc.absolute_offset(), nulls, m_ldsOffsetArray, big_endian);
			result = unpickle80rec(data, result, i2, m);
			// Whatever the decode read, the reader ends just past the image.
			uc.skip_to(start + 4L + length);
			return result;
		}

		/// <summary>The type's id, version and descriptor, asked of the server once.</summary>
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		private void initMetadata(oracle.jdbc.@internal.OracleConnection oc)
		{
			// Goes to the server only when the id or the version is still missing.
			if (m_toid == null || m_type_version == -1)
			{
				oc.getDBAccess().getOracleTypeADT(this);
			}
		}

		/// <summary>The owner.name of the type whose 16-byte type id is given.</summary>
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		internal static string toid2typename(java.sql.Connection c, byte[] toid)
		{
			// Converts each id byte to two hex characters, so a 16-byte id becomes a 32-character
			// string for HEXTORAW. Only the first matching row is used, and no match raises an
			// error.
			java.sql.PreparedStatement preparedStatement = c.prepareStatement("SELECT OWNER, TYPE_NAME FROM ALL_TYPES WHERE TYPE_OID = HEXTORAW(?)");
			char[] hex = new char[toid.Length * 2];
			oracle.jdbc.dbaccess.DBConversion.RAWBytesToHexChars(toid, toid.Length, hex);
			preparedStatement.setString(1, new string(hex));
			java.sql.ResultSet resultSet = preparedStatement.executeQuery();
			string name = null;
			if (resultSet.next())
			{
				name = resultSet.getString(1) + "." + resultSet.getString(2);
			}
			resultSet.close();
			preparedStatement.close();
			if (name == null)
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(1, "no type for the type id");
			}
			return name;
		}

		// Serialization constructor that only passes its arguments to the base class.
		[global::IKVM.Attributes.HideFromJava]
		protected OracleTypeADT(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
