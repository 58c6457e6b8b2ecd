/*
 * Extends the protocol exchange with a longer list of accepted versions. For server versions 5 and
 * up, receive reads a further block from which the national character set id is taken, and for
 * version 6 it also skips two counted byte lists.
 */
using DBError = oracle.jdbc.dbaccess.DBError;

namespace oracle.jdbc.ttc7
{
    public class v8TTIpro : TTIpro
    {
        private byte[] proCliVerTTC8;
        private byte[] proCliStrTTC8;
        private short NCHAR_CHARSET;

        public v8TTIpro(MAREngine mare) : base(mare) {
            proCliVerTTC8 = new byte[] { 6, 5, 4, 3, 2, 1, 0};
            proCliStrTTC8 = new byte[] { 74, 97, 118, 97, 95, 84,
84, 67, 45, 56, 46, 50, 46, 48, 0};
            NCHAR_CHARSET = 0;
        }

        public virtual short getncharCHARSET() {
            return NCHAR_CHARSET;
        }

        public override void marshal() {
            marshalTTCcode();
            meg.marshalB1Array(proCliVerTTC8);
            meg.marshalB1Array(proCliStrTTC8);
        }

        public override void receive() {
            base.receive();
            if ((sbyte)proSvrVer < 5)
                return;
            // The length prefix is read with representation 1 forced to 0, and the previous
            // setting is restored straight after, so only this two-byte value uses that form.
            int rep = meg.types.getRep(1) & 0xFF;
            meg.types.setRep(1, 0);
            int i = meg.unmarshalUB2();
            meg.types.setRep(1, (byte)rep);
            byte[] buf = meg.unmarshalNBytes(i);
            if (buf == null || buf.Length < 7)
                DBError.check_error(401);
            // Bytes 5 and 6 are added as lengths to skip past, and the id is the big-endian pair
            // at j + 3 and j + 4; for example buf[5] = 2 and buf[6] = 3 give j = 11, so bytes 14
            // and 15 are read.
            int j = 6 + buf[5] + buf[6];
            if (j + 4 >= buf.Length)
                DBError.check_error(401);
            NCHAR_CHARSET = buf[j + 3];
            NCHAR_CHARSET = (short)(NCHAR_CHARSET << 8);
            NCHAR_CHARSET = (short)(NCHAR_CHARSET | buf[j + 4]);
            if ((sbyte)proSvrVer < 6)
                return;
            // Each list is a count byte followed by that many bytes, all read and dropped.
            int k = meg.unmarshalUB1();
            for (int l = 0; l < k; l++)
                meg.unmarshalUB1();
            k = meg.unmarshalUB1();
            for (int i1 = 0; i1 < k; i1++)
                meg.unmarshalUB1();
        }
    }
}
