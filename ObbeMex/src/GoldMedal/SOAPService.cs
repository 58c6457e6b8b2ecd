using System.Collections.Generic;
using TalviNex;

namespace ObbeMex.Air.GoldMedal
{
    /// <summary>Gold Medal SOAP calls: the envelope goes to the URL the caller reads (Goldmedal_URL).</summary>
    public class SOAPService
    {
        public static string Request(string Envelope, string Url, string SoapAction, bool IsSoap)
        {
            return IsSoap
                ? SupplierHttp.PostSoap(Url, Envelope, SoapAction, En_Provider.Goldmedal.ToString(), SoapAction)
                : SupplierHttp.Post(Url, Envelope, "application/xml", null, En_Provider.Goldmedal.ToString(), SoapAction);
        }
    }
}
