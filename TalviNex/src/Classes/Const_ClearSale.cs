/*
 * Five string keys for one service (API key, client ID and secret, URL and an error status code),
 * with no activation key among them.
 */
namespace TalviNex.Classes
{
    public class Const_ClearSale
    {
        public Const_ClearSale()
        { }

        public const string ClearSale_ApiKey = "ClearSale_ApiKey";
        public const string ClearSale_ClientId = "ClearSale_ClientId";
        public const string ClearSale_ClientSecret = "ClearSale_ClientSecret";
        public const string ClearSale_URL = "ClearSale_URL";
        public const string ClearSale_ErrorStatusCode = "ClearSale_ErrorStatusCode";
    }
}
