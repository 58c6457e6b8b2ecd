/*
 * Checks the site's startup wiring through the in-memory server. The result hub answers SignalR
 * negotiation, and the messenger hub completes a handshake and one invocation over a WebSocket.
 * The static cache is shown to write into the IMemoryCache that the container registers, and to
 * remove entries by pattern.
 */
using System.Net.WebSockets;
using System.Text;
using CacheManager;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace EnterpriseApplications.Tests.ZendeFen
{
    public class ProgramTests : HostedSiteTests
    {
        public ProgramTests(WebApplicationFactory<Program> factory) : base(factory, start: false)
        {
        }

        [Fact]
        public async Task ResultHubNegotiateAnswers()
        {
            var client = factory.CreateClient();
            var response = await client.PostAsync("/resultHub/negotiate?negotiateVersion=1", null);
            response.EnsureSuccessStatusCode();
            Assert.Contains("connectionToken", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task MessengerHubAnswersACall()
        {
            factory.CreateClient();
            var socket = await factory.Server.CreateWebSocketClient().ConnectAsync(new Uri("ws://localhost/messenger"), CancellationToken.None);
            // Send appends the 0x1E record separator that ends every JSON hub message. It returns
            // a single received frame of at most 4096 bytes, which is enough for these short
            // replies.
            async Task<string> Send(string json)
            {
                await socket.SendAsync(Encoding.UTF8.GetBytes(json + "\u001e"), WebSocketMessageType.Text, true, CancellationToken.None);
                var buffer = new byte[4096];
                return Encoding.UTF8.GetString(buffer, 0, (await socket.ReceiveAsync(buffer, CancellationToken.None)).Count);
            }

            // The handshake reply is an empty JSON object followed by the separator, and
            // invocations are answered only after it.
            Assert.Equal("{}\u001e", await Send("{\"protocol\":\"json\",\"version\":1}"));
            // Type 1 is an invocation and type 3 is its completion. A result that starts with '['
            // shows that GetAllMessages returned a list.
            Assert.StartsWith("{\"type\":3,\"invocationId\":\"1\",\"result\":[", await Send("{\"type\":1,\"invocationId\":\"1\",\"target\":\"GetAllMessages\",\"arguments\":[]}"));
        }

        [Fact]
        public void StaticCacheUsesTheMemoryCacheTheStartConfiguredAndRemovesByPattern()
        {
            var memoryCache = factory.Services.GetRequiredService<IMemoryCache>();

            CacheFactory.Instance.StaticCache.Add("OTP_user@example.com", "482913");

            // The value added through StaticCache is read straight from the container's
            // IMemoryCache, so both use the same store.
            Assert.Equal("482913", memoryCache.Get("OTP_user@example.com"));

            CacheFactory.Instance.StaticCache.Add("Fare_user@example.com", "120");
            // The lower-case pattern removes the "OTP_user@..." key, so the matching ignores case,
            // and the "Fare_" key does not match and stays.
            CacheFactory.Instance.StaticCache.RemoveByPattern("^otp_user@");
            Assert.Null(memoryCache.Get("OTP_user@example.com"));
            Assert.Equal("120", memoryCache.Get("Fare_user@example.com"));
        }
    }
}
