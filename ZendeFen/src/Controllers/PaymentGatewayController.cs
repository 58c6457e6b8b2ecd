/*
 * Turns the callbacks that payment gateways send back to this application into flat string
 * dictionaries keyed by field name, and logs each one. All three methods follow one pattern. The
 * branch is picked by the exact provider string. The method copies every query-string field into
 * the dictionary; when the query is empty it copies the form fields instead, or it reads the raw
 * body for JSON posts. It then adds normalized status entries where the gateway's status field is
 * understood and writes the captured text to the log store. Every method logs and swallows its
 * exceptions, then returns whatever entries were added before the failure, so callers get a
 * partial dictionary rather than an error.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using VALDEDOR;
using VALDEDOR.Payment;
using TalviNex;
using ObbeMex;

namespace ZendeFen.Controllers
{
    public partial class PaymentGatewayController : ZendeFen.Classes.BaseController
    {



        #region FEEDBACK_RESPONSE
        /// <summary>
        /// Builds the notification dictionary for one gateway; SearchId only tags log entry names
        /// and never affects parsing. An unrecognized PG_Provider skips every branch and returns a
        /// dictionary holding only the Provider entry. Every entry is added with Add, so a repeated
        /// key throws; a gateway field literally named TransactionStatus would do this. The catch
        /// then logs the error and the method returns the fields gathered so far, without Provider.
        /// </summary>
        public Dictionary<string, string> Feedback_Response(string PG_Provider, int SearchId = 0)
        {
            // sbRequest holds a readable dump of the fields. The catch block logs it too, so after
            // a failure the log shows every field read before the exception.
            StringBuilder sbRequest = new StringBuilder();
            Dictionary<string, string> dictionary_keyValue = new Dictionary<string, string>();
            try
            {
                if (PG_Provider == "payfort")
                {
                    // Query parameters take priority: if the query string has at least one key,
                    // the form is never read, even when it also carries fields.
                    if (this.Request.Query.Keys.Count > 0)
                    {
                        string[] _Keys = this.Request.Query.Keys.ToArray();
                        for (int i = 0; i < this.Request.Query.Keys.Count; i++)
                        {
                            // The StringValues value is converted to string, so a key sent several
                            // times arrives as its values joined with commas.
                            dictionary_keyValue.Add(_Keys[i].ToString(), this.Request.Query[_Keys[i].ToString()]!);
                            // The key match ignores case, so "Status" and "STATUS" both count, but
                            // the value must be exactly "14". Any other value, including an empty
                            // one, is recorded as Failure. The response_message field is copied
                            // into Remark either way, and becomes an empty string when the request
                            // lacks it.
                            if (_Keys[i].ToString().ToLower() == "status")
                            {
                                if (this.Request.Query[_Keys[i]].ToString().ToLower() == "14")
                                {
                                    dictionary_keyValue.Add(En_Payment_RS.TransactionStatus.ToString(), En_Payment_ResponseType.Success.ToString());
                                    dictionary_keyValue.Add(En_Payment_RS.Remark.ToString(), this.Request.Query["response_message"].ToString());
                                }
                                else
                                {
                                    dictionary_keyValue.Add(En_Payment_RS.TransactionStatus.ToString(), En_Payment_ResponseType.Failure.ToString());
                                    dictionary_keyValue.Add(En_Payment_RS.Remark.ToString(), this.Request.Query["response_message"].ToString());
                                }
                            }
                            // The format pads the key left-aligned to 30 characters. Key "status"
                            // with value "14" becomes "status", 24 spaces, then ": 14", followed
                            // by a line break.
                            sbRequest.AppendFormat("{0,-30}: {1}", _Keys[i].ToString(), this.Request.Query[_Keys[i].ToString()]!).AppendLine();
                        }
                    }
                    else
                    {
                        // Reached only when the query is empty; if the form is empty as well, no
                        // entries are added and the log entry below is blank.
                        string[] _Keys = this.Request.Form.Keys.ToArray();
                        for (int i = 0; i < this.Request.Form.Keys.Count; i++)
                        {
                            dictionary_keyValue.Add(_Keys[i].ToString(), this.Request.Form[_Keys[i].ToString()]!);
                            if (_Keys[i].ToString().ToLower() == "status")
                            {
                                if (this.Request.Form[_Keys[i].ToString()].ToString().ToLower() == "14")
                                {
                                    dictionary_keyValue.Add(En_Payment_RS.TransactionStatus.ToString(), En_Payment_ResponseType.Success.ToString());
                                    dictionary_keyValue.Add(En_Payment_RS.Remark.ToString(), this.Request.Form["response_message"].ToString());
                                }
                                else
                                {
                                    dictionary_keyValue.Add(En_Payment_RS.TransactionStatus.ToString(), En_Payment_ResponseType.Failure.ToString());
                                    dictionary_keyValue.Add(En_Payment_RS.Remark.ToString(), this.Request.Form["response_message"].ToString());
                                }
                            }
                            sbRequest.AppendFormat("{0,-30}: {1}", _Keys[i].ToString(), this.Request.Form[_Keys[i].ToString()]!).AppendLine();
                        }
                    }
                    // One log entry per callback, named with SearchId; SearchId 42 gives
                    // "Feedback_Response_42". Clearing afterwards stops the catch block from
                    // logging a dump that was already written.
                    ErrorLogBL.MyLog("Feedback_Response_" + SearchId.ToString(), sbRequest.ToString(), PG_Provider, MyLogTable:"Log");
                    sbRequest.Clear();
                }
                else if (PG_Provider == "tap")
                {
                    // For tap and ottu the notification is a raw body rather than fields. The
                    // whole body is read by blocking on the async read and passed unparsed to the
                    // provider's receipt store, so the returned dictionary carries only Provider.
                    string RequestStatus = "";
                    using (StreamReader body = new StreamReader(this.Request.Body))
                    {
                        RequestStatus = body.ReadToEndAsync().Result;
                    }
                    // The receipt is stored before the log entry is written. If storing fails,
                    // this log line is skipped and the catch block logs instead, with an empty
                    // dump because this branch never fills sbRequest.
                    VALDEDOR.Payment.TapBL.add_PG_Receipt(RequestStatus);
                    ErrorLogBL.MyLog("Confirmation_InputStream_Response_" + SearchId.ToString(), RequestStatus, PG_Provider, MyLogTable:"Log");
                }
                else if (PG_Provider == "ottu")
                {
                    string RequestStatus = "";
                    using (StreamReader body = new StreamReader(this.Request.Body))
                    {
                        RequestStatus = body.ReadToEndAsync().Result;
                    }
                    VALDEDOR.Payment.OttuBL.add_PG_Receipt(RequestStatus);
                    ErrorLogBL.MyLog("Feedback_Response_" + SearchId.ToString(), RequestStatus, PG_Provider, MyLogTable:"Log");
                }
                else if (PG_Provider == "atom")
                {
                    // Uses the same query-first rule as payfort, but the status key is "verified"
                    // and its value "success", in any case, means Success. No Remark is added
                    // here.
                    if (this.Request.Query.Keys.Count > 0)
                    {
                        string[] _Keys = this.Request.Query.Keys.ToArray();
                        for (int i = 0; i < this.Request.Query.Keys.Count; i++)
                        {
                            dictionary_keyValue.Add(_Keys[i].ToString(), (string)this.Request.Query[_Keys[i].ToString()]!);
                            if (_Keys[i].ToString().ToLower() == "verified")
                            {
                                if (this.Request.Query[_Keys[i]].ToString().ToLower() == "success")
                                {
                                    dictionary_keyValue.Add(En_Payment_RS.TransactionStatus.ToString(), En_Payment_ResponseType.Success.ToString());
                                }
                                else
                                {
                                    dictionary_keyValue.Add(En_Payment_RS.TransactionStatus.ToString(), En_Payment_ResponseType.Failure.ToString());
                                }
                            }
                            sbRequest.AppendFormat("{0,-30}: {1}", _Keys[i], this.Request.Query[_Keys[i]]!).AppendLine();
                        }
                    }
                    else
                    {
                        // The form path copies fields and maps the status exactly like the query
                        // path, but appends nothing to sbRequest.
                        string[] _Keys = this.Request.Form.Keys.ToArray();
                        for (int i = 0; i < this.Request.Form.Keys.Count; i++)
                        {
                            dictionary_keyValue.Add(_Keys[i].ToString(), (string)this.Request.Form[_Keys[i].ToString()]!);
                            if (_Keys[i].ToString().ToLower() == "verified")
                            {
                                if (this.Request.Form[_Keys[i].ToString()].ToString().ToLower() == "success")
                                {
                                    dictionary_keyValue.Add(En_Payment_RS.TransactionStatus.ToString(), En_Payment_ResponseType.Success.ToString());
                                }
                                else
                                {
                                    dictionary_keyValue.Add(En_Payment_RS.TransactionStatus.ToString(), En_Payment_ResponseType.Failure.ToString());
                                }
                            }
                        }
                    }
                    // The entry holds the query string's text rather than sbRequest, and its name
                    // is fixed rather than carrying SearchId.
                    ErrorLogBL.MyLog("AtomFeedback_Response_", this.Request.Query.ToString(), "Atom", MyLogTable:"Log");
                }
                else if (PG_Provider == "paytab")
                {
                    // Form fields are copied first and then the body is read and parsed as JSON.
                    // The numbered log names mark each stage, so the log shows how far the
                    // callback got.
                    ErrorLogBL.MyLog("Feedback_Response_3445_" + SearchId.ToString(), "3445", PG_Provider, MyLogTable:"Log");
                    string RequestStatus = "";
                    string[] _Keys = this.Request.Form.Keys.ToArray();
                    for (int i = 0; i < this.Request.Form.Keys.Count; i++)
                    {
                        dictionary_keyValue.Add(_Keys[i].ToString(), (string)this.Request.Form[_Keys[i].ToString()]!);
                        sbRequest.AppendFormat("{0,-30}: {1}", _Keys[i].ToString(), this.Request.Form[_Keys[i].ToString()]!).AppendLine();
                    }
                    ErrorLogBL.MyLog("Feedback_Response_3454_" + SearchId.ToString(), sbRequest.ToString(), PG_Provider, MyLogTable:"Log");
                    using (StreamReader body = new StreamReader(this.Request.Body))
                    {
                        RequestStatus = body.ReadToEndAsync().Result;
                    }
                    ErrorLogBL.MyLog("Feedback_Response_3459_" + SearchId.ToString(), RequestStatus, PG_Provider, MyLogTable:"Log");
                    // JObject.Parse throws on an empty or non-JSON body, and each ! indexer throws
                    // when a field is missing. Either way the catch logs the error, and the
                    // dictionary keeps only the form fields and whichever JSON entries were
                    // already added.
                    var ParseData = JObject.Parse(RequestStatus);
                    dictionary_keyValue.Add(En_PG_PayTab_Field.TranRef.ToString(), ParseData["tran_ref"]!.ToString());
                    dictionary_keyValue.Add(En_PG_PayTab_Field.CartID.ToString(), ParseData["cart_id"]!.ToString());
                    dictionary_keyValue.Add("PG_Amount", ParseData["cart_amount"]!.ToString());
                    // TranType receives payment_result.response_code, not a transaction type name.
                    dictionary_keyValue.Add(En_PG_PayTab_Field.TranType.ToString(), ParseData["payment_result"]!["response_code"]!.ToString());
                    // Success requires the exact, case-sensitive text "Authorised". In both
                    // outcomes TransactionStatus and MerchantRef hold that message text and the
                    // Success/Failure verdict goes into Remark. In the payfort and atom branches
                    // it is the other way round: TransactionStatus holds the verdict.
                    if (ParseData["payment_result"]!["response_message"]!.ToString() == "Authorised")
                    {
                        dictionary_keyValue.Add(En_Payment_RS.TransactionStatus.ToString(), ParseData["payment_result"]!["response_message"]!.ToString());
                        dictionary_keyValue.Add(En_Payment_RS.MerchantRef.ToString(), ParseData["payment_result"]!["response_message"]!.ToString());
                        dictionary_keyValue.Add(En_Payment_RS.Remark.ToString(), En_Payment_ResponseType.Success.ToString());
                    }
                    else
                    {
                        dictionary_keyValue.Add(En_Payment_RS.Remark.ToString(), En_Payment_ResponseType.Failure.ToString());
                        dictionary_keyValue.Add(En_Payment_RS.TransactionStatus.ToString(), ParseData["payment_result"]!["response_message"]!.ToString());
                        dictionary_keyValue.Add(En_Payment_RS.MerchantRef.ToString(), ParseData["payment_result"]!["response_message"]!.ToString());
                    }
                    // sbRequest was never cleared in this branch, so this entry repeats the form
                    // dump already logged under the 3454 name.
                    ErrorLogBL.MyLog("Feedback_Response_" + SearchId.ToString(), sbRequest.ToString(), PG_Provider, MyLogTable:"Log");
                }
                else if (PG_Provider == "pesapal")
                {
                    // Fields are captured without any status mapping. The dictionary is then
                    // passed to PesaPalBL.GetTransactionStatus_Request before Provider is added,
                    // so that call sees only the gateway's own fields.
                    if (this.Request.Query.Keys.Count > 0)
                    {
                        string[] _Keys = this.Request.Query.Keys.ToArray();
                        for (int i = 0; i < this.Request.Query.Keys.Count; i++)
                        {
                            dictionary_keyValue.Add(_Keys[i].ToString(), (string)this.Request.Query[_Keys[i].ToString()]!);
                            sbRequest.AppendFormat("{0,-30}: {1}", _Keys[i].ToString(), this.Request.Query[_Keys[i]].ToString()!).AppendLine();
                        }
                    }
                    else
                    {
                        // The form is the fallback when the query string is empty, as in the other
                        // branches.
                        string[] _Keys = this.Request.Form.Keys.ToArray();
                        for (int i = 0; i < this.Request.Form.Keys.Count; i++)
                        {
                            dictionary_keyValue.Add(_Keys[i].ToString(), (string)this.Request.Form[_Keys[i].ToString()]!);
                            sbRequest.AppendFormat("{0,-30}: {1}", _Keys[i].ToString(), this.Request.Form[_Keys[i].ToString()]!).AppendLine();
                        }
                    }
                    ErrorLogBL.MyLog("Feedback_Response_" + SearchId.ToString(), sbRequest.ToString(), PG_Provider, MyLogTable:"Log");
                    PesaPalBL.GetTransactionStatus_Request(dictionary_keyValue);
                    sbRequest.Clear();
                }
                // Provider is added last, after every branch, so callers can tell which gateway
                // produced the dictionary. An exception in any branch leaves it out.
                dictionary_keyValue.Add("Provider", PG_Provider);
            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("Feedback_Response_Error" + SearchId.ToString(), sbRequest.ToString(), PG_Provider, MyLogTable:"Log", EX:ex);
            }
            return dictionary_keyValue;
        }
        #endregion FEEDBACK_RESPONSE
        #region TOKEN_RESPONSE
        /// <summary>
        /// Only payfort is parsed, copying fields with no status mapping. For any other provider
        /// the dictionary comes back empty and an empty dump is still logged. The error path reuses
        /// the success entry's name, so only the attached exception tells the two apart.
        /// </summary>
        public Dictionary<string, string> Token_Response(string PG_Provider, int SearchId = 0)
        {
            StringBuilder sbRequest = new StringBuilder();
            Dictionary<string, string> dictionary_keyValue = new Dictionary<string, string>();
            try
            {
                if (PG_Provider == "payfort")
                {
                    if (this.Request.Query.Keys.Count > 0)
                    {
                        string[] _Keys = this.Request.Query.Keys.ToArray();
                        for (int i = 0; i < this.Request.Query.Keys.Count; i++)
                        {
                            dictionary_keyValue.Add(_Keys[i].ToString(), (string)this.Request.Query[_Keys[i].ToString()]!);
                            sbRequest.AppendFormat("{0,-30}: {1}", _Keys[i].ToString(), this.Request.Query[_Keys[i].ToString()]!).AppendLine();
                        }
                    }
                    else
                    {
                        // Form fields are read only when the query string has no keys.
                        string[] _Keys = this.Request.Form.Keys.ToArray();
                        for (int i = 0; i < this.Request.Form.Keys.Count; i++)
                        {
                            dictionary_keyValue.Add(_Keys[i].ToString(), (string)this.Request.Form[_Keys[i].ToString()]!);
                            sbRequest.AppendFormat("{0,-30}: {1}", _Keys[i].ToString(), this.Request.Form[_Keys[i].ToString()]!).AppendLine();
                        }
                    }
                }
                // Runs for every provider, because it sits outside the payfort branch.
                ErrorLogBL.MyLog("Token_Response_" + SearchId.ToString(), sbRequest.ToString(), PG_Provider, MyLogTable:"Log");
                sbRequest.Clear();
            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("Token_Response_" + SearchId.ToString(), sbRequest.ToString(), PG_Provider, MyLogTable:"Log", EX:ex);
            }
            return dictionary_keyValue;
        }
        #endregion TOKEN_RESPONSE
        #region PAYMENT_GATEWAY_RESPONSE
        /// <summary>
        /// Handles the customer's return from the gateway. Pg_en_stp_module is logged as the
        /// Redirection line, added as an entry for some providers and passed to notification
        /// templates. The work runs in two passes. First, one else-if chain captures the fields.
        /// Then a series of independent per-provider checks adds extra entries or writes receipt
        /// logs from what was captured.
        /// </summary>
        public Dictionary<string, string> PG_Response(string PG_Provider, En_STP_Module Pg_en_stp_module, int SearchId = 0)
        {
            StringBuilder sbRequest = new StringBuilder();
            Dictionary<string, string> dictionary_keyValue = new Dictionary<string, string>();
            try
            {
                // CCAvenue posts a single encrypted field, encResp. It is decrypted with a key
                // looked up by name through ObbeMex.Shared.Value, giving a query-style string of
                // name=value pairs.
                if (PG_Provider == "ccavenue")
                {
                    string RequestStatus;
                    string workingKey = ObbeMex.Shared.Value("CCAvenue_EncryptionKey");
                    CCA.Util.CCACrypto ccaCrypto = new CCA.Util.CCACrypto();
                    RequestStatus = ccaCrypto.Decrypt((string)this.Request.Form["encResp"]!, workingKey);
                    NameValueCollection Params = new NameValueCollection();
                    // Each &-separated segment is split on every '=', but only the first two parts
                    // are kept, and both are trimmed. For example, "a=1&b=x=y&c" yields a→"1" and
                    // b→"x", and drops c because it has no '='.
                    string[] segments = RequestStatus.Split('&');
                    foreach (string seg in segments)
                    {
                        string[] parts = seg.Split('=');
                        if (parts.Length > 1)
                        {
                            string paramKey = parts[0].Trim();
                            string paramValue = parts[1].Trim();
                            dictionary_keyValue.Add(paramKey, paramValue);
                            sbRequest.AppendFormat("{0,-30}: {1}", paramKey, paramValue).AppendLine();
                        }
                    }
                }
                else if (PG_Provider == "migs" || PG_Provider == "payfort" || PG_Provider == "payfort_installments" || PG_Provider == "knet" || PG_Provider == "sadad" || PG_Provider == "benefit" || PG_Provider == "qpay" || PG_Provider == "tap" || PG_Provider == "ottu" || PG_Provider == "atom" || PG_Provider.Contains("myfatoorah") || PG_Provider == "ngenius" || PG_Provider == "pesapal" || PG_Provider.Contains("paytab") || PG_Provider.Contains("vistamoney") || PG_Provider.Contains("hyperpay") || PG_Provider == "tabby" || PG_Provider == "zaincash" || PG_Provider == "tabadul" || PG_Provider.ToLower() == "paypal" || PG_Provider.ToLower() == "qicard" || PG_Provider.ToLower() == "mpgs" || PG_Provider == "neoleap" || PG_Provider == "geidea" || PG_Provider == "razorpay")
                {
                    if (this.Request.Query.Keys.Count > 0)
                    {
                        string[] _Keys = this.Request.Query.Keys.ToArray();
                        for (int i = 0; i < this.Request.Query.Keys.Count; i++)
                        {
                            dictionary_keyValue.Add(_Keys[i].ToString(), (string)this.Request.Query[_Keys[i].ToString()]!);
                            sbRequest.AppendFormat("{0,-30}: {1}", _Keys[i].ToString(), this.Request.Query[_Keys[i].ToString()]!).AppendLine();
                        }
                    }
                    else
                    {
                        string[] _Keys = this.Request.Form.Keys.ToArray();
                        for (int i = 0; i < this.Request.Form.Keys.Count; i++)
                        {
                            dictionary_keyValue.Add(_Keys[i].ToString(), (string)this.Request.Form[_Keys[i].ToString()]!);
                            sbRequest.AppendFormat("{0,-30}: {1}", _Keys[i].ToString(), this.Request.Form[_Keys[i].ToString()]!).AppendLine();
                        }
                    }
                    // Email and WhatsApp notices tagged "RS" are built only for providers that
                    // reached this branch and are not excluded here, such as migs, payfort, sadad,
                    // benefit or qpay. They receive the captured fields and SearchId before any of
                    // the later extras are added to the dictionary.
                    if (PG_Provider != "knet" && PG_Provider != "tap" && PG_Provider != "credimax" && PG_Provider != "atom" && PG_Provider.Contains("myfatoorah") == false && PG_Provider != "ngenius" && PG_Provider != "pesapal" && PG_Provider != "stripe" && PG_Provider != "spotii" && PG_Provider.Contains("paytab") == false && PG_Provider.Contains("hyperpay") == false && PG_Provider != "zaincash" && PG_Provider != "tabadul" && PG_Provider.ToLower() != "paypal" && PG_Provider != "neoleap")
                    {
                        CommonBL.BuildPaymentGatewayEmailTemplate(Pg_en_stp_module.ToString(), "RS", PG_Provider, null, dictionary_keyValue, SearchId);
                        WhatsappBL.BuildPaymentGatewayWhatsappTemplate(Pg_en_stp_module.ToString(), "RS", PG_Provider, null, dictionary_keyValue, SearchId);
                    }
                }
                else if (PG_Provider.Contains("cybersource"))
                {
                    // Reads the form only, ignoring the query string. It logs through
                    // DBService.GenerateLog under a fixed provider and name that do not include
                    // SearchId.
                    string[] _Keys = this.Request.Form.Keys.ToArray();
                    for (int i = 0; i < this.Request.Form.Keys.Count; i++)
                    {
                        dictionary_keyValue.Add(_Keys[i].ToString(), (string)this.Request.Form[_Keys[i].ToString()]!);
                        sbRequest.AppendFormat("{0,-30}: {1}", _Keys[i].ToString(), this.Request.Form[_Keys[i].ToString()]!).AppendLine();
                    }
                    DBService.GenerateLog(sbRequest.ToString(),En_ExecutionStatus.Confirmed.ToString(),0,En_ExecutionStatus.Confirmed.ToString(),En_STP_Module.PG_Request.ToString(),En_Provider.Cybersource_Venus.ToString(),"PG_Responce");
                }
                else if (PG_Provider == "telr")
                {
                    // telr reads nothing from the request; the dictionary gets a single marker
                    // entry, "1" → "telr".
                    dictionary_keyValue.Add("1", "telr");
                }
                // From here the checks are independent ifs, not part of the chain, so they run
                // after whichever capture branch matched. Adding Pg_en_stp_module throws if the
                // gateway already sent a field with that name.
                if (PG_Provider == "knet")
                {
                    dictionary_keyValue.Add("Pg_en_stp_module", Pg_en_stp_module.ToString());
                }
                if (PG_Provider == "ottu")
                {
                    dictionary_keyValue.Add("Pg_en_stp_module", Pg_en_stp_module.ToString());
                }
                if (PG_Provider == "stripe")
                {
                    dictionary_keyValue.Add("Pg_en_stp_module", Pg_en_stp_module.ToString());
                }
                if (PG_Provider == "spotii")
                {
                    dictionary_keyValue.Add("Pg_en_stp_module", Pg_en_stp_module.ToString());
                }
                if (PG_Provider == "tesspayment")
                {
                    dictionary_keyValue.Add("Pg_en_stp_module", Pg_en_stp_module.ToString());
                }
                if (PG_Provider == "zaincash")
                {
                    dictionary_keyValue.Add("Pg_en_stp_module", Pg_en_stp_module.ToString());
                }
                if (PG_Provider == "credimax")
                {
                    dictionary_keyValue.Add("Pg_en_stp_module", Pg_en_stp_module.ToString());
                }
                // Receipt logs below are written only when the capture produced at least one line,
                // so an empty callback leaves no "ConfirmationWaiting" record.
                if (PG_Provider == "tabby")
                {
                    if (!string.IsNullOrEmpty(sbRequest.ToString()))
                    {
                        DBService.GenerateLog("ConfirmationWaiting",sbRequest.ToString(),0,En_ExecutionStatus.Confirmed.ToString(),En_STP_Module.PG_Request.ToString(),En_Provider.Tabby.ToString(),"Receipt_" + SearchId.ToString());
                    }
                }
                // This test is an exact match. A provider string such as "PayPal" passes the
                // case-insensitive capture test above but skips this receipt log.
                if (PG_Provider == "paypal")
                {
                    if (!string.IsNullOrEmpty(sbRequest.ToString()))
                    {
                        DBService.GenerateLog("ConfirmationWaiting", sbRequest.ToString(), 0, En_ExecutionStatus.Confirmed.ToString(), En_STP_Module.PG_Request.ToString(), En_Provider.PayPal.ToString(), "Receipt_" + SearchId.ToString());
                    }
                }
                if (PG_Provider.Contains("paytab"))
                {
                    if (!string.IsNullOrEmpty(sbRequest.ToString()))
                    {
                        DBService.GenerateLog("ConfirmationWaiting", sbRequest.ToString(), 0, En_ExecutionStatus.Confirmed.ToString(), En_STP_Module.PG_Request.ToString(), En_Provider.PayTab.ToString(), "Receipt_" + SearchId.ToString());
                    }
                }
                if (PG_Provider == "tabadul")
                {
                    dictionary_keyValue.Add("Pg_en_stp_module", Pg_en_stp_module.ToString());
                }
                if (PG_Provider == "qicard")
                {
                    if (!string.IsNullOrEmpty(sbRequest.ToString()))
                    {
                        DBService.GenerateLog("ConfirmationWaiting", sbRequest.ToString(), 0, En_ExecutionStatus.Confirmed.ToString(), En_STP_Module.PG_Request.ToString(), En_Provider.QiCard.ToString(), "Receipt_" + SearchId.ToString());
                    }
                }
                if (PG_Provider == "mpgs")
                {
                    if (!string.IsNullOrEmpty(sbRequest.ToString()))
                    {
                        DBService.GenerateLog("ConfirmationWaiting", sbRequest.ToString(), 0, En_ExecutionStatus.Confirmed.ToString(), En_STP_Module.PG_Request.ToString(), En_Provider.MPGS.ToString(), "Receipt_" + SearchId.ToString());
                    }
                }
                if (PG_Provider == "clearsale")
                {
                    dictionary_keyValue.Add("Pg_en_stp_module", Pg_en_stp_module.ToString());
                }
                // Any payfort return is logged under the PG_Payfort_Apple_Pay provider value,
                // since nothing here inspects the payment method.
                if (PG_Provider == "payfort")
                {
                    if (!string.IsNullOrEmpty(sbRequest.ToString()))
                    {
                        DBService.GenerateLog("PG_Response", sbRequest.ToString(), 0, En_ExecutionStatus.Confirmed.ToString(), En_STP_Module.PG_Request.ToString(), En_Provider.PG_Payfort_Apple_Pay.ToString(), "PG_Receipt");
                    }
                }
                // neoleap, geidea and razorpay get both the module entry and a "PG_Response" log
                // record. The entry is added first, so it is present even if logging fails.
                if (PG_Provider == "neoleap")
                {
                    dictionary_keyValue.Add("Pg_en_stp_module", Pg_en_stp_module.ToString());
                    if (!string.IsNullOrEmpty(sbRequest.ToString()))
                    {
                        DBService.GenerateLog("PG_Response", sbRequest.ToString(), 0, En_ExecutionStatus.Confirmed.ToString(), En_STP_Module.PG_Request.ToString(), En_Provider.PG_NeoLeap.ToString(), "PG_Response");
                    }
                }
                if (PG_Provider == "geidea")
                {
                    dictionary_keyValue.Add("Pg_en_stp_module", Pg_en_stp_module.ToString());
                    if (!string.IsNullOrEmpty(sbRequest.ToString()))
                    {
                        DBService.GenerateLog("PG_Response", sbRequest.ToString(), 0, En_ExecutionStatus.Confirmed.ToString(), En_STP_Module.PG_Request.ToString(), En_Provider.PG_Geidea.ToString(), "PG_Response");
                    }
                }
                if (PG_Provider == "razorpay")
                {
                    dictionary_keyValue.Add("Pg_en_stp_module", Pg_en_stp_module.ToString());
                    if (!string.IsNullOrEmpty(sbRequest.ToString()))
                    {
                        DBService.GenerateLog("PG_Response", sbRequest.ToString(), 0, En_ExecutionStatus.Confirmed.ToString(), En_STP_Module.PG_Request.ToString(), En_Provider.PG_RazorPay.ToString(), "PG_Response");
                    }
                }
                
                // The Redirection line is appended only after every DB log above has taken its
                // copy of sbRequest. It therefore appears in the "Receipt_" entry but not in the
                // GenerateLog records.
                sbRequest.AppendFormat("Redirection:{0}", Pg_en_stp_module.ToString()).AppendLine();
                ErrorLogBL.MyLog("Receipt_" + SearchId.ToString(), sbRequest.ToString(), PG_Provider, MyLogTable:"Log");
                sbRequest.Clear();
            }
            catch (Exception ex)
            {
                // On error the dump holds whatever was captured before the failure, without the
                // Redirection line, and the partial dictionary is still returned.
                ErrorLogBL.MyLog("Receipt_" + SearchId.ToString(), sbRequest.ToString(), PG_Provider, MyLogTable:"Log", EX:ex);
            }
            return dictionary_keyValue;
        }
        #endregion PAYMENT_GATEWAY_RESPONSE
    }
}
