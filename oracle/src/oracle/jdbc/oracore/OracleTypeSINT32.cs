/*
 * A numeric attribute type that hands all conversion work to the static helpers of
 * OracleTypeNUMBER, so its values are read and written exactly like NUMBER values. Only the
 * reported type code is its own.
 */
using System;

namespace oracle.jdbc.oracore
{
    [Serializable]
    public class OracleTypeSINT32 : OracleType, java.io.Serializable.__Interface
    {


        protected internal OracleTypeSINT32()
        {
        }
        public override int getTypeCode()
        {
            return 2;
        }

        protected internal override object unpickle80rec(UnpickleContext uc, int i1, int i2, java.util.Map m)
        {
            // Passes this type's own lds_offset and null_offset so the shared numeric decoder
            // reads this attribute's slots in the unpickle context.
            return OracleTypeNUMBER.numericUnpickle80rec(lds_offset, null_offset, uc, i1, i2, m);
        }



        public override oracle.sql.Datum toDatum(object obj, oracle.jdbc.@internal.OracleConnection oc)
        {
            return OracleTypeNUMBER.toNUMBER(obj, oc);
        }

        public override oracle.sql.Datum[] toDatumArray(object obj, oracle.jdbc.@internal.OracleConnection oc, long l, int i)
        {
            return OracleTypeNUMBER.toNUMBERArray(obj, oc, l, i);
        }

        protected internal override object toObject(byte[] barr, int i, java.util.Map m)
        {
            return OracleTypeNUMBER.toNumericObject(barr, i, m);
        }

        private void  writeObject(java.io.ObjectOutputStream a)
        {
        }

        private void  readObject(java.io.ObjectInputStream a)
        {
        }

        internal const long serialVersionUID = - 5465988397261455848L;


    }
}
