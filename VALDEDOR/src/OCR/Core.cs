using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VALDEDOR.OCR
{
    /// <summary>
    /// Text of a scanned document from Google Cloud Vision (document text detection). The service
    /// account key file (client_email, private_key, token_uri) signs the token request; the image
    /// goes to the annotate address, setting GoogleVision_URL (Google's own when not set).
    /// </summary>
    public class Core
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly JObject key;

        public Core(string KeyFile)
        {
            key = JObject.Parse(File.ReadAllText(KeyFile));
        }

        /// <summary>The full text the service reads in the image; "" when it finds none.</summary>
        public async Task<string> DetectDocumentTextAsync(string ImagePath)
        {
            string body = JsonConvert.SerializeObject(new
            {
                requests = new[] { new { image = new { content = Convert.ToBase64String(File.ReadAllBytes(ImagePath)) }, features = new[] { new { type = "DOCUMENT_TEXT_DETECTION" } } } }
            });
            string url = ObbeMex.Shared.Value("GoogleVision_URL");
            using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, string.IsNullOrEmpty(url) ? "https://vision.googleapis.com/v1/images:annotate" : url))
            {
                message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", await AccessTokenAsync());
                message.Content = new StringContent(body, Encoding.UTF8, "application/json");
                using (HttpResponseMessage reply = await client.SendAsync(message))
                {
                    string text = await reply.Content.ReadAsStringAsync();
                    reply.EnsureSuccessStatusCode();
                    return (string)JObject.Parse(text).SelectToken("responses[0].fullTextAnnotation.text") ?? "";
                }
            }
        }

        /// <summary>OAuth 2.0 JWT bearer grant: the account's assertion, signed RS256 with its key, is traded at token_uri for an access token.</summary>
        private async Task<string> AccessTokenAsync()
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            var claims = new Dictionary<string, object>
            {
                { "iss", (string)key["client_email"] },
                { "scope", "https://www.googleapis.com/auth/cloud-vision" },
                { "aud", (string)key["token_uri"] },
                { "iat", now },
                { "exp", now + 3600 }
            };
            string assertion;
            using (RSA rsa = RSA.Create())
            {
                rsa.ImportFromPem((string)key["private_key"]);
                assertion = Jose.JWT.Encode(claims, rsa, Jose.JwsAlgorithm.RS256);
            }
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { { "grant_type", "urn:ietf:params:oauth:grant-type:jwt-bearer" }, { "assertion", assertion } });
            using (HttpResponseMessage reply = await client.PostAsync((string)key["token_uri"], form))
            {
                string text = await reply.Content.ReadAsStringAsync();
                reply.EnsureSuccessStatusCode();
                return (string)JObject.Parse(text)["access_token"];
            }
        }
    }
}
