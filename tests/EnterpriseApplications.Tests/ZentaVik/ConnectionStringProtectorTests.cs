/*
 * Checks that EncryptAndStoreIfNeeded rewrites a connection string in a JSON settings file that
 * has encryption switched on into an ENC:-prefixed value without the password. It also checks that
 * Decrypt turns that value back into the plain text and returns plain text unchanged.
 */
using global::ZentaVik;
using Microsoft.Extensions.Configuration;
using Xunit;

namespace EnterpriseApplications.Tests.ZentaVik
{
    /// <summary>
    /// Tests that share this collection name run one after another rather than in parallel.
    /// </summary>
    [Collection("STPConfigurationAccessor")]
    public class ConnectionStringProtectorTests
    {
        private const string Plain = "Server=127.0.0.1;Database=STP;User Id=sa;Password=secret;";

        [Fact]
        public void StoredEncryptedValueReadsBackPlain()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            File.WriteAllText(file, "{\"ConnectionStrings\":{\"OBVATOEntities\":\"" + Plain + "\"},\"AppSettings\":{\"IsEncryptConnectionStrings\":\"true\","
                + "\"ConnectionString_AES_Key\":\"" + new string('7', 64) + "\",\"ConnectionString_AES_IV\":\"" + new string('3', 32) + "\"}}");
            var configuration = new ConfigurationBuilder().AddJsonFile(file).Build();
            ConfigurationAccessor.Configure(configuration);

            ConnectionStringProtector.EncryptAndStoreIfNeeded(file, configuration);

            // The configuration is built again so that the file is read after the rewrite.
            string stored = new ConfigurationBuilder().AddJsonFile(file).Build().GetConnectionString("OBVATOEntities");
            Assert.StartsWith("ENC:", stored);
            Assert.DoesNotContain("secret", stored);
            Assert.Equal(Plain, ConnectionStringProtector.Decrypt(stored));
            Assert.Equal(Plain, ConnectionStringProtector.Decrypt(Plain));
            File.Delete(file);
        }
    }
}
