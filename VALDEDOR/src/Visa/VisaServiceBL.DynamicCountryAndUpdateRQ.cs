/*
 * Reads, updates and deletes visa dynamic-country rules, and serves visa history, language and
 * service-fee lookups, each through its own short-lived STPEntities context. Dynamic-country rules
 * are filtered for a jqGrid-style page, and a stored procedure resolves which rules apply to the
 * signed-in corporate or sub-agency user. The remaining methods build request strings for a
 * back-office service: query strings for supplier, cost, booking-reference and passport changes
 * and for visa status details, plus one SOAP envelope. The builders only format text from their
 * arguments, the back-office access code and supplier, rate or robot records. Sending it is left
 * to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Models;
using STPSessionHelper;
using MELTAFEN.Data;  
using TalviNex;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using toLinq = System.Linq.Expressions.Expression;
using Microsoft.AspNetCore.Mvc;
using System.Linq.Expressions;
using ZentaVik; 
using Newtonsoft.Json;
using System.Net;
using System.IO;
using System.Xml.XPath;
using VALDEDOR.Supplier;
using System.Web;
using System.Text;
using System.Net.Http;
using System.Security;
using System.Net.Http.Headers;
using System.Dynamic;
using static System.Net.WebRequestMethods;
using File = System.IO.File;
using HttpRequest = Microsoft.AspNetCore.Http.HttpRequest;
using ObbeMex;
using System.Drawing.Printing;
using HttpClient = System.Net.Http.HttpClient;

namespace VALDEDOR.Visa
{
    public partial class VisaServiceBL
    {
        /// <summary>
        /// Update marks the detached entity and its reachable graph as Modified, so every column is
        /// written from the passed object. Callers must compare the result to "Success". Any
        /// failure, including a missing key row that makes SaveChanges throw, is logged and its
        /// message returned instead of rethrown.
        /// </summary>
        public static string UpdateVisaDynamicCountryEntity(VisaDynamicCountry dynamicCountry) {
            try {
                using (var context = new MELTAFEN.Data.STPEntities()) {
                    context.VisaDynamicCountry.Update(dynamicCountry);
                    context.SaveChanges();
                    return "Success";
                }
            
            
            }catch(Exception ex) {
                Log.Error("Error in UpdateVisaDynamicCountryEntity", ex); 
                    return ex.Message;
                }


        }

        public static void ChangeDynamicCountryActivation(bool Status, int ServiceRuleId)
        {
            // The timestamp is sent as text in month-first form, so the database converts it to
            // the ModifyOn column type.
            string CreateOn = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
            string Username = HttpContextHelper.Current.User.Identity.Name;
            string CreateIP = Utility.GetClientIPAddress();

            // Both branches differ only in the IsActive value. The {n} placeholders make
            // ExecuteSqlRaw send the values as parameters, and the statement runs at once. Every
            // row whose DestinationCountryID equals ServiceRuleId is changed, so zero or several
            // rows may be touched.
            using (var context = new STPEntities())
            {
                if (Status == true )
                {
                    var query = @"Update VisaDynamicCountry Set IsActive = 1, ModifyBy = {0}, ModifyOn = {1}, ModifyIP = {2} where DestinationCountryID = {3}";
                    // Null user names and client IPs are written as empty strings.
                    context.Database.ExecuteSqlRaw(query, Username ?? "", CreateOn, CreateIP ?? "", ServiceRuleId);
                }
                else
                {
                    var query = @"Update VisaDynamicCountry Set IsActive = 0, ModifyBy = {0}, ModifyOn = {1}, ModifyIP = {2} where DestinationCountryID = {3} ";
                     context.Database.ExecuteSqlRaw(query, Username ?? "", CreateOn, CreateIP ?? "", ServiceRuleId);
                }
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Loads the row through VisaDynamicCountryByID and does nothing when that returns null.
        /// </summary>
        public static void DeleteDynamicCountry(int FilterRuleId)
        {
            var VisaDynamicCountry = VisaDynamicCountryByID(FilterRuleId);
            if (VisaDynamicCountry != null)
            {
                using (var context = new STPEntities())
                { 

                    VisaDynamicCountry.ModifyOn = DateTime.Now;
                    VisaDynamicCountry.ModifyBy = HttpContextHelper.Current.User.Identity.Name;
                    VisaDynamicCountry.ModifyIP = Utility.GetClientIPAddress();
                    context.SaveChanges();

                    // The object came from a different context, so it must be attached before
                    // Remove can mark it Deleted for the following SaveChanges.
                    context.VisaDynamicCountry.Attach(VisaDynamicCountry);
                    context.VisaDynamicCountry.Remove(VisaDynamicCountry);
                    context.SaveChanges();
                }
            }
        }



        /// <summary>
        /// Builds one grid page of dynamic-country rules. Rows are filtered by audience, then
        /// GridCommonSettings pages and sorts them and reports the unfiltered-by-page total.
        /// </summary>
        public static JsonResult GetVisaDynamicCountryMaster(GridSettings grid, string AppliedTo, string CustomerId)
        {
            using (var context = new STPEntities())
            {
                IQueryable<VisaDynamicCountry> entityList = (from tab in context.VisaDynamicCountry select tab).AsQueryable();


                if (!string.IsNullOrEmpty(AppliedTo))
                {
                    // The Corporate and SubAgency branches keep rules for that audience or
                    // "General", restricted to those whose AppliedToList holds the customer
                    // wrapped in # or is empty. For CustomerId 42, "#7#42#" matches but "#142#"
                    // does not, because "#42#" is not a substring of it.
                    if(!string.IsNullOrEmpty(CustomerId) && AppliedTo == "Corporate")
                    {
                        entityList = entityList.Where(host => (host.AppliedTo.ToLower() == AppliedTo.ToLower() || host.AppliedTo == "General") && (host.AppliedToList.Contains("#" + CustomerId + "#") || string.IsNullOrEmpty(host.AppliedToList)));
                    }
                    else if (!string.IsNullOrEmpty(CustomerId) && AppliedTo == "SubAgency")
                    {
                        entityList = entityList.Where(host => (host.AppliedTo.ToLower() == AppliedTo.ToLower() || host.AppliedTo == "General") && (host.AppliedToList.Contains("#" + CustomerId + "#") || string.IsNullOrEmpty(host.AppliedToList)));
                    }
                    else
                    {
                        // Without a customer id, every rule for the audience or for "General" is
                        // kept, whatever its AppliedToList.
                        entityList = entityList.Where(host => host.AppliedTo == AppliedTo || host.AppliedTo == "General");
                    }
                }

                var resultlist = entityList.GridCommonSettings(grid, out int TotalRecords);
                // Materializing first makes the null defaults and Replace("$", "") projection run
                // in memory rather than being translated to SQL.
                var records = resultlist.ToArray();
                var finalResults = records.Select(host => new
                {
                    host.DestinationCountryID,
                    Type = host.Type == null ? "" : host.Type,
                    AppliedTo = host.AppliedTo == null ? "" : host.AppliedTo,
                    CountryTypeCode = host.CountryTypeCode == null ? "" : host.CountryTypeCode.Replace("$", ""),
                    DestinationCountry = host.DestinationCountry == null ? "" : host.DestinationCountry.Replace("$", ""),
                    IsActive = host.IsActive == null ? false : host.IsActive,
                    ExecuteSequence = host.ExecuteSequence == null ? 0 : host.ExecuteSequence,
                    CreateBy = host.CreateBy == null ? "" : host.CreateBy,
                    host.CreateOn,
                    CreateIP = host.CreateIP == null ? "" : host.CreateIP,
                    ModifyBy = host.ModifyBy == null ? "" : host.ModifyBy,
                    host.ModifyOn,
                    ModifyIP = host.ModifyIP == null ? "" : host.ModifyIP

                }).ToArray();

                // The page count rounds up. For example, 45 records with PageSize 20 gives
                // ceiling(2.25) = 3 pages.
                return new JsonResult(new
                {
                    page = (int)Math.Ceiling((double)TotalRecords / grid.PageSize),
                    grid.PageIndex,
                    records = TotalRecords,
                    rows = finalResults
                });
            }
        }

        /// <summary>
        /// Returns null for an empty country type code or when the stored procedure call fails.
        /// Otherwise it returns the rule rows for the caller's audience and id, which may be an
        /// empty list.
        /// </summary>
        public static List<Usp_GetAppliedVisaDynamicCountryRule_Result> appliedVisaDynamicCountryRule(string CountryTypeCode, string dynamicCountryType, Int32 LanguageId)
        {
            if (string.IsNullOrEmpty(CountryTypeCode))
            {
                return null;
            }

            // These stay "" and 0 when there is no group type in session or the group type is DA
            // or SA. They also stay that way when neither branch below matches, and the procedure
            // then receives no corporate or agency scope.
            string VisaApplied = "";
            Int32 AppliedToId = 0;

            var grouptype = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.GroupType.ToString());
            if (grouptype != null && grouptype.GroupType != "DA" && grouptype.GroupType != "SA")
            {
                // A company id wins over an agency id, except for WLK groups, which fall through
                // to the agency check. Convert.ToInt32 runs outside the try, so a non-numeric
                // session value throws FormatException to the caller.
                if (HttpContextHelper.Current.Session.GetString(En_Session.CompanyID.ToString()) != null && grouptype != null && grouptype.GroupType != "WLK")
                {

                    VisaApplied = En_ServiceFeeType_Applied_Type.Corporate.ToString();

                    AppliedToId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CompanyID.ToString()));

                }
                else if (HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()) != null)
                {
                    VisaApplied = En_ServiceFeeType_Applied_Type.SubAgency.ToString();

                    AppliedToId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()));
                }
            }

            try
            {
                using (var context = new STPEntities())
                {

                    // A null dynamicCountryType throws inside the try here and ends in the logged
                    // null return.
                    return context.Usp_GetAppliedVisaDynamicCountryRule(VisaApplied, AppliedToId, dynamicCountryType.ToString(), CountryTypeCode, LanguageId).ToList();


                }
            }
            catch (Exception ex) 
            { 
            
                Log.Error("Error in appliedVisaDynamicCountryRule " 
                    + CountryTypeCode , ex);
                return null;

                }
        }

        /// <summary>
        /// Returns an empty list when the passenger has no history, and null when the query throws.
        /// Callers must handle both.
        /// </summary>
        public static List<VisaHistory> VisaHistoryByPaxid(int paxid)
        {
            var response = new List<VisaHistory>();

            try
            {
                using (var context = new STPEntities())
                {
                    response = context.VisaHistory.Where(x => x.PaxID == paxid).ToList();
                }
            }
            catch
            {
                return null;
            }

            return response;
        }
        /// <summary>
        /// Returns null both when no row has this id and when the query throws, so callers cannot
        /// tell the two apart.
        /// </summary>
        public static VisaHistory VisaHistoryByHistoryid(int HistoryId)
        {

            var entity = new VisaHistory();

            try
            {
                using (var context = new STPEntities())
                {
                    entity = context.VisaHistory.Where(x => x.VisaHistoryId == HistoryId).FirstOrDefault();

                }
            }
            catch
            {
                return null;
            }

            return entity;

        }

        public static bool IsValidCouponCode(string CouponCode, string ServiceCouponCode)
        {
            return CouponCodeMasterBL.CompareCouponCodeInResult(CouponCode, ServiceCouponCode);
        }

        public static List<Language> FetchLanguage()
        {
            using (var context = new STPEntities())
            {
                // Rows with Published null or false are excluded.
                return context.Language.Where(c => c.Published == true).ToList();
            }
        }

        /// <summary>
        /// SingleOrDefault returns null for no match and throws InvalidOperationException when
        /// several fee rows share the group id. There is no catch, so that exception reaches the
        /// caller. The nationality lookup below behaves the same way.
        /// </summary>
        public static VisaServicefee FetchByCustomerGroupid(int groupid)
        {
            using (var context = new STPEntities())
            {
                return context.VisaServicefee.Where(c => c.CustomerGroupID == groupid).SingleOrDefault();
            }
        }

        public static VisaServicefee FetchByNationalityGroupid(int groupid)
        {
            using (var context = new STPEntities())
            {
                return context.VisaServicefee.Where(c => c.NationalityGroupID == groupid).SingleOrDefault();
            }
        }


        /// <summary>
        /// With IsUpdateFromRobot the Supplier argument is a numeric supplier id, and cost figures
        /// come from the robot record. Otherwise it is a supplier name, and the cost fields come
        /// from a freshly constructed RobotMaster. Non-numeric text with the flag set makes
        /// Convert.ToInt32 throw FormatException.
        /// </summary>
        public static string GetVisaBookingRefUpdateRQ(string Supplier, string BookingReferenceNo, bool IsUpdateFromRobot = false, string NewBookingReferenceNo = "")
        {
           
            string Accesscode = Shared.Value("BackOffice_AccessCode");



            RobotMaster VisaRobot = new RobotMaster();
            MELTAFEN.Models.Supplier VisaSupplier = new MELTAFEN.Models.Supplier();

            if (IsUpdateFromRobot)
            {
                VisaRobot = FatchRobotbySupplier(Supplier);
                VisaSupplier = VALDEDOR.Supplier.SupplierBL.FetchVisaSupplierByID(Convert.ToInt32(Supplier));
            }
            else
            {
                VisaSupplier = VALDEDOR.Supplier.SupplierBL.FetchVisaSupplierBySupplierName(Supplier);
            }
            

            // Every key is always present and in fixed order, empty when its value is missing. A
            // null robot or supplier yields empty values through the null-conditional operators.
            // Cost numbers are interpolated with the current culture's formatting, unencoded.
            // NewPassportNo is always blank here.
            var qsParts = new List<string>
                    {
                        $"BookingReferenceNo={HttpUtility.UrlPathEncode(BookingReferenceNo ?? "")}",
                        $"SupplierId={HttpUtility.UrlPathEncode(VisaSupplier?.BackOfficeId ?? "")}",
                        $"SupplierTotalCost={VisaRobot?.SupplierTotalCost}",
                        $"SupplierInputVATAmount={VisaRobot?.SupplierInputVAT}",
                        $"SupplierDeposit={VisaRobot?.SupplierDepositAmount}",
                        $"NewBookingRefNo={HttpUtility.UrlPathEncode(NewBookingReferenceNo ?? "")}",
                        $"AccessCode={HttpUtility.UrlPathEncode(Accesscode ?? "")}",
                        $"NewPassportNo=",
                    };
            // The result has no leading '?', e.g.
            // "BookingReferenceNo=AB1&SupplierId=9&...&NewPassportNo=".
            var queryString = string.Join("&", qsParts);

            return queryString;

        }

        /// <summary>
        /// Same key layout as GetVisaBookingRefUpdateRQ, but supplier and cost figures come from
        /// the visa rate. A null rate makes VisaRate.Supplier throw NullReferenceException before
        /// the string is built.
        /// </summary>
        public static string GetVisaSupplierUpdateRQNew(int RateID, string BookingReferenceNo, string  NewBookingReferenceNo = "")
        {
            string Accesscode = Shared.Value("BackOffice_AccessCode");

            var VisaRate = VisaRateBL.FetchById(RateID);



            RobotMaster VisaRobot = new RobotMaster();
            MELTAFEN.Models.Supplier VisaSupplier = new MELTAFEN.Models.Supplier();


            VisaSupplier = VALDEDOR.Supplier.SupplierBL.FetchVisaSupplierByID(Convert.ToInt32(VisaRate.Supplier));



            var qsParts = new List<string>
                    {
                        $"BookingReferenceNo={HttpUtility.UrlPathEncode(BookingReferenceNo ?? "")}",
                        $"SupplierId={HttpUtility.UrlPathEncode(VisaSupplier?.BackOfficeId ?? "")}",
                        $"SupplierTotalCost={VisaRate?.Cost}",
                        $"SupplierInputVATAmount={VisaRate?.InputVAT}",
                        $"SupplierDeposit={VisaRate?.DepositAmt}",
                        $"NewBookingRefNo={HttpUtility.UrlPathEncode(NewBookingReferenceNo ?? "")}",
                        $"AccessCode={HttpUtility.UrlPathEncode(Accesscode ?? "")}",
                        $"NewPassportNo=",
                    };
            var queryString = string.Join("&", qsParts);

            return queryString;

        }

        public static string GetVisaPassportNoUpdateRQ(string BookingReferenceNo, string NewBookingReferenceNo = "", string NewPassportNo = "")
        {

            string Accesscode = Shared.Value("BackOffice_AccessCode");

            // Keeps the same eight keys and order as the supplier and cost builders, with the
            // supplier and cost keys left empty, so only the references and passport number carry
            // values.
            var qsParts = new List<string>
            {
                "BookingReferenceNo=" + HttpUtility.UrlPathEncode(BookingReferenceNo ?? ""),
                "SupplierId=", 
                  $"SupplierTotalCost=",
                      $"SupplierInputVATAmount=",
                        $"SupplierDeposit=",
                "NewBookingRefNo=" + HttpUtility.UrlPathEncode(NewBookingReferenceNo ?? ""),
                "AccessCode=" + HttpUtility.UrlPathEncode(Accesscode ?? ""),
                "NewPassportNo=" + HttpUtility.UrlPathEncode(NewPassportNo ?? "")
            };


            var queryString = string.Join("&", qsParts);

            return queryString;

        }


        /// <summary>
        /// Every key except BookingID is always emitted, empty when unknown. BookingID appears only
        /// for positive ids. Only VisaIssueDate is URL-encoded, and every other value is appended
        /// exactly as stored.
        /// </summary>
        public static string GetVisaDetailsUpdateRQ(BookPaxDetails bookPaxDetails)
        {
            string Accesscode = Shared.Value("BackOffice_AccessCode");

            var qsParts = new List<string>();

            // Add booking ID and reference numbers
            if (!string.IsNullOrEmpty(bookPaxDetails.TicketNo))
                qsParts.Add($"BookingReferenceNo={bookPaxDetails.TicketNo}");
            else
                qsParts.Add("BookingReferenceNo=");

            if (bookPaxDetails.BookingId > 0)
                qsParts.Add($"BookingID={bookPaxDetails.BookingId}");


            // VisaReceiveDate is used for VisaIssueDate here
            if (bookPaxDetails.VisaReceiveDate.HasValue)
            {
                // The issue date is written year-first, while Enterdate and ExitDate below are
                // day-first. The two formats sit side by side in the same query string.
                var visaIssueDate = bookPaxDetails?.VisaReceiveDate.Value.ToString("yyyy-MM-dd");
                qsParts.Add("VisaIssueDate=" + HttpUtility.UrlPathEncode(visaIssueDate));
            }
            else
                qsParts.Add("VisaIssueDate="); // Always include the parameter, even if empty

            if (bookPaxDetails.VisaEnteredDate.HasValue)
                qsParts.Add($"Enterdate={bookPaxDetails.VisaEnteredDate.Value.ToString("dd-MM-yyyy")}");
            else
                qsParts.Add($"Enterdate=");

            // Format Exit Date (VisaExitedDate is used for ExitDate here)
            if (bookPaxDetails.VisaExitedDate.HasValue)
                qsParts.Add($"ExitDate={bookPaxDetails.VisaExitedDate.Value.ToString("dd-MM-yyyy")}");
            else
                qsParts.Add($"ExitDate="); // Always include the parameter, even if empty

            // Fetch and add VisaStatus
            string visaStatus = "";
            // VisaDepositRefundStatus takes precedence over SupplierStatus. Whichever is used is
            // mapped to a system status through FetchSystemStatusbyStatusCode. If the mapping
            // returns empty, VisaStatus is sent empty rather than falling back to the other field.
            if (!string.IsNullOrEmpty(bookPaxDetails.VisaDepositRefundStatus))
            {
                visaStatus = VisaStatusMasterBL.FetchSystemStatusbyStatusCode(bookPaxDetails.VisaDepositRefundStatus);
            }
            else if (!string.IsNullOrEmpty(bookPaxDetails.SupplierStatus))
            {
                visaStatus = VisaStatusMasterBL.FetchSystemStatusbyStatusCode(bookPaxDetails.SupplierStatus);
            }

            if (!string.IsNullOrEmpty(visaStatus))
            {
                qsParts.Add($"VisaStatus={visaStatus}");
            }
            else
                qsParts.Add($"VisaStatus="); // Always include the parameter, even if empty

            // Add VisaNumber
            if (!string.IsNullOrEmpty(bookPaxDetails.VisaCurrentFileNo))
                qsParts.Add($"VisaNumber={bookPaxDetails.VisaCurrentFileNo}");
            else
                qsParts.Add($"VisaNumber=");

            if (!string.IsNullOrEmpty(bookPaxDetails.VisaApplicationNo))
                qsParts.Add($"Application={bookPaxDetails.VisaApplicationNo}");
            else
                qsParts.Add($"Application=");

            if (!string.IsNullOrEmpty(bookPaxDetails.ImmigrationRVNo))
                qsParts.Add($"ImmegrationRVNo={bookPaxDetails.ImmigrationRVNo}");
            else
                qsParts.Add($"ImmegrationRVNo=");

            // Add AccessCode
            if (!string.IsNullOrEmpty(Accesscode))
                qsParts.Add($"AccessCode={Accesscode}");
            else
                qsParts.Add($"AccessCode=");

            var queryString = string.Join("&", qsParts);

            return queryString;
        }
 

        /// <summary>
        /// Unlike GetVisaDetailsUpdateRQ, it omits keys whose values are empty, except Application
        /// and ImmegrationRVNo, which are always sent blank. Both dates are year-first here. Status
        /// and visa number come from gdrfad_status and VisaUIDNumber. UrlEncode also escapes
        /// '&amp;' and '=' and turns spaces into '+'.
        /// </summary>
        public static string GetVisaDetailsUpdateRQ1(BookPaxDetails bookPaxDetails)
        {
            string Accesscode = Shared.Value("BackOffice_AccessCode");

            var qsParts = new List<string>();

            if (!string.IsNullOrEmpty(bookPaxDetails.TicketNo))
                qsParts.Add("BookingReferenceNo=" + HttpUtility.UrlEncode(bookPaxDetails.TicketNo));
            if (bookPaxDetails.BookingId > 0)
                qsParts.Add("BookingID=" + bookPaxDetails.BookingId.ToString());
            if (bookPaxDetails.VisaEnteredDate.HasValue)
                qsParts.Add("Enterdate=" + bookPaxDetails.VisaEnteredDate.Value.ToString("yyyy-MM-dd"));
            if (bookPaxDetails.VisaExitedDate.HasValue)
                qsParts.Add("ExitDate=" + bookPaxDetails.VisaExitedDate.Value.ToString("yyyy-MM-dd"));
            if (!string.IsNullOrEmpty(bookPaxDetails.gdrfad_status))
                qsParts.Add("VisaStatus=" + HttpUtility.UrlEncode(bookPaxDetails.gdrfad_status));
            if (!string.IsNullOrEmpty(bookPaxDetails.VisaUIDNumber))
                qsParts.Add("VisaNumber=" + HttpUtility.UrlEncode(bookPaxDetails.VisaUIDNumber));
            qsParts.Add("Application=");
            qsParts.Add("ImmegrationRVNo=");
            if (!string.IsNullOrEmpty(Accesscode))
                qsParts.Add("AccessCode=" + HttpUtility.UrlEncode(Accesscode));
            var queryString = string.Join("&", qsParts);

            return queryString;
        }



        /// <summary>
        /// Builds a SOAP 1.1 request for GetVisaStatusUpdate rather than a query string, using the
        /// same source fields as GetVisaDetailsUpdateRQ1. Optional elements are left out when their
        /// values are empty, and element order follows the append order.
        /// </summary>
        public static string GetVisaDetailsUpdateRQ12(BookPaxDetails bookPaxDetails)
        {
            string Accesscode = Shared.Value("BackOffice_AccessCode");

            StringBuilder xmlBuilder = new StringBuilder();
            xmlBuilder.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            xmlBuilder.Append("<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" ");
            xmlBuilder.Append("xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" ");
            xmlBuilder.Append("xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">");
            xmlBuilder.Append("<soap:Body>");
            xmlBuilder.Append("<GetVisaStatusUpdate xmlns=\"http://tempuri.org/\">");

            // BookingID and ImmegrationRVNo are always sent as empty elements regardless of the
            // booking data.
            xmlBuilder.AppendFormat("<BookingID></BookingID>");

            // SecurityElement.Escape replaces <, >, &, quotes and apostrophes with entities, so
            // free text cannot break the XML structure.
            if (!string.IsNullOrEmpty(bookPaxDetails.TicketNo))
                xmlBuilder.AppendFormat("<BookingReferenceNo>{0}</BookingReferenceNo>", SecurityElement.Escape(bookPaxDetails.TicketNo));

            if (bookPaxDetails.VisaEnteredDate.HasValue)
                xmlBuilder.AppendFormat("<Enterdate>{0}</Enterdate>", bookPaxDetails.VisaEnteredDate.Value.ToString("yyyy-MM-dd"));

            if (bookPaxDetails.VisaExitedDate.HasValue)
                xmlBuilder.AppendFormat("<ExitDate>{0}</ExitDate>", bookPaxDetails.VisaExitedDate.Value.ToString("yyyy-MM-dd"));

            if (!string.IsNullOrEmpty(bookPaxDetails.gdrfad_status))
                xmlBuilder.AppendFormat("<VisaStatus>{0}</VisaStatus>", SecurityElement.Escape(bookPaxDetails.gdrfad_status));

            if (!string.IsNullOrEmpty(bookPaxDetails.VisaUIDNumber))
                xmlBuilder.AppendFormat("<VisaNumber>{0}</VisaNumber>", SecurityElement.Escape(bookPaxDetails.VisaUIDNumber));

            if (!string.IsNullOrEmpty(bookPaxDetails.VisaApplicationNo))
                xmlBuilder.AppendFormat("<Application>{0}</Application>", SecurityElement.Escape(bookPaxDetails.VisaApplicationNo));

            xmlBuilder.AppendFormat("<ImmegrationRVNo></ImmegrationRVNo>");

            // The access code element is always written. If the setting is null, Escape returns
            // null and the element comes out empty.
            xmlBuilder.AppendFormat("<AccessCode>{0}</AccessCode>", SecurityElement.Escape(Accesscode));
            xmlBuilder.Append("</GetVisaStatusUpdate>");
            xmlBuilder.Append("</soap:Body>");
            xmlBuilder.Append("</soap:Envelope>");

            return xmlBuilder.ToString();
        }

    }

}
