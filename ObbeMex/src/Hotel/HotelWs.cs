using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex;

namespace ObbeMex.Hotel
{
    /// <summary>
    /// Sign-in to the hotel suppliers that hand out bearer tokens (IrixHotel and Hotelaat by
    /// OAuth2 client credentials, Bondai by user sign-in, TravelPortHotel), and the XML clean-up of
    /// Sbravetec's static data. Each token is kept per supplier for the hotel calls that follow.
    /// </summary>
    public static class HotelWs
    {
        private static readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();

        /// <summary>The last token the supplier handed out, or null.</summary>
        public static string Token(string Supplier)
        {
            return tokens.TryGetValue(Supplier, out string token) ? token : null;
        }

        public static string IrixHotel_GetAccessToken(string RequestName, string Url)
        {
            return ClientCredentialsToken(En_Provider.IrixHotel.ToString(), RequestName, Url);
        }

        public static string Hotelaat_GetAccessToken(string RequestName, string Url)
        {
            return ClientCredentialsToken(En_Provider.Hotelaat.ToString(), RequestName, Url);
        }

        /// <summary>Signs in with Bondai_UserName/Bondai_Password and keeps the token the reply carries.</summary>
        public static string Bondai_GetAccessToken(string RequestName, string Url)
        {
            string body = JsonConvert.SerializeObject(new { email = Shared.Value("Bondai_UserName"), password = Shared.Value("Bondai_Password") });
            return Keep(En_Provider.Bondai.ToString(), ReadToken(HotelSupplierHttp.PostJson(Url, body, En_Provider.Bondai.ToString(), RequestName)));
        }

        /// <summary>Gets TravelPortHotel's token (setting TravelPortHotel_TokenURL) for its hotel calls.</summary>
        public static void GenrateToken()
        {
            ClientCredentialsToken(En_Provider.TravelPortHotel.ToString(), "AccessToken", Shared.Value("TravelPortHotel_TokenURL"));
        }

        /// <summary>The XML text with every namespace declaration and prefix taken off.</summary>
        public static string SbravetecRemoveNamespace(string Xml)
        {
            XDocument doc = XDocument.Parse(Xml);
            foreach (XElement element in doc.Descendants().ToList())
            {
                element.Name = element.Name.LocalName;
                element.ReplaceAttributes(element.Attributes().Where(a => !a.IsNamespaceDeclaration).Select(a => new XAttribute(a.Name.LocalName, a.Value)).ToList());
            }
            return doc.ToString();
        }

        private static string ClientCredentialsToken(string Supplier, string RequestName, string Url)
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "grant_type", "client_credentials" },
                { "client_id", Shared.Value(Supplier + "_ClientId") ?? "" },
                { "client_secret", Shared.Value(Supplier + "_ClientSecret") ?? "" },
            });
            using (var client = new HttpClient())
            {
                string reply = client.PostAsync(Url, form).Result.Content.ReadAsStringAsync().Result;
                DBService.GenerateLog(Url, reply, 0, En_ExecutionStatus.Success.ToString(), En_STP_Module.Hotel.ToString(), Supplier, RequestName);
                return Keep(Supplier, ReadToken(reply));
            }
        }

        private static string ReadToken(string Reply)
        {
            if (string.IsNullOrWhiteSpace(Reply))
            {
                return null;
            }
            JObject json = JObject.Parse(Reply);
            return (string)(json["access_token"] ?? json["token"] ?? json["data"]?["token"]);
        }

        private static string Keep(string Supplier, string Token)
        {
            if (!string.IsNullOrEmpty(Token))
            {
                tokens[Supplier] = Token;
            }
            return Token;
        }
    }
}
