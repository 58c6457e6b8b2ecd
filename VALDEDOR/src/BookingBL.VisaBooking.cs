/*
 * Builds the JSON payload for a paged visa-booking grid. FetchVisaBooking loads bookings from a
 * stored procedure into memory and then narrows them with optional text, number, verification and
 * status filters. After those filters it takes a snapshot and computes per-status badge counts. It
 * then applies the tab-style status filtration and the transaction type, hands the remaining rows
 * to the grid helper for one page and a record count, and projects each row with formatted dates.
 * The order matters: the counts come before the tab filter, so every badge is computed from the
 * same base set whichever tab is chosen.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Newtonsoft.Json;
using TalviNex;
using MELTAFEN.Models;
using MELTAFEN.Data;
using ObbeMex;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
        #region Visa Booking
        /// <summary>
        /// Every filter parameter is optional. An empty string, null, 0, or "All" for
        /// TransactionType leaves that filter off in the C# code below. Many values are also passed
        /// to the stored procedure, so they can narrow the rows twice: once in SQL and again in
        /// memory.
        /// </summary>
        public static JsonResult FetchVisaBooking(GridSettings grid, DateTime? FromDate = null, DateTime? ToDate = null, string StatusMode = "", string VisaStatus = "", int Userid = 0, DateTime? TravelFromDate = null, DateTime? TravelToDate = null, DateTime? VisaFromDate = null, DateTime? VisaToDate = null, string TourType = "", string PackageName = "", int DestinationID = 0, int CategoryID = 0, string TransactionType = "All", string VisaFiltration = "", string PassportNumber = "", string PassengerEmail= "", string PaxName ="", string MobileNo="", string VisaVerificationType="", string IsVisaVerified = "",string DocumentNumber="", long? MasterPNRNo=0,string ValidityDays="",string OverstayDays="")

        {
            // Reads the visa-active setting and treats null or empty as 0. Any other text must be
            // an integer, or Convert.ToInt32 throws. Only the value 1 changes behaviour, switching
            // how "unassigned robot" rows are counted and filtered further down.
            int VisaActive = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("Zaldarel_VisaIsActive")) ? "0" : Shared.Value("Zaldarel_VisaIsActive").ToString());
            // The context is disposed when the using block ends, so all data the method needs is
            // loaded inside the block.
            using (RENLERIXContext ctx = new MELTAFEN.Data.STPEntities())
            {
                // Blocks on the async procedure call with .Result, so a failure surfaces wrapped
                // in an AggregateException. ToList loads every returned row into memory, and
                // AsQueryable only rewraps that list. Every Where clause after this point
                // therefore runs as LINQ to Objects over the loaded rows and issues no further
                // SQL.
                var bookedVisa = ctx.Procedures.spVisaGetBookingsAsync(Userid, StatusMode, FromDate, ToDate, VisaFromDate, VisaToDate, TravelFromDate, TravelToDate, PackageName, TourType, DestinationID, CategoryID, PassportNumber, PassengerEmail, PaxName, MobileNo, VisaVerificationType, IsVisaVerified, DocumentNumber, MasterPNRNo, ValidityDays, OverstayDays).Result.ToList().AsQueryable();


                // Text that does not parse as an integer, such as "abc", skips this filter
                // silently instead of failing.
                if (!string.IsNullOrEmpty(ValidityDays))
                {
                    // Rows whose ValidityDays is null are dropped. For example, "30" keeps rows
                    // with 0 to 30 days and removes rows with 31 days or null.
                    if (int.TryParse(ValidityDays, out int validityDaysValue))
                    {
                        // Filter where ValidityDays is less than or equal to the provided value
                        bookedVisa = bookedVisa.Where(x => x.ValidityDays.HasValue && x.ValidityDays.Value <= validityDaysValue);
                    }
                }

                // As with ValidityDays, an unparsable value leaves this filter off.
                if (!string.IsNullOrEmpty(OverstayDays))
                {
                    // For example, "5" keeps rows with 5 or 6 overstay days and drops rows with 4
                    // or null.
                    if (int.TryParse(OverstayDays, out int OverstayDaysValue))
                    {
                        // Filter where OverstayDays is greater than or equal to the provided value
                        bookedVisa = bookedVisa.Where(x => x.OverstayDays.HasValue && x.OverstayDays.Value >= OverstayDaysValue);
                    }
                }

                // The passenger name match is a case-insensitive substring test, done by
                // upper-casing both sides.
                if (!String.IsNullOrEmpty(PaxName))
                {
                    // The input is trimmed, so a value made only of spaces becomes "".
                    // Contains("") is true for every string, so that value drops only rows whose
                    // PaxDetail is null.
                    bookedVisa = bookedVisa.Where(x => x.PaxDetail != null && x.PaxDetail.ToUpper().Contains(PaxName.ToUpper().Trim()));
                }
                if (!String.IsNullOrEmpty(PassengerEmail))
                {
                    // Same case-insensitive, trimmed substring match as the name filter, applied
                    // to the passenger email.
                    bookedVisa = bookedVisa.Where(x => x.PassengerEmail != null && x.PassengerEmail.ToUpper().Contains(PassengerEmail.ToUpper().Trim()));
                }
                if (!String.IsNullOrEmpty(MobileNo))
                {
                    // The phone number is trimmed but not case-folded. It matches any stored phone
                    // that contains the digits, so "555" matches any number with that run.
                    bookedVisa = bookedVisa.Where(x => x.PassengerPhone != null && x.PassengerPhone.Contains(MobileNo.Trim()));
                }

                if (!string.IsNullOrEmpty(PassportNumber))
                {
                    // Only the input is upper-cased here. The stored PassportNumber is compared as
                    // it is, so the substring must appear in upper case in the stored value to
                    // match.
                    bookedVisa = bookedVisa.Where(x => x.PassportNumber != null && x.PassportNumber.Contains(PassportNumber.ToUpper().Trim()));
                }

                // Whitespace-only input is treated the same as empty here, unlike the text filters
                // above.
                if (!string.IsNullOrWhiteSpace(IsVisaVerified))
                {
                    // Only "true" or "false", in any letter case, apply a filter. Other text, such
                    // as "yes", leaves all rows in place.
                    if (IsVisaVerified.Equals("true", StringComparison.OrdinalIgnoreCase) ||
                        IsVisaVerified.Equals("false", StringComparison.OrdinalIgnoreCase))
                    {
                        // Turns the accepted text into a bool. "TRUE" gives true and "False" gives
                        // false.
                        bool filterValue = IsVisaVerified.Equals("true", StringComparison.OrdinalIgnoreCase);

                        // Keeps only rows whose IsVisaVerified equals the parsed flag.
                        bookedVisa = bookedVisa.ToList().Where(x => x.IsVisaVerified == filterValue).AsQueryable();
                    }
                }


                if (!string.IsNullOrEmpty(VisaStatus))
                {
                    // The choice between the two fields depends on an exact, case-sensitive match
                    // of these two literals. Any other VisaStatus text, including "email sent", is
                    // matched against GDFRA_Status instead.
                    if (VisaStatus == "Email sent" || VisaStatus == "Email pending")
                    {
                        // Whole-value equality, not substring, compared case-insensitively after
                        // trimming the input.
                        bookedVisa = bookedVisa.ToList().Where(x => x.VisaEmailStatus != null && x.VisaEmailStatus.ToUpper() == VisaStatus.ToUpper().Trim()).AsQueryable();
                    }

                    else
                    {
                        // Any status that is not one of the two email states is compared to
                        // GDFRA_Status by case-insensitive whole-value equality.
                        bookedVisa = bookedVisa.ToList().Where(x => x.GDFRA_Status != null && x.GDFRA_Status.ToUpper() == VisaStatus.ToUpper().Trim()).AsQueryable();
                    }


                }
                // Snapshot of the rows after all filters above and before VisaFiltration and
                // TransactionType. The badge counts below are computed from this list.
                var matchBookedVisa = bookedVisa.ToList();

                // Convert.ToString on an enum member gives its name, so GDFRA_Status must equal
                // that name exactly, letter case included. The buckets overlap. A row with status
                // Exited adds 1 to Exited and 1 to Refundable, so the badges can sum to more than
                // the row count. Rows whose status matches no bucket are counted nowhere.
                var visaFilterCount = new
                {

                    New = matchBookedVisa.Count(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.New)),

                    UnassignRobot = VisaActive == 1 ? matchBookedVisa.Count(x => string.IsNullOrEmpty(x.supplier)) : matchBookedVisa.Count(x => string.IsNullOrEmpty(x.DocumentNumber) && string.IsNullOrEmpty(x.RobotName) && x.GDFRA_Status == "Application Pending"),
                    Approved = matchBookedVisa.Count(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Approved)),
                    Entered = matchBookedVisa.Count(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Entered)),
                    Exited = matchBookedVisa.Count(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Exited)),
                    OverStay = matchBookedVisa.Count(x => !string.IsNullOrEmpty(x.GDFRA_Status) && (x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Overstayed) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.PatialOverstayed) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.OverstayAccepted))),
                    DocMisssing = matchBookedVisa.Count(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.DocumentStatus)),
                    Refundable = matchBookedVisa.Count(x => !string.IsNullOrEmpty(x.GDFRA_Status) && (x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Refundable) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Exited) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Cancel) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Refund))),
                    RefundOK = matchBookedVisa.Count(x => !string.IsNullOrEmpty(x.GDFRA_Status) && (x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.OkToRefund) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Refunded) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Refundin_progress))),
                    RefundInitiated = matchBookedVisa.Count(x => !string.IsNullOrEmpty(x.GDFRA_Status) && (x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.RefundInitiated) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.RefundAuthorized) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.PendingPaymentSettlement))),
                    ReadyToRelease = matchBookedVisa.Count(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.ReadyToRelease)),
                    Paid = matchBookedVisa.Count(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Paid)),
                    RefundRequestRejected = matchBookedVisa.Count(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.RefundRequestRejected)),
                    InProcess = matchBookedVisa.Count(x => !string.IsNullOrEmpty(x.GDFRA_Status) && (x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Document_Image_Extraction) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Document_Image_Extracted) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Visa_Sheet_Updation_Progress) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Visa_Sheet_Updated))),
                    Cancel = matchBookedVisa.Count(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.UserCancel)),
                    Error = matchBookedVisa.Count(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Error)),
                    applicationpending = matchBookedVisa.Count(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.applicationpending)),
                };


                // Each branch uses the same predicate as the matching badge count above. Before
                // TransactionType is applied, a tab therefore shows as many rows as its badge.
                // Branch names are compared case-sensitively, and "Open" selects the New bucket.
                if (!string.IsNullOrEmpty(VisaFiltration))
                {
                    // Open maps to the New status, the same test as the New badge.
                    if (VisaFiltration == "Open")
                    {
                        bookedVisa = bookedVisa.ToList().Where(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.New)).AsQueryable();
                    }

                    else if (VisaFiltration == "Unassignrobot")
                    {
                        // Mirrors the UnassignRobot count: the setting decides which definition of
                        // "unassigned" applies.
                        if (VisaActive == 1)
                        {
                            // When visas are active, a row counts as unassigned when it has no
                            // supplier, whatever its status.
                            bookedVisa = bookedVisa.ToList().Where(x => string.IsNullOrEmpty(x.supplier)).AsQueryable();
                        }
                        else
                        {
                            // Otherwise a row needs no document number, no robot name, and a
                            // status equal to the literal text "Application Pending". That literal
                            // is compared case-sensitively and is not an enum name. The null-or-""
                            // checks are the same test as string.IsNullOrEmpty in the count.
                            bookedVisa = bookedVisa.ToList().Where(x => (x.DocumentNumber == null || x.DocumentNumber == "") && (x.RobotName == null || x.RobotName == "") && x.GDFRA_Status == "Application Pending").AsQueryable();
                        }
                    }

                    else if (VisaFiltration == "Approved")
                    {
                        // Matches the Approved badge predicate exactly.
                        bookedVisa = bookedVisa.ToList().Where(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Approved)).AsQueryable();
                    }
                    else if (VisaFiltration == "Entered")
                    {
                        // Matches the Entered badge predicate exactly.
                        bookedVisa = bookedVisa.ToList().Where(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Entered)).AsQueryable();
                    }
                    else if (VisaFiltration == "Exited")
                    {
                        // Matches the Exited badge. Exited rows also appear under the Refundable
                        // tab.
                        bookedVisa = bookedVisa.ToList().Where(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Exited)).AsQueryable();
                    }
                    else if (VisaFiltration == "OverStay")
                    {
                        // Three statuses make up this tab, the same three counted in the OverStay
                        // badge.
                        bookedVisa = bookedVisa.ToList().Where(x => !string.IsNullOrEmpty(x.GDFRA_Status) && (x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Overstayed) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.PatialOverstayed) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.OverstayAccepted))).AsQueryable();
                    }
                    else if (VisaFiltration == "DocMissing")
                    {
                        // The DocMissing tab matches the DocumentStatus enum member and the
                        // DocMisssing badge property.
                        bookedVisa = bookedVisa.ToList().Where(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.DocumentStatus)).AsQueryable();
                    }
                    else if (VisaFiltration == "Refundable")
                    {
                        // Refundable includes Exited, Cancel and Refund as well as Refundable
                        // itself, in line with its badge.
                        bookedVisa = bookedVisa.ToList().Where(x => !string.IsNullOrEmpty(x.GDFRA_Status) && (x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Refundable) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Exited) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Cancel) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Refund))).AsQueryable();
                    }
                    else if (VisaFiltration == "OkToRefund")
                    {
                        // The OkToRefund tab corresponds to the RefundOK badge and spans three
                        // statuses.
                        bookedVisa = bookedVisa.ToList().Where(x => !string.IsNullOrEmpty(x.GDFRA_Status) && (x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.OkToRefund) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Refunded) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Refundin_progress))).AsQueryable();
                    }
                    else if (VisaFiltration == "RefundInitiated")
                    {
                        // Groups initiated, authorized and pending-settlement refunds, as the
                        // RefundInitiated badge does.
                        bookedVisa = bookedVisa.ToList().Where(x => !string.IsNullOrEmpty(x.GDFRA_Status) && (x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.RefundInitiated) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.RefundAuthorized) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.PendingPaymentSettlement))).AsQueryable();
                    }
                    else if (VisaFiltration == "ReadyToRelease")
                    {
                        // Matches the ReadyToRelease badge predicate exactly.
                        bookedVisa = bookedVisa.ToList().Where(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.ReadyToRelease)).AsQueryable();
                    }
                    else if (VisaFiltration == "Paid")
                    {
                        // Matches the Paid badge predicate exactly.
                        bookedVisa = bookedVisa.ToList().Where(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Paid)).AsQueryable();
                    }
                    else if (VisaFiltration == "RefundRequestRejected")
                    {
                        // Matches the RefundRequestRejected badge predicate exactly.
                        bookedVisa = bookedVisa.ToList().Where(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.RefundRequestRejected)).AsQueryable();
                    }
                    else if (VisaFiltration == "InProcess")
                    {
                        // InProcess covers the four document-extraction and sheet-update statuses
                        // counted in the InProcess badge.
                        bookedVisa = bookedVisa.ToList().Where(x => !string.IsNullOrEmpty(x.GDFRA_Status) && (x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Document_Image_Extraction) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Document_Image_Extracted) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Visa_Sheet_Updation_Progress) || x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Visa_Sheet_Updated))).AsQueryable();
                    }
                    else if (VisaFiltration == "Cancel")
                    {
                        // The Cancel tab matches UserCancel. The Cancel enum member is part of
                        // Refundable, not this tab.
                        bookedVisa = bookedVisa.ToList().Where(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.UserCancel)).AsQueryable();
                    }
                    else if (VisaFiltration == "Error")
                    {
                        // Matches the Error badge predicate exactly.
                        bookedVisa = bookedVisa.ToList().Where(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.Error)).AsQueryable();
                    }
                    else if (VisaFiltration == "ApplicationPending")
                    {
                        // Uses the applicationpending enum name, which is a different test from
                        // the "Application Pending" literal used for unassigned rows.
                        bookedVisa = bookedVisa.ToList().Where(x => !string.IsNullOrEmpty(x.GDFRA_Status) && x.GDFRA_Status == Convert.ToString(En_VisaStatusCode.applicationpending)).AsQueryable();
                    }
                    else
                    {
                        // An unrecognised VisaFiltration value is not rejected. It keeps every row
                        // that has any non-empty GDFRA_Status.
                        bookedVisa = bookedVisa.ToList().Where(x => !string.IsNullOrEmpty(x.GDFRA_Status)).AsQueryable();
                    }
                }


                // The default "All" and the empty string both skip this filter. "all" in lower
                // case does not match the check, so it is applied as a transaction type.
                if (!String.IsNullOrEmpty(TransactionType) && TransactionType != "All")

                {
                    // Case-insensitive whole-value equality against the trimmed input. Rows with a
                    // null Transactions value are dropped.
                    bookedVisa = bookedVisa.ToList().Where(x => (x.Transactions != null) && (x.Transactions.ToUpper() == TransactionType.ToUpper().Trim())).AsQueryable();
                }


                // Filled by the grid helper's out parameter. It is used below as the record total
                // and for the page count.
                int count = 0;
                // The grid helper receives the fully filtered rows together with the grid settings
                // and returns the array that is projected below. Sorting and paging are left to
                // GridSettings.
                MELTAFEN.Models.spVisaGetBookingsResult[] joinlist = bookedVisa.GridCommonSettings(grid, out count);


                
                // The page count rounds up. For example, 45 records with PageSize 20 gives 45 / 20
                // = 2.25, so Total is 3. Page echoes the requested index.
                var result = new
                {
                    Total = (int)Math.Ceiling((double)(count) / grid.PageSize),
                    Page = grid.PageIndex,
                    Records = count,

                    rows = (from LPOBooking in joinlist
                            select new
                            {
                                // Most fields pass through unchanged. Convert.ToDateTime returns
                                // DateTime.MinValue for a null value, so an empty date shows as
                                // "01-Jan-0001". The "dd-MMM-yyyy" format uses current-culture
                                // month abbreviations. TravelDateConvertAsDate keeps the raw value
                                // next to the text form, and a null IsVMSPost becomes false.
                                LPOBooking.Transactions,
                                LPOBooking.Amount,
                                LPOBooking.BookingDetail,
                                LPOBooking.BookingType,
                                LPOBooking.Client,
                                LPOBooking.BackOfficeID,
                                LPOBooking.SearchId,
                                LPOBooking.DocumentNumber,
                                LPOBooking.IssuedBy,
                                LPOBooking.IssueDate,
                                LPOBooking.IssueDateOnly,
                                LPOIssueDateConvert = Convert.ToDateTime(LPOBooking.IssueDate).ToString("dd-MMM-yyyy"),
                                LPOBooking.LPO_Number,
                                LPOBooking.LPOAttachment,
                                LPOBooking.MasterPNRNo,
                                LPOBooking.PassportNumber,
                                LPOBooking.PaxDetail,
                                LPOBooking.PNRNo,
                                LPOBooking.ReportedBy,
                                LPOBooking.ReportedOn,
                                LPOBooking.TransNo,
                                LPOBooking.TravelDate,
                                LPOBooking.TravelDateOnly,
                                TravelDateConvert = Convert.ToDateTime(LPOBooking.TravelDate).ToString("dd-MMM-yyyy"),
                                TravelDateConvertAsDate = LPOBooking.TravelDate,
                                LPOBooking.UserId,
                                LPOBooking.UserName,
                                LPOBooking.VerifyBy,
                                LPOBooking.VerifyOn,
                                LPOBooking.supplier,
                                LPOBooking.VoidedBy,
                                LPOBooking.TicketType,
                                LPOBooking.VoidedRefNo,
                                LPOBooking.PaxId,
                                LPOBooking.DisplayinDSR,
                                LPOBooking.EBOOSflag,
                                LPOBooking.RefundInsurancePrice,
                                LPOBooking.Source,
                                LPOBooking.Provider,
                                LPOBooking.PG_ReceiptNo,
                                LPOBooking.VisaDownload,
                                LPOBooking.VisaInsuranceFile,
                                LPOBooking.VisaPostedApplication,
                                LPOBooking.PassengerEmail,
                                LPOBooking.PassengerPhone,
                                LPOBooking.GDFRA_User,
                                LPOBooking.GDFRA_Status,
                                LPOBooking.RobotName,
                                LPOBooking.VisaEmailStatus,
                                LPOBooking.VisaOwner,
                                LPOBooking.GroupingStatus,
                                VisaFirstUsageConvert = Convert.ToDateTime(LPOBooking.VisaFirstUsage).ToString("dd-MMM-yyyy"),
                                VisaExpiryDateConvert = Convert.ToDateTime(LPOBooking.VisaExpiryDate).ToString("dd-MMM-yyyy"),
                                LPOBooking.VisaFileNo,

                                VisaReceiveDateConvert = Convert.ToDateTime(LPOBooking.VisaReceiveDate).ToString("dd-MMM-yyyy"),
                                VisaEnteredDateConvert = Convert.ToDateTime(LPOBooking.VisaEnteredDate).ToString("dd-MMM-yyyy"),
                                VisaExitedDateConvert = Convert.ToDateTime(LPOBooking.VisaExitedDate).ToString("dd-MMM-yyyy"),
                                IsVMSPost = LPOBooking.IsVMSPost.GetValueOrDefault(),
                                LPOBooking.VisaVerificationType,
                                LPOBooking.DepositAmt,
                                LPOBooking.Visa_GuarantorName,
                                LPOBooking.Visa_GuarantorEmailAddress,
                                LPOBooking.Visa_GuarantorContactNumber,
                                LPOBooking.Visa_ApplicationNo,
                                LPOBooking.ImmigrationRVNo,
                                LPOBooking.VerifiedBy,
                                LPOBooking.VerifiedOn,
                                LPOBooking.IsVisaVerified,
                                LPOBooking.GuarantorId,
                                LPOBooking.CouponCode,
                                LPOBooking.VisaDeposit_Remark,
                                LPOBooking.Visa_InsPlanCode,
                                LPOBooking.Is_VisaInsurance_Book,
                                LPOBooking.ValidityDays,
                                LPOBooking.OverstayDays,
                                LPOBooking.StaxTransactionNo,
                                LPOBooking.DepositIIMID,
                                LPOBooking.DepositTrackingNo,
                                LPOBooking.VMSStatus,
                                LPOBooking.SystemStatus,
                                LPOBooking.SupplierStatus,
                                LPOBooking.BaseFare,
                                LPOBooking.CustomerBranch,
                                LPOBooking.VMS_FileNO,
                                LPOBooking.ParentVMSFileNO,
                                LPOBooking.PreviousNationality,
                                LPOBooking.PreviousNationalityName,
                                LPOBooking.VisaGroupType,
                                LPOBooking.VisaOverstayEmailFollowUpDate,
                                LPOBooking.VisaOverstayEmailFollowUpRemark,
                            })

                           .ToArray(),
                    visafilter = visaFilterCount
                };
                // Serializes the page rows and metadata together with the badge counts. The counts
                // describe the whole pre-tab snapshot, not just the rows on this page.
                return new JsonResult(result);

            }

        }

          #endregion 
    }
}
