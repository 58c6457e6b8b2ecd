/*
 * Asks a remote service whether a public token stored in session for the given module is
 * authorised, returning true only when the reply reports the expected success codes. GET_AUTH
 * reads connection settings from shared configuration and takes the module's search id as the
 * PWS_ID. It builds a time-based value, encrypts it with the configured key and sends it as a
 * header alongside the bearer token. The token itself is read from the Air search results or the
 * Hotel search request in session, then posted as a JSON command. Any exception, including those
 * raised here for supplier errors, ends in false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using TalviNex;
using STPSessionHelper;
using ZentaVik;

namespace ObbeMex.Air.SelvoroAPISO
{
    internal class VCN_StatusWS
    {
        /// <summary>
        /// Module must equal the Air or Hotel enum name for a token to be read from session; for
        /// any other value an empty PublicToken is sent.
        /// </summary>
        public static Boolean GET_AUTH(String AccessToken, string Module)
        {
            Boolean AuthStatus = false;
            try
            {
                string PublicToken = "";
                string Apiso_KeyValue = Shared.Value("Apiso_KeyValue");
                string RequestUrl = Shared.Value("Apiso_RequestUrl");
                string SearchId = CreateVCNWS.ADD_DataToRQ(Module)["SearchId"];
                string Appid = Shared.Value("Apiso_Appid");
                string ChannelId = Shared.Value("Apiso_ChannelId");
                string PwsId = SearchId;
                string KeyId = Shared.Value("Apiso_KeyID");
                DateTime datetime = DateTime.UtcNow;

                // The current UTC time is cut to the whole minute and measured in seconds from 1
                // Jan 2015, then the PWS_ID is appended; at 2015-01-02 00:00:45 UTC this gives
                // 86400 followed by the id.
                string WRQC = (DateTime.Parse(DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm") + ":00") - DateTime.Parse("01 Jan 2015 00:00:00")).TotalSeconds.ToString() + PwsId.ToString();
                string Encrypt = ZentaVik.Encryptions.Apiso_EncryptAES(Apiso_KeyValue, WRQC);

                Dictionary<string, object> Header = new Dictionary<string, object>();
                Header.Add("Authorization", "Bearer " + AccessToken);
                Header.Add("APP_ID", Appid);
                Header.Add("CHANNEL_ID", ChannelId);
                Header.Add("PWS_ID", PwsId);
                Header.Add("KEY_ID", KeyId);
                // Formatted to the minute with zero seconds, matching the minute rounding used
                // when building WRQC.
                Header.Add("UTC_DATETIME", datetime.ToString("yyyy-MM-dd HH:mm:00"));
                Header.Add("WRQC", Encrypt);


                if (Module == En_STP_Module.Air.ToString())
                {
                    PublicToken = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.Air_SearchResults.ToString()).Vcn_PublicToken;
                }
                else if (Module == En_STP_Module.Hotel.ToString())
                {
                    PublicToken = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString()).Vcn_PublicToken;
                }

                // Only PublicToken carries data from session; the other parameters are fixed
                // values sent as they stand.
                var RQ_JOSN_String = new
                {
                    Command = "GET_AUTH",
                    Parameters = new
                    {
                        AccessToken = String.Empty,
                        SupplierName = String.Empty,
                        PublicToken,
                        ProductId = String.Empty,
                        CultureId = "T",
                        CurrencyCode = "1",
                        Deadline = "1",
                    }
                };
                string resposne_JOSNString = RequestHandler.GetResponse(JsonConvert.SerializeObject(RQ_JOSN_String), RequestUrl, "VCN_Status", Header);


                if (!string.IsNullOrEmpty(resposne_JOSNString))
                {
                    dynamic resposne_json = JsonConvert.DeserializeObject(resposne_JOSNString);
                    string Res_Status = ""; ;
                    if (resposne_json["Status"] != null)
                    {
                        // Status "000" is the only branch that can set true, and it also needs
                        // DataTable.STATUS to be exactly "00"; a missing DataTable or STATUS
                        // leaves the result false.
                        if (resposne_json["Status"] == "000")
                        {
                            if (resposne_json["DataTable"] != null)
                            {
                                if (resposne_json["DataTable"]["STATUS"] != null)
                                {
                                    Res_Status = resposne_json["DataTable"]["STATUS"].ToString();
                                }
                                if (resposne_json["DataTable"]["STATUS_DESCRIPTION"] != null)
                                {
                                    resposne_json["DataTable"]["STATUS_DESCRIPTION"].ToString();
                                }
                                if (!String.IsNullOrEmpty(Res_Status))
                                {
                                    if (Res_Status == "00")
                                        AuthStatus = true;
                                    else
                                        AuthStatus = false;
                                }
                                else
                                {
                                    AuthStatus = false;
                                }
                            }
                        }
                        else
                        {
                            // Any other status raises an exception carrying Data.MESSAGE, or the
                            // status text when Data is absent; if Data exists without MESSAGE
                            // nothing is thrown and the result stays false.
                            if (resposne_json["Data"] != null)
                            {
                                if (resposne_json["Data"]["MESSAGE"] != null)
                                {
                                    throw new Exception(resposne_json["Data"]["MESSAGE"].ToString());
                                }
                            }
                            else
                            {
                                throw new Exception(resposne_json["Status"].ToString() + " Recieved from supplier");
                            }
                        }
                    }
                }
                else
                {
                    AuthStatus = false;
                }
            }
            catch (Exception ex)
            {
                // The message is captured but not passed on, so callers see only false for every
                // failure, whether from the network, parsing or a supplier error.
                string Msg = ex.Message;
            }
            return AuthStatus;
        }
    }
}
