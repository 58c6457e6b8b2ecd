using System;
using System.Net.Http;
using Microsoft.AspNetCore.Http;
using ObbeMex;
using STPSessionHelper;
using TalviNex;
using VALDEDOR.Users;
using ZentaVik;

namespace VALDEDOR.BackOffice
{
    public static partial class BackOfficeBL
    {
        /// <summary>
        /// The back office's Customer_Info XML for the account GLAccountNo (GetCreditLimit_Enhance at
        /// BackOffice_CreditLimitURL, signed with BackOffice_AccessCode), as its text; "" when the call fails.
        /// </summary>
        public static string GetCreditLimit_Enhance(string GLAccountNo)
        {
            string url = Shared.Value("BackOffice_CreditLimitURL");
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(GLAccountNo))
                return "";
            try
            {
                using var httpClient = new HttpClient();
                var response = httpClient.Send(new HttpRequestMessage(HttpMethod.Get, url + "/GetCreditLimit_Enhance?GLAccountNo=" + Uri.EscapeDataString(GLAccountNo) + "&AccessCode=" + Uri.EscapeDataString(Shared.Value("BackOffice_AccessCode") ?? "")));
                string reply = response.Content.ReadAsStringAsync().Result;
                return response.IsSuccessStatusCode ? reply.Trim() : "";
            }
            catch (Exception ex)
            {
                Log.Error("Error in BackOfficeBL.GetCreditLimit_Enhance", ex);
                return "";
            }
        }

        /// <summary>
        /// Credit limit and balance of the signed-in sub-agency's or corporate's back-office account;
        /// null when neither is signed in or the back office does not answer.
        /// </summary>
        public static TalviNex.SabreWebservices.BackOfficeRS BalanceCredit()
        {
            var session = HttpContextHelper.Current.Session;
            string GLAccountNo = null;
            if (session.GetString(En_Session.LoggedIn_SubAgencyTid.ToString()) != null)
                GLAccountNo = SubAgencyBL.FetchById(Convert.ToInt32(session.GetString(En_Session.LoggedIn_SubAgencyTid.ToString())))?.GLAccountNo;
            else if (session.GetString(En_Session.LoggedIn_CorporateTid.ToString()) != null)
                GLAccountNo = CorporateBL.FetchById(Convert.ToInt32(session.GetString(En_Session.LoggedIn_CorporateTid.ToString())))?.GLAccountNo;
            return GetCreditLimit_EnhanceNew(GLAccountNo);
        }
    }
}
