/*
 * Backs the reporting grids and exports: each method runs one stored procedure through its own
 * short-lived STPEntities context and reads all of its rows into memory before doing anything
 * else. The grid methods share one pipeline. Some first remove Corporate or SubAgency rows when
 * CommonBL reports those modules as switched off. Then they apply the grid's search rules, joined
 * by AND or OR, call GridCommonSettings for paging and sorting, and wrap page count, page index,
 * total and a projection of the rows in a JsonResult. The list-returning methods call the same
 * procedures without grid search or paging. Beyond their arguments, some methods read the login
 * user from session, a currency-format setting, brand lookups and CommonBL role or module checks.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel.Report;
using STPSessionHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using static STPSessionHelper.SessionHelper;

namespace VALDEDOR.Report
{
    /// <summary>
    /// Holds no fields; every method opens and disposes its own context, so calls do not depend on
    /// one another or on the order in which they are made.
    /// </summary>
    public static class ReportBL
    {
        /// <summary>
        /// Returns the booking rows unpaged. A null text filter is sent as an empty string, and an
        /// unset date (the default DateTime value) is also sent as an empty string, so the
        /// procedure never receives null or the minimum date for these arguments.
        /// </summary>
        public static List<Usp_GetBookingDetails_Result> FetchBookingDetails(RPT_BookingDetail objRPT_BookingDetail)
        {
            using (STPEntities db = new STPEntities())
            {
                // In the custom format "yyyy/MM/dd" the '/' is the culture's date-separator
                // placeholder, so the text is year, month and day, each zero-padded, joined by the
                // current culture's separator.
                var result = db.Usp_GetBookingDetails(objRPT_BookingDetail.BookingType == null ? "" : objRPT_BookingDetail.BookingType,
                                                        objRPT_BookingDetail.BookFromDate == new DateTime() ? "" : objRPT_BookingDetail.BookFromDate.ToString("yyyy/MM/dd"),
                                                        objRPT_BookingDetail.BookToDate == new DateTime() ? "" : objRPT_BookingDetail.BookToDate.ToString("yyyy/MM/dd"),
                                                        objRPT_BookingDetail.PaymentType == null ? "" : objRPT_BookingDetail.PaymentType,
                                                        objRPT_BookingDetail.PaymentStatus == null ? "" : objRPT_BookingDetail.PaymentStatus,
                                                        objRPT_BookingDetail.BookingStatus == null ? "" : objRPT_BookingDetail.BookingStatus)
                                                        .ToList();

                // ToList has already read every row while the context was open, so the returned
                // list stays usable after the using block disposes the context.
                return result;
            }
        }


        /// <summary>
        /// Grid overload of the booking report: it uses the same procedure and the same
        /// null-or-default-to-empty argument mapping as the list overload, then searches in memory,
        /// sums the money columns, pages, and projects the rows for the client grid.
        /// </summary>
        public static JsonResult FetchBookingDetails(GridSettings grid, RPT_BookingDetail objRPT_BookingDetail)
        {
            // The context lives only for this call; the rows, the totals and the projected page
            // are all produced before it is disposed.
            using (STPEntities entity = new STPEntities())
            {
                var result = entity.Usp_GetBookingDetails(objRPT_BookingDetail.BookingType == null ? "" : objRPT_BookingDetail.BookingType,
                                                            objRPT_BookingDetail.BookFromDate == new DateTime() ? "" : objRPT_BookingDetail.BookFromDate.ToString("yyyy/MM/dd"),
                                                            objRPT_BookingDetail.BookToDate == new DateTime() ? "" : objRPT_BookingDetail.BookToDate.ToString("yyyy/MM/dd"),
                                                            objRPT_BookingDetail.PaymentType == null ? "" : objRPT_BookingDetail.PaymentType,
                                                            objRPT_BookingDetail.PaymentStatus == null ? "" : objRPT_BookingDetail.PaymentStatus,
                                                            objRPT_BookingDetail.BookingStatus == null ? "" : objRPT_BookingDetail.BookingStatus)
                                                            .ToList();

                // Everything below works on the materialized list in process, so search, totals
                // and paging add no further database calls.
                var query = result.AsQueryable(); // creating an IQuerible<T> from IEnumarable<T> to let the QueryExtenions Where method do its function
                                                  /// <summary>
                                                  /// Searching 
                                                  /// </summary>
                if (grid.IsSearch)
                {
                    // groupOp must equal "AND" exactly, because the comparison is case-sensitive;
                    // any other value, such as "OR", "and" or null, takes the OR branch. Under AND
                    // each rule narrows the previous result, so rules on BookingType and
                    // PaymentType keep only rows that meet both.
                    if (grid.Where.groupOp == "AND")
                    {
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            // Each rule supplies a field name, a value and an operator string. The
                            // operator string is parsed into a WhereOperation, and the
                            // string-driven Where builds the filter from the three. With no rules
                            // the query is left unchanged.
                            query = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                        }
                    }
                    else
                    {
                        // Take(0) gives an empty sequence of the same row type as a seed for
                        // Concat. If the OR group has no rules, the seed stays empty and the grid
                        // receives no rows.
                        var queryor = query.Take(0);
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            var qr = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                            // Each rule is applied to the unsearched query, not to the union built
                            // so far, so a row is kept when any single rule matches it.
                            queryor = queryor.Concat(qr);
                        }
                        // A row matched by two rules was appended twice, and Distinct collapses it
                        // back to one. For example, rules matching rows {1,2} and {2,3} give
                        // 1,2,2,3 after Concat and 1,2,3 after Distinct.
                        query = queryor.Distinct();
                    }
                }
                // The three totals are summed over all rows left after search but before paging,
                // so they describe the whole filtered set, not just the visible page. An empty set
                // gives 0 for each total.
                decimal totalAmount = query.Sum(t => t.TotalAmount);
                decimal serviceFee = query.Sum(t => t.ServiceFee);
                decimal netAmount = query.Sum(t => t.NetAmount);
                // The totals travel as one JSON-shaped string inside GridData rather than as a
                // nested object. Each number is quoted and written with the current culture's
                // decimal format, so the client must parse this string separately from the rows.
                var gridData = "{\"TotalAmount\":\"" + totalAmount + "\",\"ServiceFee\":\"" + serviceFee + "\",\"NetAmount\":\"" + netAmount + "\"}";


                // count
                // Get's no of rows count.   
                int totalRecords;
                /// <summary>
                /// Paging and Sorting 
                /// </summary>
                var items = query.GridCommonSettings(grid, out totalRecords);
                // TotalPages rounds up: 45 records at a page size of 20 give 2.25, so 3 pages, and
                // 0 records give 0 pages. PageIndex is echoed from the request. In each row a null
                // DisplayName or MainPersonName becomes an empty string. BookDate goes through
                // ToUniversalTime, which treats a value of Local or Unspecified kind as server
                // local time.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    grid.PageIndex,
                    TotalRecords = totalRecords,
                    GridData = gridData,
                    rows = items.Select(host => new
                    {

                        host.BookingId,
                        host.Userid,
                        DisplayName = host.DisplayName == null ? "" : host.DisplayName,
                        // Convert local time to UTC time for displaying date and time on UI based on user's Date and time configuration settings - Start
                        BookDate = host.BookDate.ToUniversalTime(),
                        // Convert local time to UTC time for displaying date and time on UI based on user's Date and time configuration settings - End
                        host.BookingType,
                        host.PaxCount,
                        host.EmailAddress,
                        MainPersonName = host.MainPersonName == null ? "" : host.MainPersonName,
                        host.PaymentType,
                        host.TotalAmount,
                        host.ServiceFee,
                        host.NetAmount,
                        host.Paid,
                        host.Remaining
                    }).ToArray()
                });
            }
        }
        /// <summary>
        /// Per-customer summary grid. It narrows rows by module settings and, for a GSA admin, to
        /// the admin's own records. It then runs the shared search and paging steps and sends every
        /// amount as text in a configured number format.
        /// </summary>
        public static JsonResult FetchSummaryReport(GridSettings grid)
        {
            #region "Get decimal format"
            // Reads the currency decimal-digit format setting. An empty value falls back to
            // "0.00", so 1234.5 is shown as "1234.50" with the culture's decimal separator.
            string decimalFormat = ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString();
            if (string.IsNullOrEmpty(decimalFormat))
            {
                // Without this fallback, decimal.ToString("") would use the general format, and
                // amounts would show a varying number of decimals.
                decimalFormat = "0.00";
            }
            #endregion
            // The login user is read from the session JSON. When it is null, the GSA-admin
            // restriction below is not applied.
            vw_Users CurrentUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.LoginSession.ToString());

            using (STPEntities entity = new STPEntities())
            {
                // Getting all list
                List<Usp_Summary_Report_Result> result_list = entity.Usp_Summary_Report(true, true).ToList();
                // Removing Corporate data if Corporate Module is disable.
                // Removing SubAgency data if SubAgency Module is disable.
                if (!CommonBL.Is_Corporate_Active_D() && !CommonBL.Is_SubAgency_Active_D())
                {
                    // Both modules are off here, so Corporate and SubAgency rows are removed
                    // together. Type matches are exact and case-sensitive, so a row typed
                    // "corporate" would stay.
                    result_list = result_list.Where(c => c.Type != "Corporate" && c.Type != "SubAgency").ToList();
                }
                else if (!CommonBL.Is_Corporate_Active_D())
                {
                    // This branch is reached only when SubAgency is active and Corporate is not,
                    // so only Corporate rows go. When both modules are active, none of the
                    // branches runs and every type stays.
                    result_list = result_list.Where(c => c.Type != "Corporate").ToList();
                }
                else if (!CommonBL.Is_SubAgency_Active_D())
                {
                    // This branch is reached only when Corporate is active and SubAgency is not.
                    result_list = result_list.Where(c => c.Type != "SubAgency").ToList();
                }
                // Gettinng list for GSAAdmin
                if (CommonBL.Is_GSAAdmin() && CurrentUser != null)
                {
                    // For a GSA admin, SubAgency rows are dropped whatever the module settings.
                    // The remaining rows are kept only when CreatedBy matches the login UserName
                    // ignoring case, so "Admin1" matches "admin1". Rows whose CreatedBy is null or
                    // empty are rejected before ToLower is reached.
                    result_list = result_list.Where(c => c.Type != "SubAgency" && !string.IsNullOrEmpty(c.CreatedBy) && c.CreatedBy.ToLower() == CurrentUser.UserName.ToLower()).ToList();
                }

                // Search runs after the module and GSA filters, so a grid search cannot bring back
                // rows those filters removed.
                var query = result_list.AsQueryable(); // creating an IQuerible<T> from IEnumarable<T> to let the QueryExtenions Where method do its function
                                                       /// <summary>
                                                       /// Searching 
                                                       /// </summary>
                if (grid.IsSearch)
                {
                    // Under AND every rule is applied on top of the one before it, so the search
                    // can only shrink the set.
                    if (grid.Where.groupOp == "AND")
                    {
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            query = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                        }
                    }
                    else
                    {
                        // This is the OR seed: an empty sequence that each rule's matches are
                        // appended to.
                        var queryor = query.Take(0);
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            // Each rule filters the post-module, pre-search rows independently, so
                            // one matching rule is enough to keep a row.
                            var qr = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                            queryor = queryor.Concat(qr);
                        }
                        // Distinct removes the extra copies of rows matched by more than one rule,
                        // so TotalRecords counts each row once.
                        query = queryor.Distinct();
                    }
                }
                // count
                // Get's no of rows count.   
                int totalRecords;
                /// <summary>
                /// Paging and Sorting 
                /// </summary>
                var items = query.GridCommonSettings(grid, out totalRecords);
                // Counts pass through as numbers, while every amount column is converted with
                // Convert.ToDecimal and formatted with decimalFormat, so amounts reach the client
                // as strings. A null amount converts to 0 and is shown as zero. TotalPages rounds
                // up as in the booking grid: for example, 21 rows at a page size of 10 give 3
                // pages.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    grid.PageIndex,
                    TotalRecords = totalRecords,
                    rows = items.Select(host => new
                    {
                        host.Type,
                        host.Name,
                        host.Flight_CC_Booking_Count,
                        // Format Amount as per Start - End
                        Flight_CC_Booking_Amount = (Convert.ToDecimal(host.Flight_CC_Booking_Amount).ToString(decimalFormat)),
                        host.Flight_Booking_Count,
                        // Format Amount as per Start - End
                        Flight_Booking_Amount = (Convert.ToDecimal(host.Flight_Booking_Amount).ToString(decimalFormat)),
                        host.Hotel_CC_Booking_Count,
                        // Format Amount as per Start - End
                        Hotel_CC_Booking_Amount = (Convert.ToDecimal(host.Hotel_CC_Booking_Amount).ToString(decimalFormat)),
                        host.Hotel_Booking_Count,
                        // Format Amount as per Start - End
                        Hotel_Booking_Amount = (Convert.ToDecimal(host.Hotel_Booking_Amount).ToString(decimalFormat)),
                        host.Ins_CC_Booking_Count,
                        // Format Amount as per Start - End
                        Ins_CC_Booking_Amount = (Convert.ToDecimal(host.Ins_CC_Booking_Amount).ToString(decimalFormat)),
                        host.Ins_Booking_Count,
                        // Format Amount as per Start - End
                        Ins_Booking_Amount = (Convert.ToDecimal(host.Ins_Booking_Amount).ToString(decimalFormat)),
                        host.Visa_CC_Booking_Count,
                        // Format Amount as per Start - End
                        Visa_CC_Booking_Amount = (Convert.ToDecimal(host.Visa_CC_Booking_Amount).ToString(decimalFormat)),
                        host.Visa_Booking_Count,
                        // Format Amount as per Start - End
                        Visa_Booking_Amount = (Convert.ToDecimal(host.Visa_Booking_Amount).ToString(decimalFormat)),
                        host.Activities_CC_Booking_Count,
                        // Format Amount as per Start - End
                        Activities_CC_Booking_Amount = (Convert.ToDecimal(host.Activities_CC_Booking_Amount).ToString(decimalFormat)),
                        host.Activities_Booking_Count,
                        // Format Amount as per Start - End
                        Activities_Booking_Amount = (Convert.ToDecimal(host.Activities_Booking_Amount).ToString(decimalFormat)),
                        host.ManualService_CC_Booking_Count,
                        // Format Amount as per Start - End
                        ManualService_CC_Booking_Amount = (Convert.ToDecimal(host.ManualService_CC_Booking_Amount).ToString(decimalFormat)),
                        host.ManualService_Booking_Count,
                        // Format Amount as per Start - End
                        ManualService_Booking_Amount = (Convert.ToDecimal(host.ManualService_Booking_Amount).ToString(decimalFormat)),
                        host.DynamicPackage_CC_Booking_Count,
                        // Format Amount as per Start - End
                        DynamicPackage_CC_Booking_Amount = (Convert.ToDecimal(host.DynamicPackage_CC_Booking_Amount).ToString(decimalFormat)),
                        host.DynamicPackage_Booking_Count,
                        // Format Amount as per Start - End
                        DynamicPackage_Booking_Amount = (Convert.ToDecimal(host.DynamicPackage_Booking_Amount).ToString(decimalFormat)),
                        // Format Amount as per Start - End
                        CC_Booking_Amount = (Convert.ToDecimal(host.CC_Booking_Amount).ToString(decimalFormat)),
                        // Format Amount as per Start - End
                        Booking_Amount = (Convert.ToDecimal(host.Booking_Amount).ToString(decimalFormat)),
                        // Format Amount as per Start - End
                        CreditLimit = (Convert.ToDecimal(host.CreditLimit).ToString(decimalFormat)),
                        // Format Amount as per Start - End
                        Amount_Received = Convert.ToDecimal(host.Amount_Received).ToString(decimalFormat),
                        // Format Amount as per Start - End
                        Amount_Paid = Convert.ToDecimal(host.Amount_Paid).ToString(decimalFormat),
                        // Format Amount as per Start - End
                        BalancedCredit = (Convert.ToDecimal(host.BalancedCredit).ToString(decimalFormat))
                    }).ToArray()
                });
            }
        }
        /// <summary>
        /// Unpaged summary list with the same module-based removal as the grid version. It has no
        /// GSA-admin restriction and no number formatting, so amounts keep their raw types and
        /// every user gets the same rows.
        /// </summary>
        public static List<Usp_Summary_Report_Result> FetchSummaryReport()
        {
            using (STPEntities entity = new STPEntities())
            {
                // The procedure arguments match those of the grid version, so both methods start
                // from the same rows.
                var result_list = entity.Usp_Summary_Report(true, true).ToList();

                // Removing Corporate data if Corporate Module is disable.
                // Removing SubAgency data if SubAgency Module is disable.
                if (!CommonBL.Is_Corporate_Active_D() && !CommonBL.Is_SubAgency_Active_D())
                {
                    // Both modules are off, so both types are removed in one pass.
                    result_list = result_list.Where(c => c.Type != "Corporate" && c.Type != "SubAgency").ToList();
                }
                else if (!CommonBL.Is_Corporate_Active_D())
                {
                    // Reached only when SubAgency is active and Corporate is off.
                    result_list = result_list.Where(c => c.Type != "Corporate").ToList();
                }
                else if (!CommonBL.Is_SubAgency_Active_D())
                {
                    // Reached only when Corporate is active and SubAgency is off. With both
                    // active, the list is returned as read.
                    result_list = result_list.Where(c => c.Type != "SubAgency").ToList();
                }
                // The list was filtered in memory after ToList, so it no longer depends on the
                // disposed context.
                return result_list;
            }
        }
        /// <summary>
        /// Web-service usage summary per customer. It applies the module-based removal and the
        /// shared grid steps, then returns only the name columns and the usage counts.
        /// </summary>
        public static JsonResult Fetch_WS_Usage_SummaryReport(GridSettings grid)
        {
            using (STPEntities entity = new STPEntities())
            {

                // The procedure rows are read in full here; the type filtering below happens in
                // memory.
                var result_list = entity.Usp_WS_Usage_Summary_Report(true, true).ToList();

                // Removing Corporate data if Corporate Module is disable.
                // Removing SubAgency data if SubAgency Module is disable.
                if (!CommonBL.Is_Corporate_Active_D() && !CommonBL.Is_SubAgency_Active_D())
                {
                    // With both modules off, the usage counts of corporate and sub-agency
                    // customers are hidden from the grid and its totals.
                    result_list = result_list.Where(c => c.Type != "Corporate" && c.Type != "SubAgency").ToList();
                }
                else if (!CommonBL.Is_Corporate_Active_D())
                {
                    result_list = result_list.Where(c => c.Type != "Corporate").ToList();
                }
                else if (!CommonBL.Is_SubAgency_Active_D())
                {
                    result_list = result_list.Where(c => c.Type != "SubAgency").ToList();
                }


                // Unlike the summary grid, no user-based restriction is applied, so any caller
                // sees the same rows for the same module settings.
                var query = result_list.AsQueryable(); // creating an IQuerible<T> from IEnumarable<T> to let the QueryExtenions Where method do its function
                /// <summary>
                /// Searching 
                /// </summary>
                if (grid.IsSearch)
                {
                    // Only the exact string "AND" chains the rules; any other value takes the
                    // union branch.
                    if (grid.Where.groupOp == "AND")
                    {
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            query = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                        }
                    }
                    else
                    {
                        // The OR result starts empty and grows one rule at a time.
                        var queryor = query.Take(0);
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            var qr = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                            queryor = queryor.Concat(qr);
                        }
                        // Distinct keeps a customer matched by several rules as a single row.
                        query = queryor.Distinct();
                    }
                }
                // count
                // Get's no of rows count.   
                int totalRecords;
                /// <summary>
                /// Paging and Sorting 
                /// </summary>
                var items = query.GridCommonSettings(grid, out totalRecords);
                // Only type, name and the per-service usage counts are projected. Other members of
                // the result type are not sent to the client.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    grid.PageIndex,
                    TotalRecords = totalRecords,
                    rows = items.Select(host => new
                    {
                        host.Type,
                        host.Name,
                        host.Flight_Usage_Count,
                        host.Hotel_Usage_Count,
                        host.Ins_Usage_Count,
                        host.Total_Serviced_Used_Count
                    }).ToArray()
                });
            }
        }
        /// <summary>
        /// Detailed web-service call log. SessionId may hold a session id, a super PNR, or both
        /// joined by " - ". It is split into the SessionId and superpnr values passed to
        /// sp_WS_Usage_History, alongside the caller's separate SearchId and SuperPNR.
        /// </summary>
        public static JsonResult Fetch_WS_Usage_DetailReport(GridSettings grid, string Type, string Supplier, string SessionId, int? UserId, DateTime? FromDate, DateTime? ToDate, string SearchId = "", string SuperPNR = "")
        {
            // Stays empty unless a non-numeric SessionId supplies a super PNR.
            string superpnr = "";
            // A purely numeric SessionId is sent unchanged with an empty superpnr. A null or empty
            // SessionId also fails TryParse, but the inner check leaves it untouched.
            if (int.TryParse(SessionId, out _) == false)
            {
                if (!string.IsNullOrEmpty(SessionId))
                {
                    if (SessionId.Contains(" - "))
                    {
                        // The split is on '-' alone, and Trim removes the spaces that surrounded
                        // the dash. For example, "12AB - XY9" gives SessionId "12AB" and superpnr
                        // "XY9".
                        var arr = SessionId.Split('-');
                        SessionId = arr[0].ToString().Trim();
                        superpnr = arr[1].ToString().Trim();
                    }
                    else
                    {
                        // Without the separator, a non-numeric value is treated wholly as a super
                        // PNR and the session-id filter is cleared. For example, "XY9" gives
                        // superpnr "XY9" and SessionId "".
                        superpnr = SessionId;
                        SessionId = "";
                    }
                }
            }
            using (STPEntities entity = new STPEntities())
            {
                // The dates, type, supplier, user and both super-PNR values go straight to the
                // procedure. This method does no further filtering on them.
                var result_list = entity.sp_WS_Usage_History(FromDate, ToDate, Type, Supplier, UserId, superpnr, SessionId, SearchId, SuperPNR).ToList();

                // A super admin skips module filtering and sees Corporate and SubAgency rows even
                // when those modules are off. Every other user gets the same three-way removal as
                // the summary reports.
                if (!CommonBL.Is_Superadmin())
                {
                    // Removing Corporate data if Corporate Module is disable.
                    // Removing SubAgency data if SubAgency Module is disable.
                    if (!CommonBL.Is_Corporate_Active_D() && !CommonBL.Is_SubAgency_Active_D())
                    {
                        result_list = result_list.Where(c => c.Type != "Corporate" && c.Type != "SubAgency").ToList();
                    }
                    else if (!CommonBL.Is_Corporate_Active_D())
                    {
                        result_list = result_list.Where(c => c.Type != "Corporate").ToList();
                    }
                    else if (!CommonBL.Is_SubAgency_Active_D())
                    {
                        result_list = result_list.Where(c => c.Type != "SubAgency").ToList();
                    }
                }

                // Search and paging below see only the rows left after the role and module checks.
                var query = result_list.AsQueryable(); // creating an IQuerible<T> from IEnumarable<T> to let the QueryExtenions Where method do its function
                /// <summary>
                /// Searching 
                /// </summary>
                if (grid.IsSearch)
                {
                    // A case-sensitive match; "and" falls through to the OR branch.
                    if (grid.Where.groupOp == "AND")
                    {
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            query = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                        }
                    }
                    else
                    {
                        // This is the empty seed for the union of per-rule matches.
                        var queryor = query.Take(0);
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            var qr = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                            queryor = queryor.Concat(qr);
                        }
                        // Distinct keeps one copy of a call record matched by several rules.
                        query = queryor.Distinct();
                    }
                }
                // count
                // Get's no of rows count.   
                int totalRecords;
                /// <summary>
                /// Paging and Sorting 
                /// </summary>
                var items = query.GridCommonSettings(grid, out totalRecords);
                // CreatedOn is sent as read, without the UTC conversion the booking grid applies
                // to BookDate. The request and response file names are passed through for the
                // client to show or link.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    grid.PageIndex,
                    TotalRecords = totalRecords,
                    rows = items.Select(host => new
                    {
                        host.WS_Usage_Id,
                        host.Type,
                        host.Name,
                        host.WS_ProviderName,
                        host.SessionId,
                        host.IPAddress,
                        host.ServiceName,
                        host.BookingType,
                        host.RequestFileName,
                        host.ResponseFileName,
                        host.CreatedOn,
                        host.CreatedBy,
                        host.UserName,
                        host.CompanyName,
                        host.ResponseTime,
                        host.ResponseStatus,
                        host.SessionPoolId,
                        host.ProviderSessionId,
                        host.SearchId
                    }).ToArray()
                });
            }
        }
        /// <summary>
        /// Supplier usage grid. The type argument matters only when it is exactly "dashboard": then
        /// rows without a LookToBookRatio are removed before search. Any other value, including
        /// null or "Dashboard", keeps every row.
        /// </summary>
        public static JsonResult Fetch_Sp_Supplier_Usage(GridSettings grid, DateTime? FromDate, DateTime? ToDate, string type)
        {
            using (STPEntities entity = new STPEntities())
            {
                var result_list = entity.Sp_Supplier_Usage(FromDate, ToDate).ToList();
                if (type == "dashboard")
                {
                    // LookToBookRatio is used only as a presence test here; it is not among the
                    // projected columns.
                    result_list = result_list.Where(c => c.LookToBookRatio != null).ToList();
                }

                // The dashboard filter runs before search, so search, totals and paging all work
                // on the reduced set.
                var query = result_list.AsQueryable(); // creating an IQuerible<T> from IEnumarable<T> to let the QueryExtenions Where method do its function
                /// <summary>
                /// Searching 
                /// </summary>
                if (grid.IsSearch)
                {
                    // Under AND each rule narrows the rows left by the previous one.
                    if (grid.Where.groupOp == "AND")
                    {
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            query = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                        }
                    }
                    else
                    {
                        // An empty seed; with an OR group that has no rules, no supplier rows are
                        // returned.
                        var queryor = query.Take(0);
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            var qr = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                            queryor = queryor.Concat(qr);
                        }
                        // Suppliers matched by several OR rules are counted and shown once.
                        query = queryor.Distinct();
                    }
                }
                // count
                // Get's no of rows count.   
                int totalRecords;
                /// <summary>
                /// Paging and Sorting 
                /// </summary>
                var items = query.GridCommonSettings(grid, out totalRecords);
                // TotalPages rounds up, so a final partial page counts as a full page. Rows carry
                // the provider with its call, booking and target-booking figures as read.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    grid.PageIndex,
                    TotalRecords = totalRecords,
                    rows = items.Select(host => new
                    {

                        host.Provider,
                        host.WsCall,
                        host.Booking,
                        host.TargetBooking
                    }).ToArray()
                });
            }
        }
        /// <summary>
        /// Customer usage grid: the procedure rows go straight into search and paging, with no
        /// module or role filtering.
        /// </summary>
        public static JsonResult Fetch_Sp_Customer_Usage(GridSettings grid, DateTime? FromDate, DateTime? ToDate)
        {
            using (STPEntities entity = new STPEntities())
            {
                // ToList runs the procedure once. Where, Concat, Distinct and counting then work
                // on that in-memory list and do not call the procedure again.
                var query = entity.Sp_Customer_Usage(FromDate, ToDate).ToList().AsQueryable(); // creating an IQuerible<T> from IEnumarable<T> to let the QueryExtenions Where method do its function
                /// <summary>
                /// Searching 
                /// </summary>
                if (grid.IsSearch)
                {
                    // Only "AND" chains the rules; anything else is treated as OR.
                    if (grid.Where.groupOp == "AND")
                    {
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            query = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                        }
                    }
                    else
                    {
                        // An empty seed of the same row type, so Concat can add each rule's
                        // matches.
                        var queryor = query.Take(0);
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            var qr = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                            queryor = queryor.Concat(qr);
                        }
                        // Distinct turns the concatenated matches back into a set of distinct
                        // rows.
                        query = queryor.Distinct();
                    }
                }
                // count
                // Get's no of rows count.   
                int totalRecords;
                /// <summary>
                /// Paging and Sorting 
                /// </summary>
                var items = query.GridCommonSettings(grid, out totalRecords);
                // The usage counters TotalSearch, TotalOther and TotalWs are sent as read, with no
                // totals computed here.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    grid.PageIndex,
                    TotalRecords = totalRecords,
                    rows = items.Select(host => new
                    {
                        host.Type,
                        host.Customer,
                        host.UserName,
                        host.TrType,
                        host.Supplier,
                        host.TotalSearch,
                        host.TotalOther,
                        host.TotalWs,
                        host.SearchFrom
                    }).ToArray()
                });
            }
        }

        /// <summary>
        /// Visitor-analysis grid. Before the grid's own search, rows are narrowed by customer type
        /// and id and, unless Source is true, by excluding web-service searches. Counts and pages
        /// reflect these narrowed rows.
        /// </summary>
        public static JsonResult Fetch_sp_VisitorAnalysis(GridSettings grid, DateTime? FromDate, DateTime? ToDate, bool Source = false, string CustomerType = null, int CustomerId = 0)
        {
            using (STPEntities entity = new STPEntities())
            {
                var query = entity.sp_VisitorAnalysis(FromDate, ToDate).ToList().AsQueryable(); // creating an IQuerible<T> from IEnumarable<T> to let the QueryExtenions Where method do its function
                                                                                                // IndividualCustomer/ B2C,Corporate,SubAgency
                if (!string.IsNullOrEmpty(CustomerType))
                {
                    // Multi Corporate
                    if (CustomerId > 0 && CustomerType == "Corporate")
                    {
                        // The branch tests compare CustomerType case-sensitively, while the row
                        // test lowercases both sides. So "Corporate" with id 5 keeps corporate
                        // rows whose CorporateId is 5, but "corporate" with id 5 falls through to
                        // the type-only filter.
                        query = query.Where(d => d.Type.ToLower() == CustomerType.ToLower() && d.CorporateId == Convert.ToInt32(CustomerId));
                    }
                    // Multi SubAgency
                    else if (CustomerId > 0 && CustomerType == "SubAgency")
                    {
                        // Same pattern for sub-agencies: "SubAgency" with id 7 keeps sub-agency
                        // rows whose SubAgencyId is 7.
                        query = query.Where(d => d.Type.ToLower() == CustomerType.ToLower() && d.SubAgencyId == Convert.ToInt32(CustomerId));
                    }
                    // B2C
                    else if (CustomerId == 0 && CustomerType == "B2C")
                    {
                        // For B2C the id must be 0, so this keeps B2C rows whose CorporateId and
                        // SubAgencyId are both 0. Convert.ToInt32 on an int returns it unchanged.
                        query = query.Where(d => d.Type.ToLower() == CustomerType.ToLower() && d.CorporateId == Convert.ToInt32(CustomerId) && d.SubAgencyId == Convert.ToInt32(CustomerId));
                    }
                    else
                    {
                        // Any other pairing, such as "Corporate" with id 0, "B2C" with a positive
                        // id or any other type name, filters by type name alone, ignoring case.
                        query = query.Where(d => d.Type.ToLower() == CustomerType.ToLower());
                    }
                }
                // Getting Day Wise Analysis Data Without Webservice .
                if (!Source)
                {
                    // SearchFrom is compared in lower case, so "WebService" and "webservice" are
                    // both excluded when Source is false.
                    query = query.Where(d => d.SearchFrom.ToLower() != "webservice");
                }

                /// <summary>
                /// Searching 
                /// </summary>
                if (grid.IsSearch)
                {
                    // Grid search runs after the type and source filters, so it can only narrow
                    // them further.
                    if (grid.Where.groupOp == "AND")
                    {
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            query = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                        }
                    }
                    else
                    {
                        // An empty seed for the OR union of rule matches.
                        var queryor = query.Take(0);
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            var qr = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                            queryor = queryor.Concat(qr);
                        }
                        // Distinct keeps a visitor row matched by several rules only once.
                        query = queryor.Distinct();
                    }
                }
                // count
                // Get's no of rows count.   
                int totalRecords;
                /// <summary>
                /// Paging and Sorting 
                /// </summary>
                var items = query.GridCommonSettings(grid, out totalRecords);
                // BrandName is looked up through BrandMasterBL.FetchById for each row returned by
                // GridCommonSettings, and becomes an empty string when no brand is found. ToArray
                // forces these lookups before the method returns.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    grid.PageIndex,
                    TotalRecords = totalRecords,
                    rows = items.Select(host => new
                    {
                        host.BookingType,
                        host.Type,
                        host.Customer,
                        BrandName = BrandMasterBL.FetchById(host.BrandId) != null ? BrandMasterBL.FetchById(host.BrandId).BrandName : "",
                        host.SearchId,
                        host.Journey,
                        host.Location,
                        host.BookingStatus,
                        host.DepartureDate,
                        host.ReturnDate,
                        host.SearchFrom,
                        host.IPAddress,
                        host.SessionId,
                        host.Browser,
                        host.Device,
                        host.SearchDate,
                        host.CreatedDateTime,
                        host.PaxName,
                        host.PaxEmail,
                        host.PaxPhone,
                        host.PaymentRreferenceNo,
                        host.Airline,
                        host.ClassName,
                        host.PaymentGatewayName,
                        host.Supplier
                    }).ToArray()
                });
            }
        }
        /// <summary>
        /// Visitor rows for the given dates, without the type, source or grid filtering that the
        /// grid version applies.
        /// </summary>
        public static List<sp_VisitorAnalysis_Result> FetchVisitorAnalysisData(DateTime? FromDate, DateTime? ToDate)
        {
            List<sp_VisitorAnalysis_Result> result = new List<sp_VisitorAnalysis_Result>();
            using (STPEntities entity = new STPEntities())
            {
                // ToList always returns a list, so callers get an empty list rather than null when
                // the procedure yields no rows.
                result = entity.sp_VisitorAnalysis(FromDate, ToDate).ToList();
            }
            return result;
        }

        /// <summary>
        /// Limit-exceeded grid: the dated procedure rows pass straight into the shared search and
        /// paging steps, with no module or role filtering.
        /// </summary>
        public static JsonResult Fetch_Sp_CustomerLimitExceeded(GridSettings grid, DateTime? FromDate, DateTime? ToDate)
        {
            using (STPEntities entity = new STPEntities())
            {
                // The rows are materialized here; everything after this line runs in memory.
                var query = entity.Sp_GetCustomerLimitExceeded(FromDate, ToDate).ToList().AsQueryable(); // creating an IQuerible<T> from IEnumarable<T> to let the QueryExtenions Where method do its function
                /// <summary>
                /// Searching 
                /// </summary>
                if (grid.IsSearch)
                {
                    // Only "AND" chains the rules; any other group operator unions them.
                    if (grid.Where.groupOp == "AND")
                    {
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            query = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                        }
                    }
                    else
                    {
                        // Each rule's matches are appended to this empty seed.
                        var queryor = query.Take(0);
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            var qr = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                            queryor = queryor.Concat(qr);
                        }
                        // Distinct removes the copies of rows matched by more than one rule.
                        query = queryor.Distinct();
                    }
                }
                // count
                // Get's no of rows count.   
                int totalRecords;
                /// <summary>
                /// Paging and Sorting 
                /// </summary>
                var items = query.GridCommonSettings(grid, out totalRecords);
                // SearchLimit with TotalSearch, and BookingLimit with TotalBooking, are sent side
                // by side as read; no comparison between them is computed here.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    grid.PageIndex,
                    TotalRecords = totalRecords,
                    rows = items.Select(host => new
                    {
                        host.CustomerLimitExceededId,
                        host.CustomerwiseSearchId,
                        host.AppliedToType,
                        host.SearchLimit,
                        host.TotalSearch,
                        host.BookingLimit,
                        host.TotalBooking,
                        host.ServiceType,
                        host.Message,
                        host.Customer,
                        host.BookOn,
                        host.CreatedOn,
                        host.IsActive
                    }).ToArray()
                });
            }
        }
        /// <summary>
        /// Audit-log grid. Module filtering here tests the Module column instead of Type, with the
        /// same three-way rule, so audit entries for a switched-off Corporate or SubAgency module
        /// are hidden.
        /// </summary>
        public static JsonResult AuditLogReportGrid(GridSettings grid, string Type, int? UserId, DateTime? FromDate, DateTime? ToDate, string Actionperform)
        {
            using (MELTAFEN.Data.STPEntities entity = new MELTAFEN.Data.STPEntities())
            {
                // The dates, Type, Actionperform and UserId are passed straight to sp_AuditLog.
                // None is checked or defaulted here, so null values reach the procedure as given.
                var result_list = entity.sp_AuditLog(FromDate, ToDate, Type, Actionperform, UserId).ToList();

                // Removing Corporate data if Corporate Module is disable.
                // Removing SubAgency data if SubAgency Module is disable.
                if (!CommonBL.Is_Corporate_Active_D() && !CommonBL.Is_SubAgency_Active_D())
                {
                    // Both modules are off, so audit entries for either module are dropped.
                    result_list = result_list.Where(c => c.Module != "Corporate" && c.Module != "SubAgency").ToList();
                }
                else if (!CommonBL.Is_Corporate_Active_D())
                {
                    // Reached only when SubAgency is active and Corporate is off.
                    result_list = result_list.Where(c => c.Module != "Corporate").ToList();
                }
                else if (!CommonBL.Is_SubAgency_Active_D())
                {
                    // Reached only when Corporate is active and SubAgency is off. With both
                    // active, every module's entries stay.
                    result_list = result_list.Where(c => c.Module != "SubAgency").ToList();
                }

                // Search sees only the audit rows that survived the module filter.
                var query = result_list.AsQueryable(); // creating an IQuerible<T> from IEnumarable<T> to let the QueryExtenions Where method do its function
                /// <summary>
                /// Searching 
                /// </summary>
                if (grid.IsSearch)
                {
                    // A case-sensitive test; "and" is handled as OR.
                    if (grid.Where.groupOp == "AND")
                    {
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            query = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                        }
                    }
                    else
                    {
                        // An empty starting point for the union of per-rule matches.
                        var queryor = query.Take(0);
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            var qr = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                            queryor = queryor.Concat(qr);
                        }
                        // Distinct keeps each audit entry once, even when several OR rules match
                        // it.
                        query = queryor.Distinct();
                    }
                }
                // count
                // Get's no of rows count.   
                int totalRecords;
                /// <summary>
                /// Paging and Sorting 
                /// </summary>
                var items = query.GridCommonSettings(grid, out totalRecords);
                // OldValue and NewValue are sent together with the acting user, IP address and
                // ActionDate as read, so the client can show each change in full.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    grid.PageIndex,
                    TotalRecords = totalRecords,
                    rows = items.Select(host => new
                    {
                        host.AuditID,
                        host.Module,
                        host.MainRecord,
                        host.Fields,
                        host.NewValue,
                        host.OldValue,
                        host.ActionPerformed,
                        host.Source,
                        host.IPAddress,
                        host.UserName,
                        host.ReferenceID,
                        host.ActionDate,
                    }).ToArray()
                });
            }
        }

        /// <summary>
        /// CBR report grid. All filters go to Sp_GetCBRReport, with the first argument always null
        /// from here. The rows then pass through the shared search and paging steps, with no module
        /// or role filtering.
        /// </summary>
        public static JsonResult CBRReportGrid(GridSettings grid, string Saptripid, string EmployeeNumber, string Status, DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? TravelFromDate, DateTime? TravelToDate, DateTime? TravelRequestFromDate, DateTime? TravelRequestToDate)
        {
            using (MELTAFEN.Data.STPEntities entity = new MELTAFEN.Data.STPEntities())
            {
                // FetchCBRReportData makes the same call with the same null first argument, so
                // both return the same rows for the same filters.
                var query = entity.Sp_GetCBRReport(null, Saptripid, EmployeeNumber, Status, FromBookingDate, ToBookingDate, TravelFromDate, TravelToDate, TravelRequestFromDate, TravelRequestToDate).ToList().AsQueryable();

                /// <summary>
                /// Searching 
                /// </summary>
                if (grid.IsSearch)
                {
                    // Only "AND" chains rules; other group operators union them.
                    if (grid.Where.groupOp == "AND")
                    {
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            query = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                        }
                    }
                    else
                    {
                        // An empty seed that the OR branch extends rule by rule.
                        var queryor = query.Take(0);
                        foreach (var item in grid.Where.rules)  // this acts as loop to check every search condition.   
                        {
                            var qr = query.Where(item.field, item.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), item.op));
                            queryor = queryor.Concat(qr);
                        }
                        // Distinct drops the extra copies of rows matched by several rules.
                        query = queryor.Distinct();
                    }
                }
                // count
                // Get's no of rows count.   
                int totalRecords;
                /// <summary>
                /// Paging and Sorting 
                /// </summary>
                var items = query.GridCommonSettings(grid, out totalRecords);
                // Price and the date columns are sent as read, without the amount formatting of
                // the summary report or the UTC conversion of the booking grid.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    grid.PageIndex,
                    TotalRecords = totalRecords,
                    rows = items.Select(host => new
                    {
                        host.SAPTripID,
                        host.UserName,
                        host.BookingDate,
                        host.TravelRequestDate,
                        host.EmployeeNo,
                        host.RequestedSegment,
                        host.DeptDate,
                        host.ReturnDate,
                        host.TicketNo,
                        host.PNRNo,
                        host.Status,
                        host.Bookedby,
                        host.SuperPnrNo,
                        host.Airline,
                        host.FlightClass,
                        host.FlightNo,
                        host.Segment,
                        host.DeptDateTime,
                        host.ArrivalDatetime,
                        host.Price,
                    }).ToArray()
                });
            }
        }

        /// <summary>
        /// Fetch CBR Report Data with SP Result
        /// </summary>
        /// <param name="Saptripid"></param>
        /// <param name="EmployeeNumber"></param>
        /// <param name="Status"></param>
        /// <param name="FromBookingDate"></param>
        /// <param name="ToBookingDate"></param>
        /// <param name="TravelFromDate"></param>
        /// <param name="TravelToDate"></param>
        /// <param name="TravelRequestFromDate"></param>
        /// <param name="TravelRequestToDate"></param>
        /// <returns>List of Sp_GetCBRReport_Result</returns>
        public static List<Sp_GetCBRReport_Result> FetchCBRReportData(string Saptripid, string EmployeeNumber, string Status, DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? TravelFromDate, DateTime? TravelToDate, DateTime? TravelRequestFromDate, DateTime? TravelRequestToDate)
        {
            // Starts empty and is replaced by the procedure's rows, so callers always receive a
            // list, never null.
            List<Sp_GetCBRReport_Result> result = new List<Sp_GetCBRReport_Result>();
            using (STPEntities entity = new STPEntities())
            {
                // No search, paging or module filtering is applied, so every row the procedure
                // returns for these arguments is handed back.
                result = entity.Sp_GetCBRReport(null, Saptripid, EmployeeNumber, Status, FromBookingDate, ToBookingDate, TravelFromDate, TravelToDate, TravelRequestFromDate, TravelRequestToDate).ToList();
            }
            return result;
        }
    }
}
