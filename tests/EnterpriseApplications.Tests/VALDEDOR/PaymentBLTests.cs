/*
 * Tests payment business calls, each against a listener that takes the place of the database or
 * the gateway. They cover editing a journal entry, reading a Tabadul order status, the amount sent
 * to a gateway in test mode, and whether a customer card applies. Settings and session values are
 * set before each call, and the asserts check the recorded statements or requests.
 */
using System.Security.Claims;
using System.Security.Principal;
using EnterpriseApplications.Tests.ZentaVik;
using Microsoft.AspNetCore.Http;
using MELTAFEN.Models;
using TalviNex;
using VALDEDOR.Payment;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>
    /// Payment steps: a journal entry's edit (against the rows a listener on 127.0.0.1 serves),
    /// a gateway's order status reply (a listener on 127.0.0.1) and the amount handed to a gateway.
    /// </summary>
    [Collection("ZentaVik static state")]
    public class PaymentBLTests
    {
        [Fact]
        public void An_edited_journal_entry_is_saved()
        {
            using var sql = new SqlServerListener(new Journal { TransId = 7, AccountType = "Corporate", CorporateId = 3, Amount = 100m, Transdate = new DateTime(2026, 1, 5) }).ForDataLayer();
            // The edit runs with a signed-in identity named agent on the request.
            SessionContext.Start().User = new ClaimsPrincipal(new GenericIdentity("agent"));

            // The same TransId 7, with a new amount and date, is expected to produce an UPDATE of
            // the served row.
            JournalBL.Edit(new Journal { TransId = 7, AccountType = "Corporate", CorporateId = 3, Amount = 250m, Transdate = new DateTime(2026, 1, 6) });

            Assert.Contains(sql.Calls, c => c.Sql.Contains("UPDATE [Journal]"));
        }

        [Theory]
        [InlineData(2, "P")]
        [InlineData(6, "F")]
        public void A_tabadul_order_status_without_its_optional_fields_is_read_as_paid_or_failed(int orderStatus, string expected)
        {
            using var http = new TestListener();
            // Status 2 must read as paid (P) and 6 as failed (F), from a reply that carries only
            // ErrorCode and OrderStatus.
            var call = http.Answer("{\"ErrorCode\":\"0\",\"OrderStatus\":" + orderStatus + "}", "application/json");
            Settings(("Tabadul_URL", http.Url.TrimEnd('/')), ("Tabadul_UserName", "user-1"), ("Tabadul_Password", "secret-1"),
                ("WS_LogPath", Path.Combine(Path.GetTempPath(), "tabadul-test-logs")));

            var result = TabadulBL.GetPaymentStatus(new Dictionary<string, string> { { "orderId", "ord-9" } });

            // The order id is sent form-encoded in the body. The listener's task is already
            // complete here because GetPaymentStatus has returned.
            Assert.Contains("orderId=ord-9", call.Result.Body);
            Assert.Equal(expected, result[En_Payment_RS.ResponseType.ToString()]);
        }

        [Fact]
        public void A_gateway_in_test_mode_gets_the_test_amount()
        {
            NewSession();
            Settings(("Payfort_IsTest", "1"), ("Currency_DecimalDigit_Format", "0.00"), ("DefaultCurrency", "AED"));

            // With Payfort_IsTest on, the 12.5 amount is replaced by 1.
            Assert.Equal(1m, PGPaymentCalculation.GetPGCalculatedAmt("PayFort", 12.5m));
        }

        [Fact]
        public void A_customer_card_is_not_applicable_without_a_card_setup()
        {
            using var sql = new SqlServerListener(new Supplier { SupplierId = 4, SupplierName = "Sabre" }).ForDataLayer();
            // Corporate 9 has no card setup among the served rows, only the Sabre supplier, so the
            // card must not apply.
            SessionContext.Start().Session.SetString(En_Session.CorporateID.ToString(), "9");

            Assert.False(global::VALDEDOR.VCC.VCCServiceBL.IsCustomerCardApplicableForCurrentUser("Sabre", "Air"));
        }
    }
}
