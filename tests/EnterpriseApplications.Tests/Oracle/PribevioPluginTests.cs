/*
 * Covers the payment plugin: hex TripleDES text encryption and its reverse, a SHA-256 hash over
 * sorted form fields, and key store loading with a doubly encrypted zipped resource. It also
 * checks a transaction posted over HTTP to a local listener, whose reply lines come back joined.
 */
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using com.pribevio.plugin;
using Xunit;

namespace EnterpriseApplications.Tests.Oracle
{
    public class PribevioPluginTests
    {
        /// <summary>
        /// 24 ASCII characters give a 24-byte TripleDES key.
        /// </summary>
        private const string Key = "ABCDEFGH12345678abcdefgh";

        [Fact]
        public void TripleDesEncryptsAsDesEdeInHexAndDecryptsBack()
        {
            var des = new TripleDesAlgorithm();
            string hex = des.encryptText(Key, "amt=10.00&trackId=1&");
            using var reference = TripleDES.Create();
            reference.Key = Encoding.ASCII.GetBytes(Key);
            // The 20-byte text is padded with ^ to 24 bytes, a multiple of the 8-byte block, and
            // encrypted in ECB mode with no further padding.
            Assert.Equal(Convert.ToHexString(reference.EncryptEcb(Encoding.ASCII.GetBytes("amt=10.00&trackId=1&^^^^"), PaddingMode.None)), hex);
            Assert.Equal("amt=10.00&trackId=1&", des.decryptText(Key, hex));
        }

        [Fact]
        public void HashAllFieldsHashesTheSortedNonEmptyFields()
        {
            var fields = new java.util.Hashtable();
            fields.put("udf2", "3");
            fields.put("amt", "1");
            // The empty field is left out, and the remaining keys are sorted, so the hashed text
            // is amt=1&udf2=3.
            fields.put("trackId", "");
            string expected = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes("amt=1&udf2=3"))).ToLowerInvariant();
            Assert.Equal(expected, new Hashing().hashAllFields(fields));
        }

        [Fact]
        public void ParseResouceReadsTheKeyStoreAndTheEncryptedResource()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            byte[] key = Encoding.ASCII.GetBytes("0123456789abcdefFEDCBA98");
            File.WriteAllBytes(Path.Combine(dir, "keystore.bin"), JceksWriter.SecretKeyStore("pgkey", key, "password"));
            using var des = TripleDES.Create();
            des.Key = key;
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            using (var entry = archive.CreateEntry("pgkey.xml").Open())
                entry.Write(des.EncryptEcb(Encoding.UTF8.GetBytes("<id>42</id>"), PaddingMode.PKCS7));
            // The entry inside the zip is encrypted with the same key, so reading the resource
            // means decrypting the file, unzipping, and then decrypting the entry.
            File.WriteAllBytes(Path.Combine(dir, "resource.cgn"), des.EncryptEcb(zip.ToArray(), PaddingMode.PKCS7));

            java.security.Key loaded = ParseResouce.loadKeyStore(dir);
            Assert.Equal("<id>42</id>", new ParseResouce().getCGNData(dir, "pgkey", loaded));
            // Reading must leave no intermediate .cgz file in the directory.
            Assert.False(File.Exists(Path.Combine(dir, "resource.cgz")));
        }

        [Fact]
        public void TranPortalTransactionPostsToTheGatewayAndJoinsTheReplyLines()
        {
            using var gateway = new TestListener();
            var served = gateway.Answer("<result>CAPTURED</result>\r\n<tranid>7</tranid>\n");

            // The gateway URL ends in PG with no slash, and the call must append
            // /tranPipe.htm?param=tranInit itself.
            string result = new norveVoTransactionPipe().performTranPortalTransaction("<id>1</id>", gateway.Url + "PG");
            var (_, received, call) = served.Result;
            // The reply mixes \r\n and \n, and both are removed when the lines are joined.
            Assert.Equal("<result>CAPTURED</result><tranid>7</tranid>", result);
            Assert.Equal("/PG/tranPipe.htm?param=tranInit", call.Url.PathAndQuery);
            Assert.Equal("application/xml", call.ContentType);
            Assert.Equal("<id>1</id>", received);
        }
    }
}
