/*
 * Checks the data contexts that read the process-wide configuration: which keys the STPEntities
 * model gives its entity types without a database, how stored-procedure rows come back through a
 * base type, how an encrypted connection string is opened under configured key and IV values, and
 * which audit rows SaveChanges writes. Each test first installs its own settings through
 * Configure, which always supplies a connection string, so no test depends on settings an earlier
 * one left.
 */
using MELTAFEN;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Xunit;

namespace EnterpriseApplications.Tests.MELTAFEN
{
    /// <summary>STPConfigurationAccessor is process-wide; these tests run alone so a starting program cannot swap it mid-test.</summary>
    [CollectionDefinition("STPConfigurationAccessor", DisableParallelization = true)]
    public class STPConfigurationAccessorCollection { }

    [Collection("STPConfigurationAccessor")]
    public class DataModelTests
    {
        /// <summary>
        /// Starts from a default connection string, lets any given pair replace or add a key (a
        /// pair for ConnectionStrings:OBVATOEntities overrides the default), and installs the
        /// result process-wide.
        /// </summary>
        private static void Configure(params (string Key, string Value)[] settings)
        {
            var values = new Dictionary<string, string>
            {
                ["ConnectionStrings:OBVATOEntities"] = "Server=127.0.0.1;Database=STP;User Id=sa;Password=unused;TrustServerCertificate=True",
            };
            foreach (var (key, value) in settings) values[key] = value;
            STPConfigurationAccessor.Configure(new ConfigurationBuilder().AddInMemoryCollection(values).Build());
        }

        [Fact]
        public void STPEntitiesModelBuildsWithKeysWithoutADatabase()
        {
            // Only the default connection string is set; building db.Model reads the entity
            // mappings, so the assertions need no server to answer at that address.
            Configure();
            using var db = new STPEntities();

            var model = db.Model;

            // BookMaster has one key column and City a composite key in the order CityId,
            // LanguageId; the view and the procedure result map as keyless types, so
            // FindPrimaryKey gives null for them.
            Assert.Equal("BookingId", model.FindEntityType(typeof(BookMaster)).FindPrimaryKey().Properties.Single().Name);
            Assert.Equal(new[] { "CityId", "LanguageId" }, model.FindEntityType(typeof(City)).FindPrimaryKey().Properties.Select(p => p.Name));
            Assert.Null(model.FindEntityType(typeof(vw_Users)).FindPrimaryKey());
            Assert.Null(model.FindEntityType(typeof(usp_Fetch_STPHotel_CityCodeResult)).FindPrimaryKey());
        }

        [Fact]
        public void ProcedureRowsReadTheSameThroughTheirBaseType()
        {
            // The listener is given the two rows the assertions expect back: the coupon row for
            // the first procedure call and the city row for the second.
            using var sql = new SqlServerListener(new Usp_GetActiveCouponCodeResult { CouponCodeId = 7, CouponCodeName = "SAVE10", Visible = true },
                new usp_GetCityCountryIdResult { CityId = 5 }).ForDataLayer();
            using var db = new STPEntities();

            Usp_GetActiveCouponCodeResult coupon = Assert.Single(db.Usp_GetActiveCouponCode("Customer", 1, "Flight", 0, true, ""));
            // The call is typed to usp_GetCityCountryId_Result; the cast below reads CityId
            // through the derived row, and CountryId, never set in that row, must come back as 0.
            usp_GetCityCountryId_Result city = Assert.Single(db.usp_GetCityCountryId("Dubai", "Atlantis"));

            Assert.Equal((7, "SAVE10", (bool?)true), (coupon.CouponCodeId, coupon.CouponCodeName, coupon.Visible));
            Assert.Equal((5, 0), (((usp_GetCityCountryIdResult)city).CityId, city.CountryId));
        }

        [Fact]
        public void AnEncryptedConnectionStringOpensUnderTheKeyAndIVTheSettingsGive()
        {
            const string plain = "Data Source=127.0.0.1;Initial Catalog=STP";
            // Encrypt runs with this key and IV installed in the ZentaVik accessor; the same pair
            // then goes to STPConfigurationAccessor together with the ENC:-prefixed text, and the
            // context must turn it back into the plain string.
            var key = new Dictionary<string, string> { ["AppSettings:ConnectionString_AES_Key"] = new string('7', 64), ["AppSettings:ConnectionString_AES_IV"] = new string('3', 32) };
            global::ZentaVik.ConfigurationAccessor.Configure(new ConfigurationBuilder().AddInMemoryCollection(key).Build());
            Configure(("ConnectionStrings:OBVATOEntities", "ENC:" + global::ZentaVik.ConnectionStringProtector.Encrypt(plain)),
                ("AppSettings:ConnectionString_AES_Key", key["AppSettings:ConnectionString_AES_Key"]), ("AppSettings:ConnectionString_AES_IV", key["AppSettings:ConnectionString_AES_IV"]));
            using var db = new RENLERIXContext();

            // StartsWith rather than Equal, because the context's connection string goes on past
            // the plain text after a semicolon.
            Assert.StartsWith(plain + ";", db.Database.GetConnectionString());
        }

        [Fact]
        public void SaveChangesAuditsAnAddedAndAModifiedRow()
        {
            // Both audit switches are on, so each SaveChanges writes AuditLog rows into the same
            // in-memory database, which is named by a fresh Guid so no other test's rows show up.
            Configure(("AppSettings:IsEFCoreAuditEnable", "true"), ("AppSettings:IsAuditStoreInDB", "true"));
            var options = new DbContextOptionsBuilder<RENLERIXContext>().UseInMemoryDatabase(Guid.NewGuid().ToString()).Options;
            using var db = new RENLERIXContext(options);

            var constant = new Cms_Constant { Type = "Footer", Value1 = "Call us" };
            db.Cms_Constant.Add(constant);
            db.SaveChanges();
            constant.Value1 = "Write to us";
            db.SaveChanges();

            // The add writes one row per set field; ordering by Fields puts Type before Value1, so
            // added[1] is the Value1 row, with no old value.
            var added = db.AuditLog.Where(a => a.ActionPerformed == "Add").OrderBy(a => a.Fields).ToList();
            Assert.Equal(new[] { "Type", "Value1" }, added.Select(a => a.Fields));
            Assert.All(added, a => Assert.Equal(constant.Id.ToString(), a.MainRecord));
            Assert.Equal("Call us", added[1].NewValue);
            Assert.Null(added[1].OldValue);

            // Only Value1 changed, so the second save writes exactly one Update row holding old
            // and new value, with the entity's name as Module; the unchanged Type gets none.
            var updated = Assert.Single(db.AuditLog.Where(a => a.ActionPerformed == "Update"));
            Assert.Equal(("Value1", "Call us", "Write to us"), (updated.Fields, updated.OldValue, updated.NewValue));
            Assert.Equal("Cms_Constant", updated.Module);
        }
    }
}
