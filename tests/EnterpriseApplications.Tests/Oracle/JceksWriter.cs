/*
 * Builds a key store byte by byte. A Java-serialized SecretKeySpec is encrypted with a
 * password-based TripleDES scheme and wrapped in a serialized sealed object. That object goes
 * after the store header and alias, and a SHA-1 digest closes the store. Each small helper emits
 * one element of the Java serialization stream, and they nest by concatenation, so the order of
 * calls is the order of bytes.
 */
using System.Security.Cryptography;
using System.Text;

namespace EnterpriseApplications.Tests.Oracle
{
    /// <summary>Writes a JCEKS key store with one secret key (the file ParseResouce reads), as keytool lays it out.</summary>
    internal static class JceksWriter
    {
        internal static byte[] SecretKeyStore(string alias, byte[] rawKey, string password)
        {
            byte[] salt = { 1, 2, 3, 4, 5, 6, 7, 8 };
            const int iterations = 20;
            // The two field descriptors and the two values follow the same order: the algorithm
            // name, then the key bytes.
            var key = Obj(ClassDesc("javax.crypto.spec.SecretKeySpec", Field('L', "algorithm", "Ljava/lang/String;"), Field('[', "key", "[B")), Str("DESede"), Bytes(rawKey));
            // ACED 0005 is the serialization stream magic and version, so the encrypted content is
            // a whole stream, not a bare object.
            byte[] content = Concat(new byte[] { 0xAC, 0xED, 0, 5 }, key);
            // encodedParams is DER: a 13-byte SEQUENCE holding the 8-byte salt as an OCTET STRING
            // (2+8 bytes) and the iteration count as a one-byte INTEGER (3 bytes). The subclass
            // declares 0 fields and SealedObject declares 4, whose four values follow in declared
            // order.
            var sealedKey = Obj(ClassDesc("com.sun.crypto.provider.SealedObjectForKeyProtector", Array.Empty<byte>(), ClassDesc("javax.crypto.SealedObject",
                    Concat(Field('[', "encodedParams", "[B"), Field('[', "encryptedContent", "[B"), Field('L', "paramsAlg", "Ljava/lang/String;"), Field('L', "sealAlg", "Ljava/lang/String;")), null, 4), 0),
                Bytes(Concat(new byte[] { 0x30, 13, 4, 8 }, salt, new byte[] { 2, 1, iterations })), Bytes(PbeEncrypt(content, salt, iterations, password)),
                Str("PBEWithMD5AndTripleDES"), Str("PBEWithMD5AndTripleDES"));
            byte[] store = Concat(Int(unchecked((int) 0xCECECECE)), Int(2), Int(1), Int(3), Utf(alias), new byte[8], new byte[] { 0xAC, 0xED, 0, 5 }, sealedKey);
            // The digest covers the password as UTF-16BE, then the fixed phrase, then every store
            // byte, and is appended as the trailer.
            using var sha1 = IncrementalHash.CreateHash(HashAlgorithmName.SHA1);
            sha1.AppendData(Encoding.BigEndianUnicode.GetBytes(password));
            sha1.AppendData(Encoding.UTF8.GetBytes("Mighty Aphrodite"));
            sha1.AppendData(store);
            return Concat(store, sha1.GetHashAndReset());
        }

        /// <summary>
        /// Each 4-byte half of the salt is hashed with the password by MD5, 20 times, giving 16
        /// bytes per half. Of the 32 bytes, 0–23 become the key and 24–31 the CBC IV.
        /// </summary>
        private static byte[] PbeEncrypt(byte[] content, byte[] salt, int iterations, string password)
        {
            byte[] derived = new byte[32];
            for (int half = 0; half < 2; half++)
            {
                byte[] hashed = salt[(half * 4)..(half * 4 + 4)];
                for (int i = 0; i < iterations; i++)
                    hashed = MD5.HashData(Concat(hashed, Encoding.ASCII.GetBytes(password)));
                hashed.CopyTo(derived, half * 16);
            }
            using var des = TripleDES.Create();
            des.Key = derived[..24];
            return des.EncryptCbc(content, derived[24..], PaddingMode.PKCS7);
        }

        /// <summary>
        /// Without fieldCount, the count is 0 for no fields and otherwise 2, which fits the
        /// two-field overload; other counts must be passed. A missing superclass is written as the
        /// null marker 0x70.
        /// </summary>
        private static byte[] ClassDesc(string name, byte[] fields, byte[] super = null, int fieldCount = -1) =>
            Concat(new byte[] { 0x72 }, Utf(name), new byte[8], new byte[] { 2 }, Short(fieldCount >= 0 ? fieldCount : fields.Length == 0 ? 0 : 2), fields, new byte[] { 0x78 }, super ?? new byte[] { 0x70 });
        private static byte[] ClassDesc(string name, byte[] field1, byte[] field2) => ClassDesc(name, Concat(field1, field2));
        private static byte[] Field(char type, string name, string signature) => Concat(new[] { (byte) type }, Utf(name), Str(signature));
        private static byte[] Obj(byte[] classDesc, params byte[][] values) => Concat(new byte[] { 0x73 }, classDesc, Concat(values));
        private static byte[] Str(string s) => Concat(new byte[] { 0x74 }, Utf(s));
        private static byte[] Bytes(byte[] b) => Concat(new byte[] { 0x75 }, ClassDesc("[B", Array.Empty<byte>()), Int(b.Length), b);
        private static byte[] Utf(string s) => Concat(Short(s.Length), Encoding.UTF8.GetBytes(s));
        private static byte[] Short(int v) => new[] { (byte) (v >> 8), (byte) v };
        /// <summary>
        /// Short and Int both write the most significant byte first.
        /// </summary>
        private static byte[] Int(int v) => new[] { (byte) (v >> 24), (byte) (v >> 16), (byte) (v >> 8), (byte) v };
        private static byte[] Concat(params byte[][] parts) => parts.SelectMany(p => p).ToArray();
    }
}
