/*
 * Checks that PostMethodGetResponse posts to the SabreNDC_URL address plus the method name. It
 * must send the session's ConnectionId as a bearer token and return the listener's reply.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using TalviNex;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ObbeMex
{
    /// <summary>The Sabre NDC transport against a listener on 127.0.0.1 that SabreNDC_URL names.</summary>
    [Collection("ObbeMex")]
    public class SabreNdcTransportTests
    {
        [Fact]
        public async Task RequestGoesToTheNamedAddressWithTheSessionTokenAndTheReplyComesBack()
        {
            using var listener = new TestListener();
            var served = listener.Answer(@"{""orderViewRS"":{""id"":""O1""}}", "application/json");
            Settings(("SabreNDC_URL", $"http://127.0.0.1:{listener.Port}"));
            // The token stored under ConnectionId must reappear as the Authorization header.
            NewSession().SetString(En_Session.ConnectionId.ToString(), "T0KEN");

            string reply = global::ObbeMex.Air.SabreNDC.SabreNDC_Common.PostMethodGetResponse("OrderView", @"{""id"":""O1""}");

            var (path, body, call) = await served;
            Assert.Equal(("/OrderView", "Bearer T0KEN"), (path, call.Headers["Authorization"]));
            // The space after the colon shows that the body is re-serialised rather than sent
            // exactly as passed.
            Assert.Contains("\"id\": \"O1\"", body);
            Assert.Contains("\"O1\"", reply);
        }
    }
}
