/*
 * Creates, updates and reads search-tracking rows (SearchDetails) and manual template records, and
 * ties each search to the current HTTP session. The insert methods build a new row from client IP,
 * location, device, browser and the session's corporate, sub-agency and user ids. They save it in
 * a transaction, copy the generated SearchId back onto the caller's search object, store that
 * object in the session as JSON, and set the session SearchId flag to "true", or to "false" on any
 * failure. The update methods later reload the row by SearchId to add travel, passenger, price,
 * wallet, payment, PNR and transaction status, so they depend on an earlier insert. Each method
 * opens its own short-lived context.
 */
using Microsoft.AspNetCore.Http;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.ManualServices;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ObbeMex;
using ZentaVik;
using Microsoft.EntityFrameworkCore;

namespace VALDEDOR
{
    public static partial class CommonSearchDetailsBL
    {
        /// <summary>
        /// To FetchSearchDetails
        /// </summary>
        /// <returns></returns>
        public static SearchDetails FetchSearchDetails(int SearchId)
        {
            // Before returning the row, the booking for this search is looked up and written to
            // the session under GLBookingMasterId, so callers get that session side effect too.
            using (STPEntities db = new STPEntities())
            {
                var objbkmaster = BookingBL.FetchBookingBySearchId(SearchId);
                SessionHelper.SetObjectAsJson(En_Session.GLBookingMasterId.ToString(), objbkmaster);
                // SingleOrDefault returns null when no row matches and throws if more than one row
                // has this SearchId.
                return db.SearchDetails.Where(c => c.SearchId == SearchId).SingleOrDefault();
            }
        }
        /// <summary>
        /// To Save SearchDetails
        /// </summary>
        /// <returns></returns>
        public static void InsertManualServiceSearchDetails(ManualService objMGSearch)
        {
            // Every exception from building, saving or storing the row is caught here, so callers
            // never see it and must read the session SearchId flag to learn whether the insert
            // worked.
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    using (var transaction = db.Database.BeginTransaction())
                    {
                        // SearchId is not set here; the database assigns it during SaveChanges,
                        // and it is read back after the commit.
                        SearchDetails objSearch = new SearchDetails();

                        objSearch.SearchDate = DateTime.Today.Date;
                        objSearch.IPAddress = Utility.GetClientIPAddress();
                        objSearch.Location = CommonBL.GetLocationByIPaddress(Utility.GetClientIPAddress());
                        objSearch.Device = CommonBL.GetRequestDevice();
                        objSearch.Browser = CommonBL.GetBrowserDetails("");
                        // The session id is copied only when present; otherwise SessionId keeps
                        // its default.
                        if (HttpContextHelper.Current.Session.Id != null)
                        {
                            objSearch.SessionId = HttpContextHelper.Current.Session.Id;
                        }
                        objSearch.CreatedDateTime = DateTime.Now;
                        // A missing session value yields 0. A value that is not numeric makes
                        // Convert.ToInt32 throw, which falls into the catch and sets the flag to
                        // "false". The same rule applies to SubAgencyId and UserId.
                        objSearch.CorporateId = HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString())) : 0;
                        objSearch.SubAgencyId = HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString())) : 0;
                        objSearch.UserId = HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString())) : 0;
                        // MG marks the row as a manual-service search, in contrast to RTTicketing
                        // used by the air methods.
                        objSearch.BookingType = En_BookingType.MG.ToString();
                        objSearch.PaymentType = objMGSearch.PaymentType.ToString();

                        db.SearchDetails.Add(objSearch);
                        // SaveChanges runs inside the open transaction, and Commit makes the row
                        // permanent; the generated id is available once SaveChanges returns.
                        db.SaveChanges();
                        transaction.Commit();
                        // Writing the new id back lets later calls such as UpdateSearchDetail find
                        // this row from the session object.
                        objMGSearch.SearchId = objSearch.SearchId;
                        SessionHelper.SetObjectAsJson(En_Session.objMGSearch.ToString(), objMGSearch);
                        // The "true" flag is written last, only after the commit and the session
                        // write have both succeeded.
                        HttpContextHelper.Current.Session.SetString(En_Session.SearchId.ToString(), "true");
                    }
                }
            }
            catch (Exception Ex)
            {
                // The inner exception's message is preferred because it usually carries the
                // database error when a save fails.
                string strMessage = Ex.InnerException == null ? Ex.Message : Ex.InnerException.Message.ToString();
                HttpContextHelper.Current.Session.SetString(En_Session.SearchId.ToString(), "false");
                // Failures here are logged under the Error_Log module, while the air insert and
                // update log under SEARCH.
                ErrorLogBL.LogError(En_STP_Module.Error_Log, En_ErrorType.Search, strMessage, true, Ex);
            }
        }

        /// <summary>
        /// To Save Search Details //Without Search
        /// </summary>
        /// <returns></returns>
        public static void InsertRnTWithoutSearchDetails(AirSearch objAirSearch, string PNRNo = "", string Supplier = "")
        {
            // Works like the manual-service insert, but tags the row RTTicketing and stores the
            // optional PNR and supplier, which default to empty strings.
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    using (var transaction = db.Database.BeginTransaction())
                    {
                        SearchDetails objSearch = new SearchDetails();

                        objSearch.SearchDate = DateTime.Today.Date;
                        objSearch.IPAddress = Utility.GetClientIPAddress();
                        objSearch.Location = CommonBL.GetLocationByIPaddress(Utility.GetClientIPAddress());
                        objSearch.Device = CommonBL.GetRequestDevice();
                        objSearch.Browser = CommonBL.GetBrowserDetails("");
                        if (HttpContextHelper.Current.Session.Id != null)
                        {
                            objSearch.SessionId = HttpContextHelper.Current.Session.Id;
                        }
                        objSearch.CreatedDateTime = DateTime.Now;
                        objSearch.CorporateId = HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString())) : 0;
                        objSearch.SubAgencyId = HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString())) : 0;
                        objSearch.UserId = HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString())) : 0;
                        objSearch.BookingType = En_BookingType.RTTicketing.ToString();
                        objSearch.PNRNo = PNRNo;
                        objSearch.Supplier = Supplier;
                        db.SearchDetails.Add(objSearch);
                        db.SaveChanges();
                        transaction.Commit();
                        // The caller's AirSearch gets the new id and is stored in the session,
                        // where UpdateRnTSearchDetails later reads SearchId from it.
                        objAirSearch.SearchId = objSearch.SearchId;
                        SessionHelper.SetObjectAsJson(En_Session.objAirSearch.ToString(), objAirSearch);
                        HttpContextHelper.Current.Session.SetString(En_Session.SearchId.ToString(), "true");
                    }
                }
            }
            catch (Exception Ex)
            {
                string strMessage = Ex.InnerException == null ? Ex.Message : Ex.InnerException.Message.ToString();
                HttpContextHelper.Current.Session.SetString(En_Session.SearchId.ToString(), "false");
                ErrorLogBL.LogError(En_STP_Module.SEARCH, En_ErrorType.Search, strMessage, true, Ex);
            }
        }
        /// <summary>
        /// To Update Search Details
        /// </summary>
        /// <returns></returns>
        public static void UpdateRnTSearchDetails(AirSearch objAirSearch, PassengerDetailsRequest objPassengerDetailsRequest, Boolean updatefromquemessage = false)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    using (var transaction = db.Database.BeginTransaction())
                    {
                        // If no row has this SearchId, objSearch is null and the first assignment
                        // throws; the catch then sets the flag to "false".
                        SearchDetails objSearch = db.SearchDetails.Where(c => c.SearchId == objAirSearch.SearchId).SingleOrDefault();
                        // Client and session fields are refreshed on every update, but
                        // CreatedDateTime is left alone, so the original creation time is kept.
                        objSearch.SearchDate = DateTime.Today.Date;
                        objSearch.IPAddress = Utility.GetClientIPAddress();
                        objSearch.Location = CommonBL.GetLocationByIPaddress(Utility.GetClientIPAddress());
                        objSearch.Device = CommonBL.GetRequestDevice();
                        objSearch.Browser = CommonBL.GetBrowserDetails("");
                        if (HttpContextHelper.Current.Session.Id != null)
                        {
                            objSearch.SessionId = HttpContextHelper.Current.Session.Id;
                        }
                        objSearch.CorporateId = HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString())) : 0;
                        objSearch.SubAgencyId = HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString())) : 0;
                        objSearch.UserId = HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString())) : 0;
                        objSearch.BookingType = En_BookingType.RTTicketing.ToString();
                        // Travel, passenger, route and amount fields are filled only when an
                        // AirResult is in the session; otherwise they keep their stored values.
                        if (HttpContextHelper.Current.Session.GetString(En_Session.objAirResult.ToString()) != null)
                        {
                            AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.objAirResult.ToString());
                            // The travel date is the departure of the first leg.
                            objSearch.TravelDate = objAirResult.AirResultFromTo[0].DepartureDateTime;
                            string strPaxType = "";
                            if (objPassengerDetailsRequest.PassengerDetails[0].Type.ToString() != null)
                            {
                                strPaxType = objPassengerDetailsRequest.PassengerDetails[0].Type.ToString();
                            }
                            // Builds "Type-FirstName SurName" from the first passenger only, for
                            // example "Adult-FirstName SurName".
                            objSearch.PaxDetail = strPaxType + "-" + objPassengerDetailsRequest.PassengerDetails[0].FirstName + " " + objPassengerDetailsRequest.PassengerDetails[0].SurName;
                            objSearch.PG_PaxEmailAddress = objPassengerDetailsRequest.Email;
                            // The loops keep the airline and class of the longest segment across
                            // all legs. Because the comparison is <=, a later segment wins a tie,
                            // and segments with no duration count as 0.
                            var maxfighttimerCode = 0;
                            var AirlineCode = string.Empty;
                            var FlightClass = string.Empty;
                            string FromCityCode = objAirResult.AirResultFromTo.Count > 0 ? objAirResult.AirResultFromTo[0].DepartureCityCode : "";
                            string ToCityCode = "";
                            foreach (var item in objAirResult.AirResultFromTo)
                            {
                                foreach (var item1 in item.FlightDetails)
                                {
                                    var codetime = 0;
                                    if (!string.IsNullOrEmpty(item1.Duration))
                                    {
                                        // The letters h and m are stripped and the text split on
                                        // spaces, so "2h 30m" becomes 2*60+30 = 150 and "3h"
                                        // becomes 180. Text that does not parse throws and is
                                        // caught by the outer handler.
                                        string[] timecodes = item1.Duration.Replace("h", "").Replace("m", "").Split(' ');
                                        codetime = Convert.ToInt32(timecodes[0]) * 60 + (timecodes.Length > 1 ? Convert.ToInt32(timecodes[1]) : 0);
                                    }
                                    if (maxfighttimerCode <= codetime)
                                    {
                                        maxfighttimerCode = codetime;
                                        AirlineCode = item1.AirlineCode;
                                        FlightClass = item1.FlightClass;
                                    }
                                }
                            }
                            // Falls back to the first segment of the first leg when no segment
                            // gave an airline code. An empty FlightDetails list makes
                            // FirstOrDefault return null, and the access then throws.
                            if (string.IsNullOrEmpty(AirlineCode) && objAirResult.AirResultFromTo.Count > 0)
                            {
                                AirlineCode = objAirResult.AirResultFromTo.FirstOrDefault().FlightDetails.FirstOrDefault().AirlineCode;
                            }
                            if (string.IsNullOrEmpty(FlightClass) && objAirResult.AirResultFromTo.Count > 0)
                            {
                                FlightClass = objAirResult.AirResultFromTo.FirstOrDefault().FlightDetails.FirstOrDefault().FlightClass;
                            }
                            // With more than two legs, the destination is the last leg's arrival:
                            // A→B, B→C, C→D gives D. With one or two legs it is the first leg's
                            // arrival, so a two-leg round trip DEL→DXB, DXB→DEL records DXB.
                            if (objAirResult.AirResultFromTo.Count > 2)
                            {
                                ToCityCode = objAirResult.AirResultFromTo.Count > 0 ? objAirResult.AirResultFromTo.LastOrDefault().ArrivalCityCode : "";
                            }
                            else
                            {
                                ToCityCode = objAirResult.AirResultFromTo.Count > 0 ? objAirResult.AirResultFromTo[0].ArrivalCityCode : "";
                            }
                            if (objAirSearch != null)
                            {
                                // RoundTrip is only ever set to true here; a row already marked
                                // round trip stays so.
                                if (objAirSearch.FlightType == "RoundTrip")
                                {
                                    objSearch.RoundTrip = true;
                                }
                            }
                            objSearch.AirFromCity1 = FromCityCode;
                            objSearch.AirToCity1 = ToCityCode;
                            // Yields a summary such as "AI-Y-DEL/DXB": airline, class, origin and
                            // destination.
                            objSearch.BookingDetail = AirlineCode + "-" + FlightClass + "-" + FromCityCode + "/" + ToCityCode;
                            // Amount is the sum of NetPrice over all price entries, or 0 when
                            // PriceInfo is null.
                            decimal Netamount = new decimal();
                            if (objAirResult.PriceInfo != null)
                                foreach (var item in objAirResult.PriceInfo)
                                {
                                    Netamount = Netamount + item.NetPrice;
                                }

                            objSearch.Amount = Netamount;
                        }
                        // Wallet id and currency are copied only when a wallet is stored in the
                        // session; a null currency becomes an empty string.
                        if (SessionHelper.GetObjectFromJson<WalletMaster>(En_Session.GL_WalletMasterDB.ToString()) != null)
                        {
                            WalletMaster objwallet = SessionHelper.GetObjectFromJson<WalletMaster>(En_Session.GL_WalletMasterDB.ToString());
                            objSearch.WalletID = objwallet.WalletId > 0 ? objwallet.WalletId : 0;
                            objSearch.CurrencyCode = objwallet.Currency != null ? objwallet.Currency : "";
                        }

                        // When the update comes from a queued message, the payment type is forced
                        // to GL.
                        if (updatefromquemessage == true)
                        {
                            objSearch.PaymentType = En_PaymentType.GL.ToString();
                        }
                        // Update marks every property of the loaded row as modified, so all fields
                        // are written back.
                        db.SearchDetails.Update(objSearch);
                        db.SaveChanges();
                        transaction.Commit();
                        HttpContextHelper.Current.Session.SetString(En_Session.SearchId.ToString(), "true");
                    }
                }
            }
            catch (Exception Ex)
            {
                string strMessage = Ex.InnerException == null ? Ex.Message : Ex.InnerException.Message.ToString();
                HttpContextHelper.Current.Session.SetString(En_Session.SearchId.ToString(), "false");
                ErrorLogBL.LogError(En_STP_Module.SEARCH, En_ErrorType.Search, strMessage, true, Ex);
            }
        }
        /// <summary>
        /// To Update SearchDetails
        /// </summary>
        /// <returns></returns>
        public static void UpdateSearchDetail(int SearchId, string PaymentType = "", string PNRNo = "", string TranStatus = "", int StepNo = 0)
        {
            // There is no try/catch here, so a missing row or a bad configuration value throws
            // straight to the caller.
            using (STPEntities db = new STPEntities())
            {
                SearchDetails objSearch = db.SearchDetails.Where(c => c.SearchId == SearchId).SingleOrDefault();
                // An empty B2C_Inquiry_Payment_Gateway setting counts as 0; a non-numeric value
                // makes Convert.ToInt16 throw.
                var InquaryPaymentGateway = Convert.ToInt16(string.IsNullOrEmpty(Shared.Value("B2C_Inquiry_Payment_Gateway")) ? "0" : Shared.Value("B2C_Inquiry_Payment_Gateway"));
                string usertype = "";
                usertype = CommonBL.GetUserType();
                // For non-B2B users, when the inquiry gateway is on, PNRNo is blanked to a single
                // space before the step logic runs. Step 1 then overwrites it with the given PNR.
                if (usertype != null && usertype != "B2B")
                {
                    if (InquaryPaymentGateway != 0)
                    {
                        objSearch.PNRNo = " ";
                    }
                }
                // StepNo chooses which fields change, for values 0 to 3. Any other value applies
                // only the PNR blanking above and saves.
                if (StepNo == 0)
                {
                    // Step 0 always overwrites PaymentType, even with the default empty string,
                    // but changes the status only when one is given.
                    objSearch.PaymentType = PaymentType;
                    if (!string.IsNullOrEmpty(TranStatus))
                    {
                        objSearch.TransectionStatus = TranStatus;
                    }
                }
                if (StepNo == 1)
                {
                    objSearch.PNRNo = PNRNo;
                }
                if (StepNo == 2)
                {
                    // Step 2 always writes the status, even an empty one.
                    objSearch.TransectionStatus = TranStatus;
                    if (TranStatus == En_Search_TransectionStatus.Fail.ToString())
                    {
                        // For Fail, DisplayinDSR depends on the FailTransaction_Stop setting: 1
                        // hides the row, any other value or an empty setting shows it.
                        if (Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("FailTransaction_Stop")) ? "0" : Shared.Value("FailTransaction_Stop")) == 1)
                        {
                            objSearch.DisplayinDSR = false;
                        }
                        else
                        {
                            objSearch.DisplayinDSR = true;
                        }
                    }
                    // Failed and Refund always hide the row; any other status leaves DisplayinDSR
                    // unchanged.
                    if (TranStatus == En_Search_TransectionStatus.Failed.ToString() || TranStatus == En_Search_TransectionStatus.Refund.ToString())
                    {
                        objSearch.DisplayinDSR = false;
                    }

                }
                if (StepNo == 3)
                {
                    // Step 3 records only Success or Failure, and both hide the row from DSR; any
                    // other status changes nothing.
                    if (TranStatus == En_Search_TransectionStatus.Success.ToString())
                    {
                        objSearch.TransectionStatus = TranStatus;
                        objSearch.DisplayinDSR = false;
                    }
                    else if (TranStatus == En_Search_TransectionStatus.Failure.ToString())
                    {
                        objSearch.DisplayinDSR = false;
                        objSearch.TransectionStatus = TranStatus;
                    }
                }
                db.SearchDetails.Update(objSearch);
                db.SaveChanges();
            }
        }
        /// <summary>
        /// To UpdateSearchDetailsOnPNRCancel
        /// </summary>
        /// <returns></returns>
        public static void UpdateSearchDetailOnPNRCancel(int SearchId, int VoidedByUserId, string VoidedBy, string PNRNO)
        {
            using (STPEntities db = new STPEntities())
            {
                // Every row with this PNR is marked voided, not just the one for SearchId. The
                // rows are tracked by this context, so SaveChanges persists the edits.
                List<SearchDetails> objSearchdet = db.SearchDetails.Where(c => c.PNRNo == PNRNO).ToList();
                objSearchdet.ForEach(s =>
                {
                    s.VoidedByUserId = VoidedByUserId;
                    s.VoidedBy = VoidedBy;
                    s.VoidedOn = DateTime.Now;
                    // This return only ends the lambda for the current row; ForEach goes on with
                    // the next one.
                    return;
                });

                db.SaveChanges();
                return;
            }
        }

        public static SearchDetails FetchSearchDetailsById(int SearchId)
        {
            using (STPEntities db = new STPEntities())
            {
                // Unlike FetchSearchDetails, FirstOrDefault returns the first match instead of
                // throwing on duplicates, and it sets no session state.
                return db.SearchDetails.Where(c => c.SearchId == SearchId).FirstOrDefault();
            }
        }

        public static List<SearchDetails> FetchSearchDetailslstById(int SearchId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.SearchDetails.Where(c => c.SearchId == SearchId).ToList();
            }
        }

        public static ManualSearchDetails? FetchManualSearchIdById(int ManualSearchId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.ManualSearchDetails.Where(c => c.ManualSearchId == ManualSearchId).FirstOrDefault();
            }
        }

        public static List<ManualSearchDetails> lstManualSearchDetails()
        {
            using (STPEntities db = new STPEntities())
            {
                // AsNoTracking returns detached entities, which fits here because the context is
                // disposed on return.
                return db.ManualSearchDetails.AsNoTracking().ToList();
            }
        }

        public static List<ManualSearchDetails> lstActiveManualSearchDetails()
        {
            using (STPEntities db = new STPEntities())
            {
                // Selects active templates whose type is not A2A. The visibility clause accepts
                // true, false and null, so in practice the active flag and type alone decide.
                return db.ManualSearchDetails.Where(a => a.IsTemplateActive == true && a.TemplateType != "A2A" && (a.IsVisibleForPackage == true || a.IsVisibleForPackage == null || a.IsVisibleForPackage == false || a.TemplateType == "FilterTemplate")).ToList();
            }
        }

        public static SearchDetails FetchSearchDetailsByPNRNo(string PNRNo)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.SearchDetails.Where(c => c.PNRNo == PNRNo).FirstOrDefault();
            }
        }

        public static SearchDetails FetchSearchDetailsByTemplateName(string TemplateName)
        {
            using (STPEntities db = new STPEntities())
            {
                // SingleOrDefault throws if two rows share the template name.
                return db.SearchDetails.Where(c => c.TemplateName == TemplateName).SingleOrDefault();
            }
        }

        public static List<TemplatePaxDetails> FetchTemplateDetails(int SearchId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.TemplatePaxDetails.AsNoTracking().Where(c => c.SearchId == SearchId).ToList();
            }
        }

        public static List<TemplatePaxDetails> FetchAllTemplateDetails()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.TemplatePaxDetails.AsNoTracking().ToList();
            }
        }

        public static List<sp_GetAirResult_From_Manual_Template_Result> FetchManualBoookingDetailsbySearchId(int SearchId)
        {
            using (STPEntities db = new STPEntities())
            {
                // Calls the stored procedure with the fixed "Flight" argument. ToList materializes
                // the results before the context is disposed.
                var lst = db.sp_GetAirResult_From_Manual_Template(SearchId, "Flight").ToList();
                db.Dispose();
                return lst;
            }
        }

        // To get file name from searchid for flydeal
        public static string FlyadealSearchSegmentFilebySearchID(int searchid)
        {
            using (STPEntities db = new STPEntities())
            {
                string filename = "";
                try
                {
                    SearchDetails objsearchdetail = db.SearchDetails.Where(x => x.SearchId == searchid).FirstOrDefault();

                    // A city value longer than three characters is taken as "Name (CODE)", and the
                    // three characters after '(' are used, so "Dubai (DXB)" gives DXB. Values of
                    // three characters or fewer are used as they are.
                    string FromCity1 = objsearchdetail.AirFromCity1.Length > 3 ? objsearchdetail.AirFromCity1.Substring(objsearchdetail.AirFromCity1.IndexOf('(') + 1, 3) : objsearchdetail.AirFromCity1;
                    string ToCity1 = objsearchdetail.AirToCity1.Length > 3 ? objsearchdetail.AirToCity1.Substring(objsearchdetail.AirToCity1.IndexOf('(') + 1, 3) : objsearchdetail.AirToCity1;

                    // Produces a name such as "DXB-RUH_ddMMyyyy.txt": upper-case codes, then the
                    // travel date formatted as dd/MM/yyyy with the slashes removed.
                    filename = FromCity1.ToUpper() + "-" + ToCity1.ToUpper() + "_" + Convert.ToDateTime(objsearchdetail.TravelDate).ToString("dd/MM/yyyy").Replace("/", "") + ".txt";
                }
                catch
                {
                    // Any failure, such as a missing row, a null city or a bad travel date, yields
                    // an empty file name instead of an exception.
                    filename = "";
                }
                return filename;
            }
        }
        public static void UpdateSearchDetails(SearchDetails objsearchdetail)
        {
            try
            {
                // Uses a different context type from the other methods. The passed entity is
                // attached and all its fields are marked modified, so it must carry an existing
                // SearchId and complete values.
                using (RENLERIXContext db = new RENLERIXContext())
                {
                    db.SearchDetails.Update(objsearchdetail);
                    db.SaveChanges();
                    return;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in UpdateSearchDetails CommonSearchDetailsBL", ex);
                // Unlike the insert methods, the error is logged and then rethrown to the caller.
                throw;
            }
        }
    }
}
