/*
 * Business-logic helpers for visa work: parsing comma-separated visa status lines into a model,
 * running the service-fee report stored procedure, keeping a per-user log of report runs, staging
 * booking data in session for a visa action, and checking passports against A2A bookings. Every
 * method is static and opens its own short-lived STPEntities context, so no database state is
 * shared between calls. The log rows are keyed by a caller-supplied GUID:
 * AddServiceFeeReportLogsAsync must insert the row before UpdateServiceFeeReportLogsAsync can
 * change it. FetchPaxBookingInfo passes its results on only through the HTTP session, as two JSON
 * entries that later steps read back by key.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace VALDEDOR.Visa
{
    public partial class VisaServiceBL
    {
        #region Import Visa status from file


        /// <summary>
        /// Turns one comma-separated line into a status model: column one is the passport number,
        /// two the status, three the remark, four and five optional enter and exit dates. Any
        /// exception, including an index error when fewer than three columns exist, is swallowed
        /// and yields null, so callers must skip null results.
        /// </summary>
        private static TalviNex.Visa.VisaStatusModel ParseLine(string line)
        {
            try
            {
                // A plain split with no quote handling, so a comma inside the remark shifts every
                // later column and the dates then usually fail to parse.
                string[] parts = line.Split(',');

                TalviNex.Visa.VisaStatusModel model = new TalviNex.Visa.VisaStatusModel();

                // The first three columns are trimmed, but the date columns are passed to
                // TryParseExact untrimmed; with DateTimeStyles.None a space after the comma makes
                // the parse fail and the date stays unset.
                model.PassportNo = parts[0].Trim();      // column 1
                model.Status = parts[1].Trim();      // column 2
                model.StatusRemark = parts[2].Trim();
                // Define all acceptable date/time formats
                string[] formats = new string[]
                {
        "M/d/yyyy h:mm:ss tt",
        "MM/dd/yyyy hh:mm:ss tt"
                };

                // Try parsing EnterDate
                if (parts.Length > 3 && DateTime.TryParseExact(parts[3], formats,
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime enterDate))
                {
                    // Only the calendar part of the enter date is kept, its time is dropped, while
                    // the exit date below keeps its full time. An unparsable or absent column
                    // leaves the property at its default rather than failing the line.
                    model.EnterDate = enterDate.Date;
                }

                // Try parsing ExitDate
                if (parts.Length > 4 && DateTime.TryParseExact(parts[4], formats,
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime exitDate))
                {
                    model.ExitDate = exitDate;
                }


                return model;
            }
            catch
            {
                // Returning null instead of rethrowing lets a caller process a whole file and
                // simply skip malformed lines.
                return null;
            }
        }
        #endregion
        /// <summary>
        /// Runs the service-fee stored procedure with the request string and returns its rows as a
        /// list.
        /// </summary>
        public static List<MELTAFEN.Models.sp_GetAllServiceFeeReportForVisaResult> GetServiceFeeReportForVisa(string request)
        {
            var result = new List<MELTAFEN.Models.sp_GetAllServiceFeeReportForVisaResult>();
            using (var context = new MELTAFEN.Data.STPEntities())
            {
                // The timeout is in seconds, so 3600 allows the procedure up to one hour before
                // the command is abandoned.
                context.Database.SetCommandTimeout(3600);
                // Result blocks the calling thread until the async procedure call finishes; a
                // failure surfaces wrapped in an AggregateException rather than as the original
                // exception.
                result = context.Procedures.sp_GetAllServiceFeeReportForVisaAsync(request).Result.ToList();
                return result;
            }
        }
       

        /// <summary>
        /// Inserts a new log row for a report run with the given status; StartDate and Created both
        /// take the server's local time. The current HTTP context and its User are dereferenced
        /// without null checks, so this needs a request context; a null user name is stored as an
        /// empty string.
        /// </summary>
        public static async Task AddServiceFeeReportLogsAsync(string GUID, string countryCode, string status, string filePath, string fileName)
        {
            using (MELTAFEN.Data.STPEntities ctx = new MELTAFEN.Data.STPEntities())
            {
                MELTAFEN.Models.ServiceFeeReportLog log = new MELTAFEN.Models.ServiceFeeReportLog
                {
                    GUID = GUID,
                    CountryCode = countryCode,
                    Status = status,
                    FileName = fileName,
                    FilePath = filePath,
                    StartDate = DateTime.Now,
                    Created = DateTime.Now,
                    CreatedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name == null ? "" : STPSessionHelper.HttpContextHelper.Current.User.Identity.Name
                };

                ctx.ServiceFeeReportLog.Add(log);
                await ctx.SaveChangesAsync();
            }
        }
        public static async Task UpdateServiceFeeReportLogsAsync(string GUID, string status, string errorMessage,int statuscode)
        {
            using (MELTAFEN.Data.STPEntities ctx = new MELTAFEN.Data.STPEntities())
            {
                // Finds the row by GUID; if several rows share a GUID only the first one returned
                // is changed.
                var getLIne = await ctx.ServiceFeeReportLog.Where(x => x.GUID == GUID).FirstOrDefaultAsync();
                // An unknown GUID is a silent no-op: nothing is saved and no error is raised.
                if (getLIne != null)
                {
                    getLIne.Status = status;
                    getLIne.StatusCode = statuscode;
                    getLIne.Message = errorMessage;
                    // EndDate and Updated share the update time, so EndDate minus StartDate gives
                    // the run's duration.
                    getLIne.EndDate = DateTime.Now;
                    getLIne.Updated = DateTime.Now;
                    getLIne.UpdatedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name == null ? "" : STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                    await ctx.SaveChangesAsync();
                }
            }
        }
        /// <summary>
        /// Clears the current user's finished log rows, keeping any still marked "In Progress" so a
        /// running report can still be updated by its GUID.
        /// </summary>
        public static async Task DeleteServiceFeeReportLogsAsync()
        {
            using (MELTAFEN.Data.STPEntities ctx = new MELTAFEN.Data.STPEntities())
            {
                // A missing context, user or name falls back to an empty string, which matches
                // rows that AddServiceFeeReportLogsAsync stored with an empty CreatedBy.
                var currentUser = STPSessionHelper.HttpContextHelper.Current?.User?.Identity?.Name ?? string.Empty;

                // Status is compared by exact string, so only rows whose status is exactly "In
                // Progress" survive the delete.
                var getLIne = await ctx.ServiceFeeReportLog.Where(x => x.CreatedBy == currentUser && x.Status != "In Progress").ToListAsync();
                // Skips SaveChangesAsync when there is nothing to remove.
                if (getLIne.Any())
                {
                    ctx.ServiceFeeReportLog.RemoveRange(getLIne);
                    await ctx.SaveChangesAsync();
                }
            }
        }

        /// <summary>
        /// Returns the current user's most recent completed run, taken as the one with the highest
        /// ID, or null when none exists; the entity is returned after its context is disposed, so
        /// it is detached.
        /// </summary>
        public static MELTAFEN.Models.ServiceFeeReportLog GetLastCompletedReportLog()
        {

            var currentUser = STPSessionHelper.HttpContextHelper.Current?.User?.Identity?.Name ?? string.Empty;

            using (var uow = new MELTAFEN.Data.STPEntities())
            {
                var result = uow.ServiceFeeReportLog.Where(x => x.Status == "Completed" && x.CreatedBy == currentUser).OrderByDescending(x => x.ID).FirstOrDefault();
                return result;
            }
        }

        /// <summary>
        /// Loads the whole VisaDynamicFieldMaster table with no filter.
        /// </summary>
        public static List<MELTAFEN.Models.VisaDynamicFieldMaster> GetVisaDynamicFieldMasterList()
        {
            using (MELTAFEN.Data.STPEntities ctx = new MELTAFEN.Data.STPEntities())
            {
                List<MELTAFEN.Models.VisaDynamicFieldMaster> result = new List<MELTAFEN.Models.VisaDynamicFieldMaster>();
                result = ctx.VisaDynamicFieldMaster.ToList();
                return result;
            }
        }

        /// <summary>
        /// Prepares the session for a visa action on one existing passenger: loads the booking and
        /// its search details, stores booking-level ids and the booking user's group and profile in
        /// session, and builds a search request and a passenger-details request. Nothing is
        /// returned; both requests are written to session at the end.
        /// </summary>
        public static void FetchPaxBookingInfo(MELTAFEN.Models.BookPaxDetails paxDetails, string BanVMSFileNo, string ActionName)
        {
            try
            {
                MELTAFEN.Models.BookMaster objBookMaster = new MELTAFEN.Models.BookMaster();
                TalviNex.Visa.Visa_Search_RQ visa_Search_RQ = new TalviNex.Visa.Visa_Search_RQ();
                MELTAFEN.Models.SearchDetails searchDetails = new MELTAFEN.Models.SearchDetails();

                int VisaActionId = 0;

                #region OldCode
                TalviNex.Visa.PassengerDetailsRequest passengerDetailsRequest = new TalviNex.Visa.PassengerDetailsRequest();
                TalviNex.Visa.PassengerDetails passengerDetails = new TalviNex.Visa.PassengerDetails();

                List<TalviNex.Visa.PassengerDetails> lstPassengerDetails = new List<TalviNex.Visa.PassengerDetails>();


                #region Getting booking details
                objBookMaster = BookingBL.BookMastersByID(paxDetails.BookingId);

                // The action id is looked up from the booking's visa type and the action name, and
                // is reused below as both VisaTypeId and the VisaType string.
                VisaActionId = VisaActionBL.FetchVisaActionID(Convert.ToInt32(objBookMaster.VisaTypeMasterID), ActionName);
                using (var objContext = new MELTAFEN.Data.STPEntities())
                {
                    // A missing search row leaves searchDetails null, and reading its departure
                    // date further down then throws.
                    searchDetails = objContext.SearchDetails.Where(x => x.SearchId == objBookMaster.SearchId).FirstOrDefault();
                }
                #endregion

                #region Fetching Pax Details
                TalviNex.Visa.VisaPriceInfo paxInfo = new TalviNex.Visa.VisaPriceInfo();
                // Each call describes exactly one passenger, so quantity is fixed at one.
                paxInfo.PaxQty = 1;
                // Only "ADT" and "CHD" map to a pax type; any other value leaves Type at its
                // default.
                if (paxDetails.Type == TalviNex.En_PaxType.ADT.ToString())
                {
                    paxInfo.Type = TalviNex.En_PaxType.ADT;
                }
                else if (paxDetails.Type == TalviNex.En_PaxType.CHD.ToString())
                {
                    paxInfo.Type = TalviNex.En_PaxType.CHD;
                }
                #endregion


                // Session keys are written only when the booking has a value; otherwise a value
                // left in session by an earlier call stays in place.
                if (!string.IsNullOrEmpty(Convert.ToString(objBookMaster.guarantorId)))
                {
                    STPSessionHelper.HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.guarantorid.ToString(), Convert.ToString(objBookMaster.guarantorId));
                }
                if (objBookMaster.CorporateId.HasValue && objBookMaster.CorporateId != 0)
                {
                    STPSessionHelper.HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.CORPORATEID.ToString(), Convert.ToString(objBookMaster.CorporateId));
                }
                if (objBookMaster.SubAgencyId.HasValue && objBookMaster.SubAgencyId != 0)
                {
                    STPSessionHelper.HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.SUBAGENTID.ToString(), Convert.ToString(objBookMaster.SubAgencyId));
                }
                // A null UserId compares false with 0, so the outer test alone already excludes
                // null.
                if (objBookMaster.UserId > 0 && objBookMaster.UserId != null)
                {
                    if (objBookMaster.UserId != null)
                    {
                        MELTAFEN.Models.UserGroup UserGroup = VALDEDOR.Users.UserGroupBL.FetchUserGroupByUserId(Convert.ToInt32(objBookMaster.UserId));
                        STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.USER_GROUP.ToString(), UserGroup);


                        MELTAFEN.Models.vw_Users UserInformation = VALDEDOR.Users.UsersBL.FetchUserByUserId(Convert.ToInt32(objBookMaster.UserId));
                        STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.USER_INFO.ToString(), UserInformation);
                    }
                }

                List<TalviNex.Visa.VisaPriceInfo> lstVisaPriceInfo = new List<TalviNex.Visa.VisaPriceInfo>();
                lstVisaPriceInfo.Add(paxInfo);

                // The adult count is set to one even when the passenger is a child.
                visa_Search_RQ.NumberOfAdult = paxInfo.PaxQty;
                visa_Search_RQ.VisaPriceInfos = lstVisaPriceInfo;
                visa_Search_RQ.VisaTypeId = VisaActionId;
                visa_Search_RQ.Destination = objBookMaster.Visa_Destination;
                visa_Search_RQ.VisaType = VisaActionId.ToString();
                visa_Search_RQ.NetPrice = objBookMaster.NetAmount;
                visa_Search_RQ.VisaDepartureDate = searchDetails.Visa_DepartureDate.Value;

                // An empty setting is treated as 0; a non-numeric value makes Convert.ToInt32
                // throw, which the outer catch rethrows.
                if (Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Visa_HideCountryOfResidence")) ? "0" : ObbeMex.Shared.Value("Visa_HideCountryOfResidence")) == 1)
                {
                    visa_Search_RQ.CountryOfNationality = paxDetails.DocumentNationality;
                    visa_Search_RQ.ResidenceCountry = searchDetails.Visa_CountryOfResidence;
                }
                visa_Search_RQ.VisaUIDNumber = paxDetails.VisaUIDNumber;
                visa_Search_RQ.VisaCurrentFileNo = paxDetails.VisaCurrentFileNo;
                visa_Search_RQ.VisaTargetFileNo = paxDetails.VisaTargetFileNo;

                visa_Search_RQ.CountryOfNationality = paxDetails.DocumentNationality;
                visa_Search_RQ.ResidenceCountry = searchDetails.Visa_CountryOfResidence;

                passengerDetails.paxid = paxDetails.PaxId;
                passengerDetails.FirstName = paxDetails.FirstName;
                passengerDetails.FirstNameAR = paxDetails.FirstNameAR;
                passengerDetails.MiddleName = paxDetails.MiddleName;
                passengerDetails.MiddleNameAR = paxDetails.MiddleNameAR;
                passengerDetails.SurName = paxDetails.LastName;
                passengerDetails.SurNameAR = paxDetails.LastNameAR;
                // DOB, document expiry and issue dates are read with Value, so a passenger missing
                // any of them causes InvalidOperationException.
                passengerDetails.DateOfBirth = paxDetails.DOB.Value;
                passengerDetails.Title = paxDetails.Title;

                passengerDetails.DocumentIssuePlace = paxDetails.DocumentIssuePlace;
                passengerDetails.DocumentNationalityCountry = paxDetails.DocumentNationality;
                passengerDetails.DocumentIssueCountry = paxDetails.DocumentCountry;
                passengerDetails.Gender = paxDetails.Gender;
                passengerDetails.PassportNumber = paxDetails.DocumentNumber;
                passengerDetails.DocumentExpireDate = paxDetails.DocumentExpireDate.Value;
                passengerDetails.DocumentIssueDate = paxDetails.DocumentIssueDate.Value;
                passengerDetails.DocumentIssuePlace = paxDetails.DocumentIssuePlace;
                passengerDetails.PassPortType = paxDetails.DocumentType;
                passengerDetails.PreviousNationalityCountry = paxDetails.PreviousNationality;
                passengerDetails.BirthCountry = paxDetails.Visa_BirthCountry;
                passengerDetails.BirthPlace = paxDetails.Visa_BirthPlace;
                passengerDetails.BirthPlaceAR = paxDetails.BirthPlaceAR;
                passengerDetails.MotherName = paxDetails.MotherName;
                passengerDetails.MotherNameAR = paxDetails.MotherNameAR;
                passengerDetails.FatherName = paxDetails.FatherName;
                passengerDetails.FatherNameAR = paxDetails.FatherNameAR;
                passengerDetails.MaritalStatus = paxDetails.Visa_MaritalStatus;

                passengerDetails.Education = paxDetails.Visa_Education;
                passengerDetails.Profession = paxDetails.Visa_Profession;

                passengerDetails.City = paxDetails.Visa_InsideCity;
                passengerDetails.OutAddress = paxDetails.Visa_OutSideAddress;
                passengerDetails.OutCity = paxDetails.Visa_OutSideCity;
                passengerDetails.DocumentIssuePlaceAR = paxDetails.DocumentIssuePlaceAR;
                passengerDetails.Religion = paxDetails.Visa_Religion;
                passengerDetails.Visa_Faith = paxDetails.Visa_Faith;

                passengerDetails.VisaCurrentFileNo = paxDetails.VisaCurrentFileNo;
                // The passenger's ticket number is carried over as the parent reference number.
                passengerDetails.VisaParentRefNo = paxDetails.TicketNo;
                passengerDetails.SpouseName = paxDetails.Visa_SpouseName;


                lstPassengerDetails.Add(passengerDetails);

                passengerDetailsRequest.PassengerDetails = lstPassengerDetails;

                passengerDetailsRequest.Phone_PhoneNumber = paxDetails.Phone;
                passengerDetailsRequest.Email = paxDetails.Email;

                passengerDetailsRequest.VisaSalesMainCategory = objBookMaster.VisaSalesMainCategory;
                passengerDetailsRequest.VisaSalesSubCategory = objBookMaster.VisaSalesSubCategory;

                // Guarantor details are attached only when the booking has a guarantor name; other
                // guarantor fields may still be empty.
                if (!string.IsNullOrEmpty(objBookMaster.Visa_GuarantorName))
                {
                    TalviNex.Visa.GuarantorDetails objGuarantorDetails = new TalviNex.Visa.GuarantorDetails();
                    objGuarantorDetails.GuarantorName = objBookMaster.Visa_GuarantorName;
                    objGuarantorDetails.GuarantorContactNumber = objBookMaster.Visa_GuarantorContactNumber;
                    objGuarantorDetails.GuarantorEmailAddress = objBookMaster.Visa_GuarantorEmailAddress;
                    objGuarantorDetails.GuarantorHomeAddress = objBookMaster.Visa_GuarantorHomeAddress;
                    objGuarantorDetails.GuarantorPassportNumber = objBookMaster.Visa_GuarantorPassportNumber;
                    // Missing guarantor dates become DateTime.MinValue because the target fields
                    // are not nullable.
                    objGuarantorDetails.GuarantorPassportDateofIssue = objBookMaster.Visa_GuarantorPassportDateofIssue ?? DateTime.MinValue;
                    objGuarantorDetails.GuarantorPassportDateofExpiry = objBookMaster.Visa_GuarantorPassportDateofExpiry ?? DateTime.MinValue;
                    objGuarantorDetails.GuarantorPassportNationality = objBookMaster.Visa_GuarantorPassportNationality;
                    objGuarantorDetails.GuarantorPassportVisaNumber = objBookMaster.Visa_GuarantorPassportVisaNumber;
                    objGuarantorDetails.GuarantorPassportVisaExpiryDate = objBookMaster.Visa_GuarantorPassportVisaExpiryDate ?? DateTime.MinValue;
                    objGuarantorDetails.GuarantorCompanyName = objBookMaster.Visa_GuarantorCompanyName;
                    objGuarantorDetails.GuarantorCompanyAddress = objBookMaster.Visa_GuarantorCompanyAddress;
                    objGuarantorDetails.GuarantorRelationshipwiththeVisitor = objBookMaster.Visa_GuarantorRelationshipwiththeVisitor;
                    objGuarantorDetails.AdditionalReferenceName = objBookMaster.Visa_AdditionalReferenceName;
                    objGuarantorDetails.AdditionalReferenceContactNumber = objBookMaster.Visa_AdditionalReferenceContactNumber;
                    objGuarantorDetails.ExpiryDateofResidenceVisa = objBookMaster.Visa_ExpiryDateofResidenceVisa ?? DateTime.MinValue;
                    passengerDetailsRequest.GuarantorDetails = objGuarantorDetails;
                }

                // These three values are fixed for every call, whatever the booking held.
                passengerDetailsRequest.IsPreviousVisa = true;
                passengerDetailsRequest.VisaAction = ActionName;
                passengerDetailsRequest.PaymentType = TalviNex.En_PaymentType.CreditCard;
                // The file number is set only when supplied, leaving the request's default
                // otherwise.
                if (!string.IsNullOrEmpty(BanVMSFileNo))
                {
                    passengerDetailsRequest.BanVMSFileNO = BanVMSFileNo;
                }
                #endregion
                //set the visa action in session
                STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.Visa_PaxDetRQ.ToString(), passengerDetailsRequest);
                // Both session entries are written only after every step above succeeded, so a
                // failure partway leaves any previous entries under these keys unchanged.
                STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.Visa_SearchRQ.ToString(), visa_Search_RQ);
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace, so the catch block has no
                // effect on what callers see.
                throw;
            }
        }

        /// <summary>
        /// Tells whether the passport matches a passenger of the A2A booking found under the given
        /// super PNR.
        /// </summary>
        public static bool IsValidA2APaxDetails(long A2aSuperPNR, string passport)
        {
            // A blank passport returns false before any database lookup.
            if (string.IsNullOrWhiteSpace(passport))
            {
                return false;
            }

            var book = BookingBL.FetchByMasterPNRAndBookingtype(A2aSuperPNR, TalviNex.En_BookingType.Booking.ToString(), TalviNex.En_Provider.A2A.ToString());

            // A missing booking or one with a non-positive id means there are no passengers to
            // match.
            if (book == null || book.BookingId <= 0)
            {
                return false;
            }

            var paxList = BookingBL.FetchBooking_PaxDetails(book.BookingId);

            if (paxList == null || paxList.Count == 0)
            {
                return false;
            }

            // Both sides are trimmed and compared case-insensitively, so " ab123 " matches
            // "AB123"; passengers with no document number are skipped.
            return paxList.Any(x => !string.IsNullOrEmpty(x.DocumentNumber) &&
                                    string.Equals(x.DocumentNumber.Trim(), passport.Trim(), StringComparison.OrdinalIgnoreCase));
        }
        /// <summary>
        /// Tells whether any passenger row already carries this passport under the given A2A master
        /// PNR, which here is a string rather than the long used above.
        /// </summary>
        public static bool IsA2AVisaAlreadyBookedForPax(string a2aMasterPNR, string passport)
        {
            if (!string.IsNullOrEmpty(a2aMasterPNR) && !string.IsNullOrWhiteSpace(passport))
            {
                using (var objContext = new MELTAFEN.Data.STPEntities())
                {
                    // Trimming and lowercasing sit inside the query, so Entity Framework
                    // translates the comparison to SQL and the database does the matching.
                    return objContext.BookPaxDetails
                        .Any(p => p.A2AMasterPNR == a2aMasterPNR
                               && !string.IsNullOrEmpty(p.DocumentNumber)
                               && p.DocumentNumber.Trim().ToLower() == passport.Trim().ToLower());
                }
            }

            // An empty PNR or blank passport is reported as not booked.
            return false;
        }
    }
    
}
