/*
 * Records a deferred fix-up against a type descriptor. Each patch remembers an owning OracleType,
 * a kind, a position and a code, and apply later plugs a resolved OracleType into that owner. For
 * kind 0 the owner is an OracleTypeUPT whose m_realType is set; for kind 1 the owner is an
 * OracleTypeCOLLECTION whose element type and opcode are set. The getters only return the stored
 * position and code.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using oracle.jdbc.dbaccess;

namespace oracle.jdbc.oracore
{
    public class TDSPatch : global::java.lang.Object
    {
        /// <summary>
        /// Kind 0 patches an OracleTypeUPT owner and kind 1 an OracleTypeCOLLECTION owner; apply
        /// casts m_owner to match.
        /// </summary>
        internal const int S_NORMAL_PATCH = 0;

        internal const int S_SIMPLE_PATCH = 1;

        internal int m_type;

        internal OracleType m_owner;

        internal long m_pos;

        internal int m_uptCode;

        /// <summary>
        /// Passes -1 as the opcode, which only the kind 1 branch stores.
        /// </summary>
        [LineNumberTable(new byte[] { 14, 10 })]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void apply(OracleType oa1)
        //throws SQLException
        {
            apply(oa1, -1);
        }

        [LineNumberTable(new byte[] { 27, 168, 108, 172, 139, 103, 108, 236, 53, 226, 78, 169, 108, 103, 167, 136, 103, 103, 231, 52, 226, 80, 232, 24 })]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void apply(OracleType oa1, int i1)
        //throws SQLException
        {
            // The UPT owner and oa1 are cast to OracleTypeUPT and OracleTypeADT, so either cast
            // throws if the types differ.
            if (this.m_type is 0)
            {
                OracleTypeUPT oracleTypeUPT = (OracleTypeUPT)this.m_owner;
                oracleTypeUPT.m_realType = (OracleTypeADT)oa1;
                // The resolved type takes over the UPT's parent and order, filling the UPT's place
                // in the enclosing type.
                if (oa1 is OracleNamedType) {
                    OracleNamedType oracleNamedType2 = (OracleNamedType)oa1;
                    oracleNamedType2.setParent(oracleTypeUPT.getParent());
                    oracleNamedType2.setOrder(oracleTypeUPT.getOrder());
                }
            }
            else {
                if (this.m_type is 1)
                {
                    OracleTypeCOLLECTION oracleTypeCOLLECTION3 = (OracleTypeCOLLECTION)this.m_owner;
                    oracleTypeCOLLECTION3.m_opcode = i1;
                    oracleTypeCOLLECTION3.m_elemType = oa1;
                    if (oa1 is OracleNamedType)
                    {
                        OracleNamedType oracleNamedType4 = (OracleNamedType)oa1;
                        // The element type becomes a child of the collection at order 1.
                        oracleNamedType4.setParent(oracleTypeCOLLECTION3);
                        oracleNamedType4.setOrder(1);
                    }
                }
                else
                {
                    // Any other m_type is rejected with error code 1.
                    DBError.throwSqlException(1);
                }
            }
        }

        /// <summary>
        /// Throws InvalidCastException if the owner is not an OracleNamedType.
        /// </summary>
        [LineNumberTable(49)]
        [Throws(new string[] { "java.sql.SQLException" })]
        internal virtual OracleNamedType getOwner()
        //throws SQLException
        {
            return (OracleNamedType)this.m_owner;
        }

        [Throws(new string[] { "java.sql.SQLException" })]
        internal virtual int getType()
        //throws SQLException
        {
            return this.m_type;
        }

        [Throws(new string[] { "java.sql.SQLException" })]
        internal virtual byte getUptTypeCode()
        //throws SQLException
        {
            return (byte)this.m_uptCode;
        }

        [Throws(new string[] { "java.sql.SQLException" })]
        internal virtual long getPosition()
        //throws SQLException
        {
            return this.m_pos;
        }

        /// <summary>
        /// Stores its arguments without checking them, so a wrong kind or owner type only shows up
        /// when apply runs.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 166, 232, 76, 103, 103, 103, 232, 49 })]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDSPatch(int i1, OracleType ot, long l, int i2)
        //throws SQLException
        {
            this.m_type = i1;
            this.m_owner = ot;
            this.m_pos = l;
            this.m_uptCode = i2;
        }
    }
}
