using System;
using System.Linq;
using System.Net.Http;
using ObbeMex;
using ZentaVik;

namespace VALDEDOR.BackOffice
{
    public static partial class BackOfficeBL
    {
        /// <summary>
        /// Asks the back office at RedirectUrl, signed with AccessKey, whether the user of Input
        /// ("EmailID=..&amp;IsVerified=true") may sign in; the reply is its EmailGuidResponse XML
        /// (IsValid, XmlGuid), or "" when the call fails.
        /// </summary>
        public static string CheckUser(string Input, string AccessKey, string RedirectUrl)
        {
            if (string.IsNullOrEmpty(RedirectUrl))
                return "";
            try
            {
                using var httpClient = new HttpClient();
                var response = httpClient.Send(new HttpRequestMessage(HttpMethod.Get, RedirectUrl + "/EmailGuid?" + Input + "&AccessKey=" + Uri.EscapeDataString(AccessKey ?? "")));
                string reply = response.Content.ReadAsStringAsync().Result;
                return response.IsSuccessStatusCode ? reply.Trim() : "";
            }
            catch (Exception ex)
            {
                Log.Error("Error in BackOfficeBL.CheckUser", ex);
                return "";
            }
        }

        /// <summary>
        /// The credit limit and balance of the back-office account GLAccountNo
        /// (GetCreditLimit_Enhance at BackOffice_CreditLimitURL, signed with BackOffice_AccessCode);
        /// null when the call fails or the account is unknown.
        /// </summary>
        public static TalviNex.SabreWebservices.BackOfficeRS GetCreditLimit_EnhanceNew(string GLAccountNo)
        {
            string reply = GetCreditLimit_Enhance(GLAccountNo);
            if (string.IsNullOrEmpty(reply))
                return null;
            try
            {
                var xml = System.Xml.Linq.XDocument.Parse(reply);
                string Read(string name) => xml.Descendants().Where(e => e.Name.LocalName == name).Select(e => e.Value).FirstOrDefault();
                decimal limit, balance;
                string creditLimit = Read("CreditLimit");
                if (creditLimit == null)
                    return null;
                return new TalviNex.SabreWebservices.BackOfficeRS
                {
                    TransCode = Read("TransCode"),
                    TransStatus = Read("TransStatus"),
                    TransRemarks = Read("TransRemarks"),
                    CreditLimit = decimal.TryParse(creditLimit, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out limit) ? limit : (decimal?)null,
                    Balance = decimal.TryParse(Read("Balance"), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out balance) ? balance : (decimal?)null
                };
            }
            catch (Exception ex)
            {
                Log.Error("Error in BackOfficeBL.GetCreditLimit_EnhanceNew", ex);
                return null;
            }
        }

        /// <summary>
        /// Posts the form Input to the back-office operation at Url and answers its reply text
        /// (the XML the caller parses); LogName names the call in the log. "" when the call fails.
        /// </summary>
        public static string STBEToStaxAPI(string Input, string Url, string LogName)
        {
            if (string.IsNullOrEmpty(Url))
                return "";
            try
            {
                using var httpClient = new HttpClient();
                var response = httpClient.PostAsync(Url, new StringContent(Input ?? "", System.Text.Encoding.UTF8, "application/x-www-form-urlencoded")).Result;
                string reply = response.Content.ReadAsStringAsync().Result;
                Log.Info("BackOfficeBL." + LogName + ": " + (int)response.StatusCode + " " + reply);
                return response.IsSuccessStatusCode ? reply.Trim() : "";
            }
            catch (Exception ex)
            {
                Log.Error("Error in BackOfficeBL." + LogName, ex);
                return "";
            }
        }
    }
}
