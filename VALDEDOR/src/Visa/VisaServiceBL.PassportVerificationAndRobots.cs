/*
 * Checks OCR text taken from a passport against a passenger's stored details, and manages the
 * RobotMaster rows that configure visa robots: lookup, insert, update, paged grid data, activation
 * toggles, delete, name checks and an alert email for robots whose last activity is old. It also
 * resolves whether a visa dynamic form field is shown, and which validation type it has, using the
 * visa search kept in session and filtering by destination and by residence or nationality. The
 * verification methods read six on/off settings on every call, count each enabled check as
 * required and each matched one as verified, and mark the passenger only when the two counts are
 * equal. Each robot method opens and disposes its own STPEntities context, so any entity it
 * returns belongs to a context that is already gone. The session-based dynamic-field methods need
 * a Visa_Search_RQ to be stored in session before they are called.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Visa;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.Visa
{
    public partial class VisaServiceBL
    {
        /// <summary>
        /// Checks passengerDetails when it is not null, otherwise bookPax, so passengerDetails wins
        /// when both are given. The same object is flagged and returned. IsVerify is only ever set
        /// to true and never reset, so the caller must initialise it. With both inputs null, every
        /// enabled check still adds to RequiredCount, so any enabled check means no verification.
        /// With no check enabled, 0 equals 0 and IsVerify becomes true, and the method returns a
        /// bare new object.
        /// </summary>
        public static object VerifyPassengerPassportDetails(PassengerDetails passengerDetails, BookPaxDetails bookPax, string OCRText, ref bool IsVerify)
        {
            // RequiredCount grows for every enabled check, even when the field is null. A missing
            // value therefore counts as a failed match: with the DOB check on and DateOfBirth
            // null, required is 1 and verified is 0.
            int RequiredCount = 0;
            int VerifiedCount = 0;

            // This is what the method returns when both inputs are null.
            object passengerObj = new object();

            // A flag is on only when its value is exactly "1". A missing or empty setting becomes
            // "0", and any other text also leaves the check off.
            string Visa_OCR_Verify_DOB_IsActive = string.IsNullOrEmpty(Shared.Value("Visa_OCR_Verify_DOB_IsActive")) ? "0" : Shared.Value("Visa_OCR_Verify_DOB_IsActive");
            string Visa_OCR_Verify_ExpiryDate_IsActive = string.IsNullOrEmpty(Shared.Value("Visa_OCR_Verify_ExpiryDate_IsActive")) ? "0" : Shared.Value("Visa_OCR_Verify_ExpiryDate_IsActive");
            string Visa_OCR_Verify_FirstName_IsActive = string.IsNullOrEmpty(Shared.Value("Visa_OCR_Verify_FirstName_IsActive")) ? "0" : Shared.Value("Visa_OCR_Verify_FirstName_IsActive");
            string Visa_OCR_Verify_LastName_IsActive = string.IsNullOrEmpty(Shared.Value("Visa_OCR_Verify_LastName_IsActive")) ? "0" : Shared.Value("Visa_OCR_Verify_LastName_IsActive");
            string Visa_OCR_Verify_Nationality_IsActive = string.IsNullOrEmpty(Shared.Value("Visa_OCR_Verify_Nationality_IsActive")) ? "0" : Shared.Value("Visa_OCR_Verify_Nationality_IsActive");
            string Visa_OCR_Verify_PassportNo_IsActive = string.IsNullOrEmpty(Shared.Value("Visa_OCR_Verify_PassportNo_IsActive")) ? "0" : Shared.Value("Visa_OCR_Verify_PassportNo_IsActive");

            #region ConditionalCheck
            // The same variable also holds the formatted expiry date in the next block.
            string DOB;
            if (Visa_OCR_Verify_DOB_IsActive == "1")
            {
                if (passengerDetails != null)
                {
                    if (passengerDetails.DateOfBirth != null)
                    {
                        // Dates are matched as six digits, yyMMdd: 15 March 1990 becomes "900315".
                        // The digits may appear anywhere in OCRText. OCRText must not be null once
                        // any check is enabled, because Contains is called on it.
                        DOB = passengerDetails.DateOfBirth.Value.ToString("yyMMdd");
                        if (OCRText.Contains(DOB))
                            VerifiedCount = VerifiedCount + 1;
                    }
                }
                else if (bookPax != null)
                {
                    if (bookPax.DOB != null)
                    {
                        DOB = bookPax.DOB.Value.ToString("yyMMdd");
                        if (OCRText.Contains(DOB))
                            VerifiedCount = VerifiedCount + 1;
                    }
                }
                // This increment sits outside the inner branches, so the check is counted as
                // required whatever happened above.
                RequiredCount = RequiredCount + 1;
            }
            if (Visa_OCR_Verify_ExpiryDate_IsActive == "1")
            {
                if (passengerDetails != null)
                {
                    if (passengerDetails.DocumentExpireDate != null)
                    {
                        // The expiry date uses the same yyMMdd form, for example 2031-07-04 gives
                        // "310704".
                        DOB = passengerDetails.DocumentExpireDate.Value.ToString("yyMMdd");
                        if (OCRText.Contains(DOB))
                            VerifiedCount = VerifiedCount + 1;
                    }
                }
                else if (bookPax != null)
                {
                    if (bookPax.DocumentExpireDate != null)
                    {
                        DOB = bookPax.DocumentExpireDate.Value.ToString("yyMMdd");
                        if (OCRText.Contains(DOB))
                            VerifiedCount = VerifiedCount + 1;
                    }
                }
                RequiredCount = RequiredCount + 1;
            }
            if (Visa_OCR_Verify_FirstName_IsActive == "1")
            {
                if (passengerDetails != null)
                {
                    if (passengerDetails.FirstName != null)
                    {
                        // string.Contains here is an ordinal, case-sensitive substring test:
                        // "Anna" does not match "ANNA" in the OCR text. An empty FirstName always
                        // matches.
                        if (OCRText.Contains(passengerDetails.FirstName))
                            VerifiedCount = VerifiedCount + 1;
                    }
                }
                else if (bookPax != null)
                {
                    if (bookPax.FirstName != null)
                    {
                        if (OCRText.Contains(bookPax.FirstName))
                            VerifiedCount = VerifiedCount + 1;
                    }
                }
                RequiredCount = RequiredCount + 1;
            }
            if (Visa_OCR_Verify_LastName_IsActive == "1")
            {
                if (passengerDetails != null)
                {
                    // SurName is passed to Contains directly, so a null value throws
                    // ArgumentNullException and an empty one always matches.
                    if (OCRText.Contains(passengerDetails.SurName))
                        VerifiedCount = VerifiedCount + 1;
                }
                else if (bookPax != null)
                {
                    if (OCRText.Contains(bookPax.LastName))
                        VerifiedCount = VerifiedCount + 1;
                }
                RequiredCount = RequiredCount + 1;
            }
            if (Visa_OCR_Verify_Nationality_IsActive == "1")
            {
                string Nationality = "";
                if (passengerDetails != null)
                {
                    // The stored nationality code is first mapped through
                    // CommonBL.FetchUNCountryCodeByCode, and it is the mapped value that is
                    // searched for in the OCR text.
                    Nationality = CommonBL.FetchUNCountryCodeByCode(passengerDetails.DocumentNationalityCountry);
                    if (OCRText.Contains(Nationality))
                        VerifiedCount = VerifiedCount + 1;
                }
                else if (bookPax != null)
                {
                    Nationality = CommonBL.FetchUNCountryCodeByCode(bookPax.DocumentNationality);
                    if (OCRText.Contains(Nationality))
                        VerifiedCount = VerifiedCount + 1;
                }
                RequiredCount = RequiredCount + 1;
            }
            if (Visa_OCR_Verify_PassportNo_IsActive == "1")
            {
                if (passengerDetails != null)
                {
                    // The passport number comes from PassportNumber on PassengerDetails but from
                    // DocumentNumber on BookPaxDetails.
                    if (OCRText.Contains(passengerDetails.PassportNumber))
                        VerifiedCount = VerifiedCount + 1;
                }
                else if (bookPax != null)
                {
                    if (OCRText.Contains(bookPax.DocumentNumber))
                        VerifiedCount = VerifiedCount + 1;
                }
                RequiredCount = RequiredCount + 1;
            }
            #endregion


            // Verification is all-or-nothing. With three checks on and two matched, 3 is not 2, so
            // nothing is flagged and IsVerify keeps its incoming value.
            if (RequiredCount == VerifiedCount)
            {
                // Only the object the checks were run on is flagged.
                if (passengerDetails != null)
                    passengerDetails.IsAttachmentVerified = true;
                else if (bookPax != null)
                    bookPax.IsAttachmentVerficied = true;
                IsVerify = true;
            }
            // The checked object is returned typed as object, so the caller casts it back to the
            // type it passed in.
            if (passengerDetails != null)
                passengerObj = passengerDetails;
            else if (bookPax != null)
                passengerObj = bookPax;
            return passengerObj;
        }

        /// <summary>
        /// Runs the same six checks on a BookPaxDetails alone and returns that same instance. A
        /// null bookPax always throws NullReferenceException: either at the first enabled check or,
        /// when none is enabled, at the flag assignment after 0 equals 0.
        /// </summary>
        public static BookPaxDetails VerifyPassengerPassportDetails(BookPaxDetails bookPax, string OCRText, ref bool IsVerify)
        {
            int RequiredCount = 0;
            int VerifiedCount = 0;

            string Visa_OCR_Verify_DOB_IsActive = string.IsNullOrEmpty(Shared.Value("Visa_OCR_Verify_DOB_IsActive")) ? "0" : Shared.Value("Visa_OCR_Verify_DOB_IsActive");
            string Visa_OCR_Verify_ExpiryDate_IsActive = string.IsNullOrEmpty(Shared.Value("Visa_OCR_Verify_ExpiryDate_IsActive")) ? "0" : Shared.Value("Visa_OCR_Verify_ExpiryDate_IsActive");
            string Visa_OCR_Verify_FirstName_IsActive = string.IsNullOrEmpty(Shared.Value("Visa_OCR_Verify_FirstName_IsActive")) ? "0" : Shared.Value("Visa_OCR_Verify_FirstName_IsActive");
            string Visa_OCR_Verify_LastName_IsActive = string.IsNullOrEmpty(Shared.Value("Visa_OCR_Verify_LastName_IsActive")) ? "0" : Shared.Value("Visa_OCR_Verify_LastName_IsActive");
            string Visa_OCR_Verify_Nationality_IsActive = string.IsNullOrEmpty(Shared.Value("Visa_OCR_Verify_Nationality_IsActive")) ? "0" : Shared.Value("Visa_OCR_Verify_Nationality_IsActive");
            string Visa_OCR_Verify_PassportNo_IsActive = string.IsNullOrEmpty(Shared.Value("Visa_OCR_Verify_PassportNo_IsActive")) ? "0" : Shared.Value("Visa_OCR_Verify_PassportNo_IsActive");

            #region ConditionalCheck
            // A check that is on but whose field is null still counts as required and so blocks
            // verification.
            if (Visa_OCR_Verify_DOB_IsActive == "1")
            {
                if (bookPax.DOB != null)
                {
                    var DOB = bookPax.DOB.Value.ToString("yyMMdd");
                    if (OCRText.Contains(DOB))
                        VerifiedCount = VerifiedCount + 1;
                }
                RequiredCount = RequiredCount + 1;
            }
            if (Visa_OCR_Verify_ExpiryDate_IsActive == "1")
            {
                if (bookPax.DocumentExpireDate != null)
                {
                    var DOB = bookPax.DocumentExpireDate.Value.ToString("yyMMdd");
                    if (OCRText.Contains(DOB))
                        VerifiedCount = VerifiedCount + 1;
                }
                RequiredCount = RequiredCount + 1;
            }
            if (Visa_OCR_Verify_FirstName_IsActive == "1")
            {
                if (bookPax.FirstName != null)
                {
                    if (OCRText.Contains(bookPax.FirstName))
                        VerifiedCount = VerifiedCount + 1;
                }
                RequiredCount = RequiredCount + 1;
            }
            if (Visa_OCR_Verify_LastName_IsActive == "1")
            {
                // LastName is not null-checked: null throws ArgumentNullException and an empty
                // string always matches.
                if (OCRText.Contains(bookPax.LastName))
                    VerifiedCount = VerifiedCount + 1;
                RequiredCount = RequiredCount + 1;
            }
            if (Visa_OCR_Verify_Nationality_IsActive == "1")
            {
                string Nationality = "";
                // The nationality is searched for after the same UN country code mapping that the
                // first overload uses.
                Nationality = CommonBL.FetchUNCountryCodeByCode(bookPax.DocumentNationality);
                if (OCRText.Contains(Nationality))
                    VerifiedCount = VerifiedCount + 1;
                RequiredCount = RequiredCount + 1;
            }
            if (Visa_OCR_Verify_PassportNo_IsActive == "1")
            {
                // DocumentNumber is searched for as a case-sensitive substring of the OCR text.
                if (OCRText.Contains(bookPax.DocumentNumber))
                    VerifiedCount = VerifiedCount + 1;
                RequiredCount = RequiredCount + 1;
            }
            #endregion


            // As in the first overload, when no check is enabled both counts are 0 and the
            // passenger is marked verified.
            if (RequiredCount == VerifiedCount)
            {
                bookPax.IsAttachmentVerficied = true;
                IsVerify = true;
            }
            return bookPax;
        }
        /// <summary>
        /// Returns the first row with this RId, or null. The returned entity comes from a context
        /// that is disposed on return.
        /// </summary>
        public static RobotMaster FatchRobotbyID(int id)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.RobotMaster.Where(x => x.RId == id).FirstOrDefault();
            }
        }
        /// <summary>
        /// Inserts the robot and returns "Success". On any exception it logs the error and returns
        /// the exception message instead of throwing, so callers must compare the result with
        /// "Success".
        /// </summary>
        public static string AddVisaRobotEntity(RobotMaster robotMaster)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    db.RobotMaster.Add(robotMaster);
                    db.SaveChanges();
                    return "Success";
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in AddVisaRobotEntity", ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// DbSet.Update marks every property of robotMaster as modified, so all columns are written
        /// from the passed object. Any property left null in it overwrites the stored value. The
        /// result follows the same "Success" or message convention as the add.
        /// </summary>
        public static string UpdateVisaRoboteEntity(RobotMaster robotMaster)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    db.RobotMaster.Update(robotMaster);
                    db.SaveChanges();
                    return "Success";
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in UpdateVisaRoboteEntity", ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// Filters robots by audience, pages them through GridCommonSettings and returns a
        /// JsonResult with total (the page count), page, records and rows. AppliedTo values other
        /// than the three handled, or Corporate and SubAgency with an empty CustomerId, apply no
        /// filter and return every robot.
        /// </summary>
        public static JsonResult FetchVisaRobotGridData(GridSettings grid, string AppliedTo, string CustomerId)
        {
            using (STPEntities db = new STPEntities())
            {
                var query = db.RobotMaster.AsQueryable();
                if (!string.IsNullOrEmpty(AppliedTo))
                {
                    if (!string.IsNullOrEmpty(CustomerId) && AppliedTo == "Corporate")
                    {
                        // Customer lists hold ids wrapped in '#', so searching for "#12#" matches
                        // "#7#12#" but not "#112#". Rows whose list is null are kept, so a null
                        // list acts as applying to every customer.
                        query = query.Where(d => d.AppliedTo_CorporateList == null || d.AppliedTo_CorporateList.Contains("#" + CustomerId + "#"));
                    }
                    else if (!string.IsNullOrEmpty(CustomerId) && AppliedTo == "SubAgency")
                    {
                        query = query.Where(d => d.AppliedTo_SubAgencyList == null || d.AppliedTo_SubAgencyList.Contains("#" + CustomerId + "#"));
                    }
                    else if (AppliedTo == "B2C")
                    {
                        // The B2C case ignores CustomerId and keeps only robots whose IsB2CActive
                        // is true.
                        query = query.Where(d => d.IsB2CActive == true);
                    }
                }
              
                var indexCount = 0;
                // The out value is used both as the record count and as the basis for the page
                // count.
                var queryResult = query.GridCommonSettings(grid, out indexCount);

                // The page count is rounded up: 45 records at a PageSize of 20 gives 2.25, which
                // becomes 3 pages.
                var json = new
                {
                    total = (int)Math.Ceiling((double)indexCount / (double)grid.PageSize),
                    page = grid.PageIndex,
                    records = indexCount,
                    rows = (from host in queryResult
                            select new
                            {
                                // Null strings become "" and null flags become false, so the
                                // client never receives nulls for these fields. Dates are passed
                                // through unchanged. ToArray runs inside the using block, so the
                                // rows are read before the context is disposed.
                                RId = host.RId,
                                RowId = "Rid_" + host.RId,
                                RobotType = host.RobotType == null ? "" : host.RobotType,
                                RobotName = host.RobotName == null ? "" : host.RobotName,
                                UserID = host.UserID == null ? "" : host.UserID,
                                GDRFA_Status = host.GDRFA_Status == null ? "" : host.GDRFA_Status,
                                AgencyName = host.AgencyName == null ? "" : host.AgencyName,
                                LastDigit = host.LastDigit == null ? "" : host.LastDigit,
                                AppliedTo_CorporateList = host.AppliedTo_CorporateList == null ? "" : host.AppliedTo_CorporateList,
                                AppliedTo_SubAgencyList = host.AppliedTo_SubAgencyList == null ? "" : host.AppliedTo_SubAgencyList,
                                VisaTypeList = host.VisaTypeList == null ? "" : host.VisaTypeList,
                                TravelDateFrom = host.TravelDateFrom,
                                TravelDateTo = host.TravelDateTo,
                                WorkStatus = host.WorkStatus == null ? "" : host.WorkStatus,
                                LastActivatedTime = host.LastActivatedTime == null ? "" : host.LastActivatedTime,
                                ExcecutionSequance = host.ExcecutionSequance == null ? 0 : host.ExcecutionSequance,
                                CreatedBy = host.CreatedBy == null ? "" : host.CreatedBy,
                                CreatedOn = host.CreatedOn,
                                CreatedIP = host.CreatedIP == null ? "" : host.CreatedIP,
                                ModifyBy = host.ModifyBy == null ? "" : host.ModifyBy,
                                ModifyOn = host.ModifyOn,
                                ModifyIP = host.ModifyIP == null ? "" : host.ModifyIP,
                                EnableAutoEntry = host.EnableAutoEntry == null ? false : host.EnableAutoEntry,
                                IsActive = host.IsActive == null ? false : host.IsActive,
                                IsB2CActive = host.IsB2CActive == null ? false : host.IsB2CActive
                            }).ToArray()
                };
                return new JsonResult(json);
            }
        }
        /// <summary>
        /// Sets IsActive to 1 or 0 for the robot whose RId equals ServiceRuleId, and records who
        /// made the change, when, and from which IP. It needs a current HTTP context with a user.
        /// An RId with no row updates nothing and raises no error.
        /// </summary>
        public static void ChangeVisaBotActivation(bool Status, Int32 ServiceRuleId)
        {
            // ModifyOn is sent as local time text in MM/dd/yyyy HH:mm:ss form, so the database has
            // to convert that text to store it.
            string Date = System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
            string UserName = HttpContextHelper.Current.User.Identity.Name;
            string ClientIP = Utility.GetClientIPAddress();
            using (STPEntities db = new STPEntities())
            {
                if (Status)
                {
                    // ExecuteSqlRaw turns {0} to {3} into database parameters, so the user name,
                    // date, IP and id are passed as values and are not pasted into the SQL text.
                    string query = "Update robotmaster Set IsActive = 1, ModifyBy = {0}, ModifyOn = {1}, ModifyIP = {2} where RId = {3}";
                    db.Database.ExecuteSqlRaw(query, UserName, Date, ClientIP, ServiceRuleId);
                }
                else
                {
                    string query = "Update robotmaster Set IsActive = 0, ModifyBy = {0}, ModifyOn = {1}, ModifyIP = {2} where RId = {3} ";
                    db.Database.ExecuteSqlRaw(query, UserName, Date, ClientIP, ServiceRuleId);
                }
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Works the same way as the activation toggle, but writes the EnableAutoEntry column
        /// instead of IsActive.
        /// </summary>
        public static void ChangeVisaBotEnableStatus(bool Status, Int32 ServiceRuleId)
        {
            string Date = System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
            string UserName = HttpContextHelper.Current.User.Identity.Name;
            string ClientIP = Utility.GetClientIPAddress();
            using (STPEntities db = new STPEntities())
            {
                if (Status)
                {
                    string query = "Update robotmaster Set EnableAutoEntry = 1, ModifyBy = {0}, ModifyOn = {1}, ModifyIP = {2} where RId = {3}";
                    db.Database.ExecuteSqlRaw(query, UserName, Date, ClientIP, ServiceRuleId);
                }
                else
                {
                    string query = "Update robotmaster Set EnableAutoEntry = 0, ModifyBy = {0}, ModifyOn = {1}, ModifyIP = {2} where RId = {3} ";
                    db.Database.ExecuteSqlRaw(query, UserName, Date, ClientIP, ServiceRuleId);
                }
                db.SaveChanges();
            }
        }
        /// <summary>
        /// Returns only active robots whose RobotType equals Type exactly. The list is empty when
        /// none match.
        /// </summary>
        public static List<RobotMaster> FatchRobotsByType(string Type)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.RobotMaster.Where(s => s.RobotType == Type && s.IsActive == true).ToList();
            }
        }

        /// <summary>
        /// Loads the robot in one context and deletes it in another. An id that matches no row does
        /// nothing.
        /// </summary>
        public static void DeleteVisaBot(int FilterRuleId)
        {
            RobotMaster visaBot = FatchRobotbyID(FilterRuleId);
            if (visaBot != null)
            {
                using (STPEntities db = new STPEntities())
                {
                    visaBot.ModifyOn = DateTime.Now;
                    visaBot.ModifyBy = HttpContextHelper.Current.User.Identity.Name;
                    visaBot.ModifyIP = Utility.GetClientIPAddress();
                    db.SaveChanges();
                    // Attach is needed because the entity was loaded by the context inside
                    // FatchRobotbyID, which is already disposed. Remove then marks it deleted, so
                    // the following SaveChanges issues the delete by key.
                    db.RobotMaster.Attach(visaBot);
                    db.RobotMaster.Remove(visaBot);
                    db.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Returns true when any row has exactly this RobotName.
        /// </summary>
        public static bool IsVisaRobotNameExists(string RobotName)
        {
            RobotMaster visaBot = new RobotMaster();
            using (STPEntities db = new STPEntities())
            {
                visaBot = db.RobotMaster.Where(x => x.RobotName == RobotName).FirstOrDefault();
            }
            if (visaBot != null)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Returns true when at least one robot is active. A database error is logged and gives
        /// false, so a failure looks the same as having no active robot.
        /// </summary>
        public static bool IsAnyRobotConfigure()
        {
            bool isAny = false;
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    isAny = db.RobotMaster.AsNoTracking().Any(c => c.IsActive == true);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in IsAnyRobotConfigure", ex);
            }
            return isAny;
        }
        /// <summary>
        /// For each active robot whose LastActivatedTime is more than five hours old, sends an
        /// alert email to the addresses in the Visa_VisaBotEmail setting. Nothing happens when that
        /// setting is empty. Any exception is logged and ends the run, so robots after the failing
        /// one get no email.
        /// </summary>
        public static void GetVisaBotEmailWorking()
        {
            List<RobotMaster> robotMasterList = new List<RobotMaster>();
            string strEmail = String.IsNullOrEmpty(Shared.Value("Visa_VisaBotEmail")) ? "" : Shared.Value("Visa_VisaBotEmail").ToString();
            string strBody = "";
            string strSubject = "";

            try
            {
                using (STPEntities db = new STPEntities())
                {
                    if (!String.IsNullOrEmpty(strEmail))
                    {
                        robotMasterList = db.RobotMaster.AsNoTracking().Where(c => c.IsActive == true).ToList();
                        if (robotMasterList != null && robotMasterList.Count > 0)
                        {
                            foreach (RobotMaster robotMaster in robotMasterList)
                            {
                                // Robots with no LastActivatedTime are skipped and never trigger
                                // an alert.
                                if (robotMaster.LastActivatedTime != null)
                                {
                                    // A value that Convert.ToDateTime cannot convert throws, and
                                    // that exception ends the loop through the outer catch.
                                    DateTime lastActivatedTime = Convert.ToDateTime(robotMaster.LastActivatedTime);
                                    // The cutoff is five hours before now: at 14:00 a robot last
                                    // active at 08:30 triggers an alert, but one last active at
                                    // 09:30 does not.
                                    DateTime currentDateTime = DateTime.Now.AddHours(-5);
                                    if (lastActivatedTime < currentDateTime)
                                    {
                                        List<string> emailTo = new List<string>();
                                        if (strEmail.Contains(","))
                                        {
                                            string[] emailIds = strEmail.Split(',');
                                            foreach (var email in emailIds)
                                            {
                                                emailTo.Add(email);
                                            }
                                        }
                                        else
                                        {
                                            emailTo.Add(strEmail);
                                        }
                                        // Portal settings and the template are looked up again for
                                        // every stale robot, inside the loop.
                                        MELTAFEN.Models.vw_PortalSettings _objPortalInfoDataContract = PortalSettingsBL.PortalSettings_User(OBVATOStaticData.ST_Language_English_Id.ToString());
                                        MELTAFEN.Models.EmailTemplates emailTemplates = EmailTemplatesBL.FetchByEmailType("GetVisaBotEmailWorking");
                                        // Without a "GetVisaBotEmailWorking" template, no mail is
                                        // sent for any robot.
                                        if (emailTemplates != null)
                                        {
                                            // The current date and time are appended directly
                                            // after the template body, before any placeholder is
                                            // replaced.
                                            strBody = emailTemplates.Body + DateTime.Now.ToString();
                                            strBody += Environment.NewLine;
                                            strSubject = robotMaster.RobotName + " " + emailTemplates.Subject;
                                            // Placeholders are replaced only when #CompanyName# is
                                            // present. Otherwise #ExeName#, #Type# and #Date# stay
                                            // as written, and the company, name, type and date are
                                            // appended one per line. A null RobotName or RobotType
                                            // throws here.
                                            if (strBody.Contains("#CompanyName#"))
                                            {
                                                strBody = strBody.Replace("#CompanyName#", _objPortalInfoDataContract.CompanyName);
                                                strBody = strBody.Replace("#ExeName#", robotMaster.RobotName.ToString());
                                                strBody = strBody.Replace("#Type#", robotMaster.RobotType.ToString());
                                                strBody = strBody.Replace("#Date#", System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
                                            }
                                            else
                                            {
                                                strBody = strBody + _objPortalInfoDataContract.CompanyName + Environment.NewLine;
                                                strBody = strBody + robotMaster.RobotName.ToString() + Environment.NewLine;
                                                strBody = strBody + robotMaster.RobotType.ToString() + Environment.NewLine;
                                                strBody = strBody + System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + Environment.NewLine;
                                            }
                                            if (emailTo.Count > 0)
                                            {
                                                Utility.SendMail(strBody, emailTo.ToArray(), strSubject);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in GetVisaBotEmailWorking", ex);
            }
        }
        /// <summary>
        /// Tells whether a dynamic field is displayed for channel Type ("B2B" or "B2C"), based on
        /// the visa search in session. It returns false when there is no search in session, when no
        /// field matches, or when Type is any other value. A null B2BDisplay or B2CDisplay throws
        /// InvalidOperationException on .Value; that exception is logged and rethrown.
        /// </summary>
        public static bool IsActiveVisaDynamicField(string FieldName,string Type)
        {
            bool result = false;
            try
            {
                Visa_Search_RQ search_Details = SessionHelper.GetObjectFromJson<Visa_Search_RQ>(En_Session.Visa_Search_RQ_Session.ToString());
                if (search_Details != null)
                {
                   
                    VisaDynamicFieldMaster visaDynamicField = new VisaDynamicFieldMaster();
                    // If either visible value is set, both visible values are used, even when one
                    // of them is null. The hdn pair is used only when both are null.
                    if (search_Details.ResidenceCountry != null || search_Details.Destination !=null)
                    {
                        visaDynamicField = FetchVisaDynamicFieldMasterDatabyCountry(search_Details.ResidenceCountry, search_Details.Destination, FieldName);
                    }
                    else
                    {
                        visaDynamicField = FetchVisaDynamicFieldMasterDatabyCountry(search_Details.hdnResidenceCountry, search_Details.hdnDestination, FieldName);
                    }
                    // The fetch returns a new empty object rather than null when nothing matches,
                    // so the FieldName comparison is what separates a real match from that empty
                    // result.
                    if (visaDynamicField != null && visaDynamicField.FieldName == FieldName)
                    {
                        if (Type == "B2B")
                        {
                            return result = visaDynamicField.B2BDisplay.Value;
                        }
                        else if (Type == "B2C")
                        {
                            return result = visaDynamicField.B2CDisplay.Value;
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                Log.Error("Error in IsActiveVisaDynamicField FieldName "+ FieldName +" Type "+ Type +" ", ex);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Returns the field's ValidationType when the field is displayed for channel Type.
        /// Otherwise it returns an empty string, which is also the result when there is no search
        /// in session. Exceptions are logged and rethrown.
        /// </summary>
        public static string GetValidationTypeFromVisaDynamicField(string FieldName, string Type)
        {
            string ValidationType = string.Empty;
           
            try
            {
                Visa_Search_RQ search_Details = SessionHelper.GetObjectFromJson<Visa_Search_RQ>(En_Session.Visa_Search_RQ_Session.ToString());
                if (search_Details != null)
                {

                    VisaDynamicFieldMaster visaDynamicField = new VisaDynamicFieldMaster();
                    if (search_Details.ResidenceCountry != null || search_Details.Destination != null)
                    {
                        visaDynamicField = FetchStaticVisaDynamicFieldMasterDatabyCountry(search_Details.ResidenceCountry, search_Details.Destination, FieldName);
                    }
                    else
                    {
                        visaDynamicField = FetchStaticVisaDynamicFieldMasterDatabyCountry(search_Details.hdnResidenceCountry, search_Details.hdnDestination, FieldName);
                    }
                    if (visaDynamicField != null && visaDynamicField.FieldName == FieldName)
                    {
                        // && binds tighter than ||, so this reads as (B2B and B2BDisplay) or (B2C
                        // and B2CDisplay). Convert.ToBoolean treats a null display flag as false.
                        // For example, Type "B2C" with B2CDisplay null gives "".
                        if (Type == "B2B" && Convert.ToBoolean(visaDynamicField.B2BDisplay) || Type == "B2C" && Convert.ToBoolean(visaDynamicField.B2CDisplay))
                        {
                            string validationType = (!string.IsNullOrEmpty(visaDynamicField.ValidationType)) ? visaDynamicField.ValidationType : string.Empty;
                            return ValidationType = validationType;
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                Log.Error("Error in GetValidationTypeFromVisaDynamicField FieldName " + FieldName + " Type " + Type + " ", ex);
                throw;
            }
            return ValidationType;
        }
        /// <summary>
        /// Does the same lookup as the session overload but takes the countries as arguments, so it
        /// needs no session. Note that NationalityCountry is passed first and DestinationCountry
        /// second.
        /// </summary>
        public static string GetValidationTypeFromVisaDynamicField(string FieldName, string Type,string DestinationCountry,string NationalityCountry)
        {
            string ValidationType = string.Empty;
            try
            {
               
                VisaDynamicFieldMaster visaDynamicField = new VisaDynamicFieldMaster();
                visaDynamicField = FetchStaticVisaDynamicFieldMasterDatabyFieldName(NationalityCountry, DestinationCountry, FieldName);
                if (visaDynamicField != null && visaDynamicField.FieldName == FieldName)
                {
                    if (Type == "B2B" && Convert.ToBoolean(visaDynamicField.B2BDisplay) || Type == "B2C" && Convert.ToBoolean(visaDynamicField.B2CDisplay))
                    {
                        string validationType = (!string.IsNullOrEmpty(visaDynamicField.ValidationType)) ? visaDynamicField.ValidationType : string.Empty;
                        return ValidationType = validationType;
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error("Error in GetValidationTypeFromVisaDynamicField FieldName " + FieldName + " Type " + Type + " ", ex);
                throw;
            }
            return ValidationType;
        }
        /// <summary>
        /// Picks the active VisaDynamicFieldMaster row for FieldName and checks it against the
        /// destination and against either the residence or the session nationality. It never
        /// returns null: on no match it returns a new empty object. A session with no search throws
        /// NullReferenceException before any query runs. An empty FieldName skips the query and
        /// also ends in an empty object.
        /// </summary>
        public static VisaDynamicFieldMaster FetchVisaDynamicFieldMasterDatabyCountry(string CountryofResidence, string DestinationCountry, string FieldName)
        {
            Visa_Search_RQ search_Details = SessionHelper.GetObjectFromJson<Visa_Search_RQ>(En_Session.Visa_Search_RQ_Session.ToString());
           
            // The setting is read on every call. A non-numeric value makes Convert.ToInt32 throw
            // FormatException.
            int FilterbyNationality = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Visa_FilterDynamicFieldbyNationality")) ? "0" : Shared.Value("Visa_FilterDynamicFieldbyNationality").ToString());
            // When the nationality filter is on, this session value replaces the
            // CountryofResidence argument in the residence check.
            string Nationality = search_Details.CountryOfNationality;
            {
                using (STPEntities db = new STPEntities())
                {
                    List<VisaDynamicFieldMaster> visaDynamicFieldMaster = new List<VisaDynamicFieldMaster>();
                    VisaDynamicFieldMaster visaDynamicField = new VisaDynamicFieldMaster();
                    if (!string.IsNullOrEmpty(FieldName))
                    {
                        visaDynamicFieldMaster = db.VisaDynamicFieldMaster.Where(x => x.FieldName == FieldName && x.IsActive == true).ToList();
                        // The rows are already in memory, so Contains here is a plain substring
                        // test and a null DestinationCountry argument throws. For example, a
                        // stored "AE,IN" matches "AE", and a stored null matches any destination.
                        if (visaDynamicFieldMaster.Count > 1)
                        {
                            visaDynamicField = visaDynamicFieldMaster.Where(x => x.FieldName == FieldName && (x.DestinationCountry == null || ((x.DestinationCountry != null) && x.DestinationCountry.Contains(DestinationCountry)))).FirstOrDefault();
                        }
                        else
                        {
                            // With a single row there is no destination filter here; the
                            // destination check below still applies to it.
                            visaDynamicField = visaDynamicFieldMaster.Where(x => x.FieldName == FieldName && x.IsActive == true).FirstOrDefault();
                        }
                    }
                        // The two branches differ only in the residence test: this one uses the
                        // session nationality, the else branch uses the CountryofResidence
                        // argument.
                        if (FilterbyNationality == 1)
                        {
                            if (visaDynamicField != null)
                            {
                                if (visaDynamicField.DestinationCountry == null || (Convert.ToString(visaDynamicField.DestinationCountry)).Contains(DestinationCountry))
                                {
                                    // An empty CountryofResidence column means the field applies
                                    // to every country. A stored "IN,PK" matches the nationality
                                    // "IN".
                                    if (string.IsNullOrEmpty(visaDynamicField.CountryofResidence) || Convert.ToString(visaDynamicField.CountryofResidence).Contains(Nationality))
                                    {
                                        return visaDynamicField;
                                    }
                                    else
                                    {
                                        return new VisaDynamicFieldMaster();
                                    }
                                }
                                else
                                {
                                    return new VisaDynamicFieldMaster();
                                }
                            }
                            else
                            {
                                return new VisaDynamicFieldMaster();
                            }
                        }
                        else
                        {
                            if (visaDynamicField != null)
                            {

                                if (visaDynamicField.DestinationCountry == null || (Convert.ToString(visaDynamicField.DestinationCountry)).Contains(DestinationCountry))
                                {
                                    // A null CountryofResidence argument makes this Contains throw
                                    // when the row's residence list is not empty.
                                    if (string.IsNullOrEmpty(visaDynamicField.CountryofResidence) || Convert.ToString(visaDynamicField.CountryofResidence).Contains(CountryofResidence))
                                    {
                                        return visaDynamicField;
                                    }
                                    else
                                    {
                                        return new VisaDynamicFieldMaster();
                                    }
                                }
                                else
                                {
                                    return new VisaDynamicFieldMaster();
                                }
                            }
                            else
                            {
                                return new VisaDynamicFieldMaster();
                            }
                        }

                    
                }
            }
        }
    }
}
