/*
 * Wraps another named type, held in m_realType and chosen by a one-byte code, so that object,
 * collection and opaque values can be converted, pickled and unpickled through it. parseTDSrec
 * reads the code while a type descriptor is parsed. Later calls dereference m_realType and cast it
 * to OracleTypeADT, OracleTypeCOLLECTION or OracleTypeOPAQUE according to that code. Datum
 * conversion and attribute queries forward to the wrapped type. Pickling wraps the wrapped type's
 * image in a length prefix that is patched afterwards, and the unpickle paths read null markers
 * and lengths before handing the rest of the image to the wrapped type.
 */
using System;

using STRUCT = oracle.sql.STRUCT;

namespace oracle.jdbc.oracore
{
    [Serializable]
    public class OracleTypeUPT : OracleTypeADT, java.io.Serializable.__Interface
    {
        /// <summary>
        /// Builds the descriptor by name when a name is known. Otherwise it builds it from the
        /// wrapped type, which must then be an OracleTypeADT or the cast fails.
        /// </summary>
        internal override oracle.sql.StructDescriptor createStructDescriptor()
        {
            oracle.sql.StructDescriptor structdescriptor;

            if (m_hasName == true)
                structdescriptor = oracle.sql.StructDescriptor.createDescriptor(m_fullName, m_conn);
            else
            {
                structdescriptor = new oracle.sql.StructDescriptor((OracleTypeADT) m_realType, m_conn);
            }

            return structdescriptor;
        }

        /// <summary>
        /// Makes the same choice as createStructDescriptor, but in the unnamed case the wrapped
        /// type must be an OracleTypeCOLLECTION.
        /// </summary>
        internal virtual oracle.sql.ArrayDescriptor createArrayDescriptor()
        {
            oracle.sql.ArrayDescriptor arraydescriptor;

            if (m_hasName == true)
                arraydescriptor = oracle.sql.ArrayDescriptor.createDescriptor(m_fullName, m_conn);
            else
            {
                arraydescriptor = new oracle.sql.ArrayDescriptor((OracleTypeCOLLECTION) m_realType, m_conn);
            }

            return arraydescriptor;
        }

        /// <summary>
        /// The code starts at 0, which matches no case in getTypeCode or the unpickle switches. The
        /// wrapped type stays null until something assigns it.
        /// </summary>
        protected internal OracleTypeUPT()
        {
            m_uptCode = 0;
            m_realType = null;
        }

        public OracleTypeUPT(OracleTypeADT otadt, int i, oracle.jdbc.@internal.OracleConnection oc) : base(otadt, i, oc)

        {
            m_uptCode = 0;
            m_realType = null;
        }

        public OracleTypeUPT(string str, oracle.jdbc.@internal.OracleConnection oc) : base(str, oc)
        {
            m_uptCode = 0;
            m_realType = null;
        }

        public override void  parseTDSrec(StreamInfo si)
        {


            // Takes the next null-indicator and length-data slots from the shared stream counters.
            // Because of the post-increment, this type keeps the current values and the next type
            // parsed gets the following ones; unpickle80rec case 1 reads these slots.
            null_offset = si.null_offset++;
            lds_offset = si.lds_offset++;


            // The long read first is handed, with the code and this instance, to addNormalPatch.
            // m_realType is not assigned here.
            long l = si.readLong();
            m_uptCode = si.readByte();

            si.addNormalPatch(l, m_uptCode, this);
        }

        public virtual OracleType getRealType()
        {

            return (m_realType);
        }

        /// <summary>
        /// A null object stays null; anything else is converted by the wrapped type, which must
        /// already be set.
        /// </summary>
        public override oracle.sql.Datum toDatum(object obj, oracle.jdbc.@internal.OracleConnection oc)
        {
            if (obj == null)
                return null;
            else
            {
                return (m_realType.toDatum(obj, oc));
            }
        }

        /// <summary>
        /// A null object stays null; otherwise the array conversion is forwarded to the wrapped
        /// type unchanged.
        /// </summary>
        public override oracle.sql.Datum[] toDatumArray(object obj, oracle.jdbc.@internal.OracleConnection oc,
            long l, int i)
        {
            if (obj == null)
                return null;
            else
            {
                return (m_realType.toDatumArray(obj, oc, l, i));
            }
        }

        /// <summary>
        /// Attribute queries assume the wrapped type is an OracleTypeADT, so for collection or
        /// opaque codes the cast fails.
        /// </summary>
        public override int getNumAttrs()
        {


            return ((OracleTypeADT) m_realType).getNumAttrs();
        }
        public override OracleType getAttrTypeAt(int i)
        {
            return ((OracleTypeADT) m_realType).getAttrTypeAt(i);
        }
        public override int getTypeCode()
        {
            // The code is stored as an unsigned byte and compared as sbyte, so KOPU_UPT_ADT (250)
            // reads as -6 and KOPU_UPT_COLL (251) as -5, while KOTTCOPQ (58) is unchanged. Object
            // codes report the wrapped type's own code; the other two codes return fixed values.
            switch ((sbyte) m_uptCode)
            {

                case - 6:
                    return (m_realType.getTypeCode());


                case - 5:
                    return 2003;


                case 58:
                    return 2007;
            }

            // Any other code, including the initial 0, reaches this error call; the return of 0
            // only follows it.
            oracle.jdbc.dbaccess.DBError.throwSqlException(1, "Invalid type code");
            return 0;
        }

        public override bool isInHierarchyOf(OracleType ot)
        {
            return false;
        }

        public override bool isInHierarchyOf(oracle.sql.StructDescriptor sd)
        {
            return false;
        }

        public override bool isObjectType()
        {
            return false;
        }
        /// <summary>
        /// A null datum becomes a null element marker. Otherwise a length prefix is reserved, the
        /// value is pickled through the wrapped type, and the prefix is then patched with the real
        /// body length. Returns the total bytes written.
        /// </summary>
        protected internal override int pickle81(PickleContext pc, oracle.sql.Datum d)
        {
            int i = 0;
            if (d == null)
                i += pc.writeEltNull_pctx();
            else
            {
                // j records where the prefix starts, so patchImageLen_pctx can overwrite it once
                // the body length k is known.
                int j = pc.offset();

                i += pc.writeLength_pctx(PickleContext.KOPI20_LN_MAXV + 1);
                int k = 0;






                // For an object code whose wrapped type is not final, the datum is pickled with
                // the type taken from its own STRUCT descriptor rather than the declared type. A
                // datum that is not a STRUCT is rejected.
                if ((sbyte) m_uptCode == - 6 && !((OracleTypeADT) m_realType).isFinalType())
                {


                    if (d is STRUCT)
                    {
                        k = ((STRUCT) d).getDescriptor().getOracleTypeADT().pickle81(pc, d);
                    }
                    else
                    {
                        oracle.jdbc.dbaccess.DBError.throwSqlException(1, "invalid upt state");
                    }
                }
                else
                {
                    k = m_realType.pickle81(pc, d);

                }

                // For example, if writeLength_pctx reported 2 bytes and the body took 10, i
                // becomes 12 and the prefix at j is patched with 10.
                i += k;
                pc.patchImageLen_pctx(j, k);
            }

            return i;
        }


        /// <summary>
        /// Picks the decoder by code, then maps the caller's mode i to the mode the wrapped type
        /// expects. For objects, 2 becomes 1 and the resulting STRUCT is turned into its JDBC form
        /// by toJdbc; 1 becomes 3; and 9 is passed as 9 with 1 as the following argument. For
        /// collections and opaque types, 9 stays 9 and any other value becomes 3.
        /// </summary>
        private object unpickle81UPT(PickleContext pc, int i, java.util.Map m)
        {
            switch ((sbyte) m_uptCode)
            {

                case - 6:
                    switch (i)
                    {

                        case 2:
                            oracle.sql.STRUCT @struct = ((OracleTypeADT) m_realType).unpickle81(pc, null, 1, i, m);
                            return @struct != null ? @struct.toJdbc(m) : @struct;

                        case 1:
                            return ((OracleTypeADT) m_realType).unpickle81(pc, null, 3, i, m);
                        case 9:
                            return ((OracleTypeADT) m_realType).unpickle81(pc, null, 9, 1, m);
                        default:
                            oracle.jdbc.dbaccess.DBError.throwSqlException(1);
                            return null;
                    }


                case - 5:
                    return ((OracleTypeCOLLECTION) m_realType).unpickle81(pc, null, i != 9 ? 3 : i, i, m);


                case 58:
                    return ((OracleTypeOPAQUE) m_realType).unpickle81(pc, null, i != 9 ? 3 : i, m);
            }

            // Codes other than -6, -5 and 58 end here.
            oracle.jdbc.dbaccess.DBError.throwSqlException(1, "Unrecognized UPT code");

            return null;
        }

        /// <summary>
        /// Used when the caller has already read the first length byte. The rest of the length is
        /// read so that mode 9 can skip exactly l bytes of image and return null; other modes
        /// decode the value that follows.
        /// </summary>
        protected internal override object unpickle81rec(PickleContext pc, byte byte0, int i, java.util.Map m)
        {
            long l = pc.readRestOfLength_pctx(byte0);

            if (i == 9)
            {
                pc.skip_bytes((int) l);
                return null;
            }
            else
            {
                return unpickle81UPT(pc, i, m);
            }
        }

        /// <summary>
        /// Reads the first length byte itself, and a null marker returns null without reading
        /// further. Mode 9 skips the whole body; other modes skip only the remaining length bytes
        /// and then decode.
        /// </summary>
        protected internal override object unpickle81rec(PickleContext pc, int i, java.util.Map m)
        {
            oracle.jdbc.driver.OracleLog.print(this, 16, 8, 32, "OracleTypeUPT.unpickle81rec(" + pc + ") " +
                m_fullName);

            int j = (sbyte) pc.readByte_pctx();

            if (PickleContext.isElementNull_pctx((byte) j) == true)
            {
                return null;
            }

            if (i == 9)
            {
                pc.skip_bytes(pc.readRestOfLength_pctx((byte) j));
                return null;
            }

            pc.skipRestOfLength_pctx((byte) j);

            return unpickle81UPT(pc, i, m);
        }

        /// <summary>
        /// In this older image format, i1 selects how the value is laid out and the code selects
        /// the wrapped type. i2 is converted into the wrapped type's mode as in unpickle81UPT.
        /// Unmatched combinations call throwSqlException and otherwise fall out to the final return
        /// of null.
        /// </summary>
        protected internal override object unpickle80rec(UnpickleContext uc, int i1, int i2, java.util.Map m)
        {
            oracle.sql.STRUCT @struct;



            switch (i1)
            {

                default:
                    oracle.jdbc.dbaccess.DBError.throwSqlException(1, "upt_type");
                    break;





                case 2:
                    switch ((sbyte) m_uptCode)
                    {

                        case - 6:
                            // The low bit of a leading flag byte marks null. In that case the next
                            // 4 bytes are skipped before returning null.
                            if ((uc.read_byte() & 1) == 1)
                            {
                                uc.skip_bytes(4);
                                return null;
                            }
                            switch (i2)
                            {

                                case 1:
                                    return ((OracleTypeADT) m_realType).unpickle80(uc, null, 3, i2, m);
                                case 2:
                                    @struct = ((OracleTypeADT) m_realType).unpickle80(uc, null, 1, i2, m);
                                    return @struct != null ? @struct.toJdbc(m) : @struct;

                                case 9:
                                    return ((OracleTypeADT) m_realType).unpickle80(uc, null, 9, 1, m);

                                default:
                                    oracle.jdbc.dbaccess.DBError.throwSqlException(1);
                                    break;
                            }
                            break;

                        case - 5:
                            // After a null flag, collections skip 2 bytes instead of the 4 that
                            // objects skip.
                            if ((uc.read_byte() & 1) == 1)
                            {
                                uc.skip_bytes(2);
                                return null;
                            }
                            return ((OracleTypeCOLLECTION) m_realType).unpickle80(uc, null, i2 != 9 ? 3 : i2,
                                i2, m);

                        default:
                            oracle.jdbc.dbaccess.DBError.throwSqlException(48, "upt_type");
                            break;
                    }

                    break;
                // Decodes as in case 2 but without a leading null flag byte.
                case 3:
                    switch ((sbyte) m_uptCode)
                    {

                        case - 6:
                            switch (i2)
                            {

                                case 1:
                                    return ((OracleTypeADT) m_realType).unpickle80(uc, null, 3, i2, m);
                                case 2:
                                    @struct = ((OracleTypeADT) m_realType).unpickle80(uc, null, 1, i2, m);
                                    return @struct != null ? @struct.toJdbc(m) : @struct;

                                case 9:
                                    return ((OracleTypeADT) m_realType).unpickle80(uc, null, 9, 1, m);

                                default:
                                    oracle.jdbc.dbaccess.DBError.throwSqlException(1);
                                    break;
                            }
                            break;

                        case - 5:
                            return ((OracleTypeCOLLECTION) m_realType).unpickle80(uc, null, i2 != 9 ? 3 : i2,
                                i2, m);

                        default:
                            oracle.jdbc.dbaccess.DBError.throwSqlException(48, "upt_type");
                            break;
                    }

                    break;
                // Only collections are accepted here. The null indicator in this type's
                // null_offset slot decides null, and the body sits at the offset recorded in this
                // type's lds_offset slot.
                case 1:
                    switch ((sbyte) m_uptCode)
                    {

                        case - 5:
                            if (uc.is_null(null_offset) == true)
                            {
                                uc.skip_bytes(4);
                                return null;
                            }
                            // skip_to only moves forward, so if the cursor is already past the
                            // recorded offset it stays where it is.
                            uc.skip_to(uc.m_ldsOffsets[lds_offset]);

                            if (i2 == 9)
                            {
                                uc.skip_bytes(4);
                                return null;
                            }
                            else
                            {
                                // Follows the offset stored here to the collection data; reset
                                // then returns the cursor to just past that offset field, so the
                                // caller continues after it.
                                uc.markAndSkip();
                                oracle.sql.ARRAY array = ((OracleTypeCOLLECTION) m_realType).unpickle80(uc, null, 3
                                    , i2, m);
                                uc.reset();
                                return array;
                            }
                        default:
                            oracle.jdbc.dbaccess.DBError.throwSqlException(1, "upt_type");
                            break;
                    }

                    break;
            }
            return null;
        }

        public override void  setConnection(oracle.jdbc.@internal.OracleConnection oc)
        {
            // The wrapped type gets the same connection, so descriptors built later from either
            // type use one connection.
            m_conn = oc;
            m_realType.setConnection(oc);
        }

        private void  writeObject(java.io.ObjectOutputStream objectoutputstream)
        {
            // Only the code and the wrapped type are serialized, and readObject must read them
            // back in this same order.
            objectoutputstream.writeByte(m_uptCode);
            objectoutputstream.writeObject(m_realType);
        }

        private void  readObject(java.io.ObjectInputStream objectinputstream)
        {

            m_uptCode = objectinputstream.readByte();
            m_realType = (OracleNamedType) objectinputstream.readObject();
        }

        internal const long serialVersionUID = - 1994358478872378695L;
        /// <summary>
        /// These are byte constants; the sbyte casts in the switches see 250 as -6 and 251 as -5.
        /// </summary>
        internal const byte KOPU_UPT_ADT = 250;
        internal const byte KOPU_UPT_COLL = 251;
        internal const byte KOPU_UPT_REFCUR = 102;
        internal const byte KOTTCOPQ = 58;
        internal byte m_uptCode;
        internal OracleNamedType m_realType;
    }
}
