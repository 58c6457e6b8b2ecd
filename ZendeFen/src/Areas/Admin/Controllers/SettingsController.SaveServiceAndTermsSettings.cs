/*
 * Saves admin portal settings and per-language terms for one product area at a time: insurance,
 * hotel, car, visa, MNG, the three package types, resell terms, authenticator terms and the B2B
 * dynamic package. Most actions load the company's settings row by CompanyId, copy the posted
 * fields onto it and save it with PortalSettingsBL.Edit, then load the language row and save the
 * terms text with EditPortalSettings_Lang; the two resell actions write only the language row.
 * After saving, each action reloads the static OBVATOStaticData.ST_PORTAL_SETTINGS so code reading
 * that shared field sees the new values. Each action puts a message in TempData and redirects to
 * PortalSettingsDetails with the posted LanguageId and a fixed tab value, on success and on any
 * exception alike. The visa action also writes up to four uploaded sample files to disk before
 * touching the database and records their generated names.
 */
using System;
using TalviNex;
using TalviNex.AdminModel;
using VALDEDOR;
using ZendeFen.Areas.Admin.Classes;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class SettingsController : AdminBaseController
    {        
        /// <summary>
        /// Reduces an uploaded file's client-supplied name to its bare file name with spaces
        /// removed. Backslashes become forward slashes first, so a full client path is split
        /// correctly on any host: "C:\Users\x\my file.pdf" becomes "C:/Users/x/my file.pdf",
        /// GetFileName gives "my file.pdf", and the result is "myfile.pdf". Only called after a
        /// null check on the file.
        /// </summary>
        private static string UploadedFileName(IFormFile file)
        {
            // Path.GetFileName keeps only the text after the last directory separator, so any
            // folder part the client sent is dropped.
            string name = System.IO.Path.GetFileName(file.FileName.Replace("\\", "/"));
            return name.Replace(" ", "");
        }
        /// <summary>
        /// Saves the insurance service fee, contact emails, departure search window and payment-fee
        /// flag on the settings row, then the insurance fare rules and terms on the language row.
        /// </summary>
        [HttpPost]
        public ActionResult SavePortalSettingsInsurance(PortalSettings objPortalSettings)
        {
            try
            {
                // The row is fetched fresh by CompanyId and only the listed fields are
                // overwritten, so the row's other columns keep their stored values.
                MELTAFEN.Models.PortalSettings objPortalSettingsInsurance = PortalSettingsBL.FetchPortalSettingById(objPortalSettings.CompanyId);
                // Exactly one of the two fee columns is filled and the other is cleared. The match
                // is case-insensitive, so "Amount" and "AMOUNT" both pick the amount branch, and
                // any other value, including an empty string, picks the percentage branch. Posting
                // "amount" with 12.5 stores Ins_SF_Amount = 12.5 and Ins_SF_Percentage = null. A
                // null IsAmountPercentage throws here and ends up in the catch.
                if(objPortalSettings.IsAmountPercentage.ToLower() == "amount")
                {
                    objPortalSettingsInsurance.Ins_SF_Percentage = null;
                    // Convert.ToDecimal parses with the current culture, so the decimal separator
                    // the form sends must match the server culture; a null input becomes 0 rather
                    // than failing.
                    objPortalSettingsInsurance.Ins_SF_Amount = Convert.ToDecimal(objPortalSettings.Ins_SF_Amount_Percentage);
                }
                else
                {
                    objPortalSettingsInsurance.Ins_SF_Percentage = Convert.ToDecimal(objPortalSettings.Ins_SF_Amount_Percentage);
                    objPortalSettingsInsurance.Ins_SF_Amount = null;
                }
                
                objPortalSettingsInsurance.Ins_BookingEmail = objPortalSettings.Ins_BookingEmail;
                objPortalSettingsInsurance.Ins_EmergencyEmail = objPortalSettings.Ins_EmergencyEmail;
                // Convert.ToInt16 throws an OverflowException for values outside -32768 to 32767,
                // and a value that is not a number throws a FormatException; either is caught
                // below and its message shown to the user.
                objPortalSettingsInsurance.Ins_Search_Departure_MaxDaysFromToday = Convert.ToInt16(objPortalSettings.Ins_Search_Departure_MaxDaysFromToday);
                objPortalSettingsInsurance.Ins_Search_Departure_MinDaysFromToday = Convert.ToInt16(objPortalSettings.Ins_Search_Departure_MinDaysFromToday);
                objPortalSettingsInsurance.Ins_Is_PaymentFee_Apply = objPortalSettings.Ins_PaymentFee_Apply;
                PortalSettingsBL.Edit(objPortalSettingsInsurance);

                // LanguageId 0 means no language was posted, so the English language row is edited
                // instead. The redirect below still passes the original LanguageId, which stays 0
                // in that case.
                MELTAFEN.Models.PortalSettings_Lang objPortalSettings_Lang = PortalSettingsBL.FetchPortalSetting_LangByLanguageId(objPortalSettings.LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : objPortalSettings.LanguageId);
                objPortalSettings_Lang.Ins_FareCommonRules = objPortalSettings.Ins_FareCommonRules;
                objPortalSettings_Lang.Ins_Terms = objPortalSettings.Ins_Terms;
                PortalSettingsBL.EditPortalSettings_Lang(objPortalSettings_Lang);

                // Replaces the shared static settings list with a fresh load of every row. This
                // runs only after both edits, so readers of that field see the saved values; if an
                // earlier step throws, the list keeps its old contents.
                OBVATOStaticData.ST_PORTAL_SETTINGS = PortalSettingsBL.FetchAll();
                // TempData outlives the redirect, so the PortalSettingsDetails request that
                // follows can read this message.
                TempData["successmsg"] = "Insurance-Settings have been Saved Successfully.";
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "3" });
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "3" });
            }
        }

        /// <summary>
        /// Saves the hotel contact emails, check-in search window, booking day limit, result count
        /// and payment-fee flag on the settings row, then the hotel fare rules and terms on the
        /// language row.
        /// </summary>
        [HttpPost]
        public ActionResult SavePortalSettingsHotel(PortalSettings objPortalSettings)
        {
            try
            {
                MELTAFEN.Models.PortalSettings objPortalSettingsHotel = PortalSettingsBL.FetchPortalSettingById(objPortalSettings.CompanyId);
                objPortalSettingsHotel.Hotel_EmergencyEmail = objPortalSettings.Hotel_EmergencyEmail;
                objPortalSettingsHotel.Hotel_BookingEmail = objPortalSettings.Hotel_BookingEmail;
                // Unlike the neighbouring search fields, this value is copied as is, with no
                // Convert.ToInt16 step.
                objPortalSettingsHotel.Hotel_Search_BookingMaxDays = objPortalSettings.Hotel_Search_BookingMaxDays;
                objPortalSettingsHotel.Hotel_Search_Checkin_MinDaysFromToday = Convert.ToInt16(objPortalSettings.Hotel_Search_Checkin_MinDaysFromToday);
                objPortalSettingsHotel.Hotel_Search_Checkin_MaxDaysFromToday = Convert.ToInt16(objPortalSettings.Hotel_Search_Checkin_MaxDaysFromToday);
                // Same Int16 range applies here: a result count above 32767 overflows and is
                // reported through the catch.
                objPortalSettingsHotel.Hotel_ResultCount = Convert.ToInt16(objPortalSettings.Hotel_ResultCount);
                // Convert.ToBoolean turns the posted value into a bool; a null becomes false, and
                // a string must read "True" or "False" in any letter case or a FormatException is
                // raised.
                objPortalSettingsHotel.Hotel_Is_PaymentFee_Apply = Convert.ToBoolean(objPortalSettings.Hotel_PaymentFee_Apply);
                PortalSettingsBL.Edit(objPortalSettingsHotel);

                // Same language fallback as the other actions: 0 selects the English row.
                MELTAFEN.Models.PortalSettings_Lang objPortalSettings_Lang = PortalSettingsBL.FetchPortalSetting_LangByLanguageId(objPortalSettings.LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : objPortalSettings.LanguageId);
                objPortalSettings_Lang.Hotel_FareCommonRules = objPortalSettings.Hotel_FareCommonRules;
                objPortalSettings_Lang.Hotel_Terms = objPortalSettings.Hotel_Terms;
                PortalSettingsBL.EditPortalSettings_Lang(objPortalSettings_Lang);

                // Refresh the shared static settings list only once both hotel writes have gone
                // through.
                OBVATOStaticData.ST_PORTAL_SETTINGS = PortalSettingsBL.FetchAll();
                TempData["successmsg"] = "Hotel-Settings have been successfully saved.";
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "4" });
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "4" });
            }
        }

        /// <summary>
        /// Saves the car request-booking email and the two hide flags on the settings row and the
        /// car common rules on the language row; unlike most actions here, it writes no terms
        /// field.
        /// </summary>
        [HttpPost]
        public ActionResult SavePortalSettingsCar(PortalSettings objPortalSettings)
        {
            try
            {
                MELTAFEN.Models.PortalSettings objPortalSettingsCar= PortalSettingsBL.FetchPortalSettingById(objPortalSettings.CompanyId);
                // The row was fetched by this same CompanyId, so this assignment leaves the value
                // unchanged.
                objPortalSettingsCar.CompanyId = objPortalSettings.CompanyId;
                objPortalSettingsCar.Car_RequestBookingEmail = objPortalSettings.Car_RequestBookingEmail;
                // Car_IsHide and Car_IsHideB2C are copied separately, so the two flags can be set
                // independently.
                objPortalSettingsCar.Car_IsHide = objPortalSettings.Car_IsHide;
                objPortalSettingsCar.Car_IsHideB2C = objPortalSettings.Car_IsHideB2C;
                PortalSettingsBL.Edit(objPortalSettingsCar);

                // Only Car_CommonRules is per language; the other car fields live on the settings
                // row shared by every language.
                MELTAFEN.Models.PortalSettings_Lang objPortalSettings_Lang = PortalSettingsBL.FetchPortalSetting_LangByLanguageId(objPortalSettings.LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : objPortalSettings.LanguageId);
                objPortalSettings_Lang.Car_CommonRules = objPortalSettings.Car_CommonRules;
                PortalSettingsBL.EditPortalSettings_Lang(objPortalSettings_Lang);

                OBVATOStaticData.ST_PORTAL_SETTINGS = PortalSettingsBL.FetchAll();
                TempData["successmsg"] = "Car-Settings Have been Saved Successfully.";
                // The same route values are used on the success path and in the catch.
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "4" });
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "4" });
            }
        }

        /// <summary>
        /// Writes any of four optional sample documents into the visa documents folder, then saves
        /// the visa flags, emails, terms and the four stored file names on the settings row, and
        /// the visa rules and terms on the language row. Each upload parameter is handled the same
        /// way: build a name from a timestamp and the cleaned client name, check it, write the
        /// file, and record the name on objPortalSettings. A rejected upload returns at once,
        /// before anything is saved to the database.
        /// </summary>
        [HttpPost]
        public ActionResult SavePortalSettingsVisa(PortalSettings objPortalSettings, IFormFile UploadSampleImage, IFormFile UploadPassportSampleImage, IFormFile UploadChildDOBCertificate, IFormFile UploadChildParentPassport)
        {
            try
            {
                // A missing upload leaves Visa_SampleImage as the form posted it. That value is
                // copied onto the row further down, so the stored name is kept only if the form
                // sends it back.
                if (UploadSampleImage != null)
                {
                    string LogoFileName = string.Empty;
                    // The timestamp comes from DateTime.Now.ToString(), which follows the server
                    // culture. Only '/', ' ' and ':' are removed, so with a culture such as
                    // day/month/year hour:minute:second AM the result is a run of digits and
                    // letters, while separators like '.' or '-' from other cultures are kept. The
                    // value changes only once a second.
                    LogoFileName = DateTime.Now.ToString().Replace("/", "").Replace(" ", "").Replace(":", "");
                    // The final name is timestamp + "_" + cleaned client name, so two uploads of
                    // the same file in different seconds get different names.
                    LogoFileName = LogoFileName + "_" + UploadedFileName(UploadSampleImage);

                    // The upload is rejected when it is empty or when
                    // VisaDynamicFieldMasterController.IsBlockedSampleFile returns true for the
                    // combined name. The check runs on the name only, not on the file's contents.
                    if (UploadSampleImage.Length > 0 && !VisaDynamicFieldMasterController.IsBlockedSampleFile(LogoFileName))
                    {
                        // "~/SampleFile/VisaDocuments" becomes "\SampleFile\VisaDocuments" after
                        // the two Replace calls, and the parts are joined as plain strings with no
                        // separator added after ContentRootPath, giving ContentRootPath +
                        // "wwwroot\SampleFile\VisaDocuments".
                        string _Path = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/SampleFile/VisaDocuments".Replace("~", "").Replace("/", "\\");
                        string _fname_doc1 = _Path + "\\" + LogoFileName;
                        // File.Create truncates any file already at that path, so a second upload
                        // with the same name in the same second replaces the first. The using
                        // block disposes the stream once the copy and flush finish.
                        using (var buffer = System.IO.File.Create(_fname_doc1))
                        {
                            UploadSampleImage.CopyTo(buffer);
                            buffer.Flush();
                        }

                        // Only the generated name is kept, not the full path, and it is later
                        // copied onto the settings row.
                        objPortalSettings.Visa_SampleImage = LogoFileName;
                    }
                    else
                    {
                        // Here the redirect goes to the Index action, while the other three
                        // rejections below return to PortalSettingsDetails with tab "5".
                        TempData["errormsg"] = "Please Attach proper Sample Attachment.";
                        return RedirectToAction("Index");
                    }
                }

                // The passport sample follows the same steps as the first upload; only the
                // parameter and the target property differ.
                if (UploadPassportSampleImage != null)
                {
                    string LogoFileName = string.Empty;
                    LogoFileName = DateTime.Now.ToString().Replace("/", "").Replace(" ", "").Replace(":", "");
                    LogoFileName = LogoFileName + "_" + UploadedFileName(UploadPassportSampleImage);

                    // Same rejection rule: an empty file or a name that IsBlockedSampleFile
                    // reports.
                    if (UploadPassportSampleImage.Length > 0 && !VisaDynamicFieldMasterController.IsBlockedSampleFile(LogoFileName))
                    {
                        string _Path = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/SampleFile/VisaDocuments".Replace("~", "").Replace("/", "\\");
                        string _fname_doc1 = _Path + "\\" + LogoFileName;
                        // Files are written before the settings row is fetched, so an exception
                        // later in the method leaves files already written on disk.
                        using (var buffer = System.IO.File.Create(_fname_doc1))
                        {
                            UploadPassportSampleImage.CopyTo(buffer);
                            buffer.Flush();
                        }

                        objPortalSettings.Visa_PassportSampleImage = LogoFileName;
                    }
                    else
                    {
                        TempData["errormsg"] = "Please Attach proper Sample Attachment.";
                        return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "5" });
                    }
                }

                // The child birth certificate sample is processed with the same name-building,
                // checking and writing steps.
                if (UploadChildDOBCertificate != null)
                {
                    string LogoFileName = string.Empty;
                    LogoFileName = DateTime.Now.ToString().Replace("/", "").Replace(" ", "").Replace(":", "");
                    LogoFileName = LogoFileName + "_" + UploadedFileName(UploadChildDOBCertificate);

                    // Rejecting this file returns before the fourth upload is looked at, but files
                    // written for earlier uploads stay in the folder.
                    if (UploadChildDOBCertificate.Length > 0 && !VisaDynamicFieldMasterController.IsBlockedSampleFile(LogoFileName))
                    {
                        string _Path = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/SampleFile/VisaDocuments".Replace("~", "").Replace("/", "\\");
                        string _fname_doc1 = _Path + "\\" + LogoFileName;
                        using (var buffer = System.IO.File.Create(_fname_doc1))
                        {
                            UploadChildDOBCertificate.CopyTo(buffer);
                            buffer.Flush();
                        }

                        objPortalSettings.Visa_ChildDOBCertificate = LogoFileName;
                    }
                    else
                    {
                        TempData["errormsg"] = "Please Attach proper Sample Attachment.";
                        return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "5" });
                    }
                }

                // The parent passport sample is the last of the four uploads handled the same way.
                if (UploadChildParentPassport != null)
                {
                    string LogoFileName = string.Empty;
                    LogoFileName = DateTime.Now.ToString().Replace("/", "").Replace(" ", "").Replace(":", "");
                    LogoFileName = LogoFileName + "_" + UploadedFileName(UploadChildParentPassport);

                    if (UploadChildParentPassport.Length > 0 && !VisaDynamicFieldMasterController.IsBlockedSampleFile(LogoFileName))
                    {
                        string _Path = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/SampleFile/VisaDocuments".Replace("~", "").Replace("/", "\\");
                        string _fname_doc1 = _Path + "\\" + LogoFileName;
                        using (var buffer = System.IO.File.Create(_fname_doc1))
                        {
                            UploadChildParentPassport.CopyTo(buffer);
                            buffer.Flush();
                        }

                        objPortalSettings.Visa_ChildParentPassport = LogoFileName;
                    }
                    else
                    {
                        TempData["errormsg"] = "Please Attach proper Sample Attachment.";
                        return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "5" });
                    }
                }
                // Database work starts only after every supplied upload has been accepted and
                // written.
                MELTAFEN.Models.PortalSettings objPortalSettingsVisa= PortalSettingsBL.FetchPortalSettingById(objPortalSettings.CompanyId);
                objPortalSettingsVisa.Visa_Is_PaymentFee_Apply = objPortalSettings.Visa_PaymentFee_Apply;
                // Visa_Terms and Visa_FareCommonRules are written both to the settings row and,
                // below, to the language row.
                objPortalSettingsVisa.Visa_Terms = objPortalSettings.Visa_Terms;
                objPortalSettingsVisa.Visa_FareCommonRules = objPortalSettings.Visa_FareCommonRules;
                // These four names are either the new generated names from above or the values the
                // form posted when no file was uploaded for that slot.
                objPortalSettingsVisa.Visa_SampleImage = objPortalSettings.Visa_SampleImage;
                objPortalSettingsVisa.Visa_PassportSampleImage = objPortalSettings.Visa_PassportSampleImage;
                objPortalSettingsVisa.Visa_ChildDOBCertificate = objPortalSettings.Visa_ChildDOBCertificate;
                objPortalSettingsVisa.Visa_ChildParentPassport = objPortalSettings.Visa_ChildParentPassport;
                objPortalSettingsVisa.Visa_BookingEmail = objPortalSettings.Visa_BookingEmail;
                PortalSettingsBL.Edit(objPortalSettingsVisa);

                // English is used when no LanguageId was posted.
                MELTAFEN.Models.PortalSettings_Lang objPortalSettings_Lang = PortalSettingsBL.FetchPortalSetting_LangByLanguageId(objPortalSettings.LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : objPortalSettings.LanguageId);
                objPortalSettings_Lang.Visa_FareCommonRules = objPortalSettings.Visa_FareCommonRules;
                objPortalSettings_Lang.Visa_Terms = objPortalSettings.Visa_Terms;
                PortalSettingsBL.EditPortalSettings_Lang(objPortalSettings_Lang);

                // Refresh the shared static list after the visa writes.
                OBVATOStaticData.ST_PORTAL_SETTINGS = PortalSettingsBL.FetchAll();
                TempData["successmsg"] = "Visa-Settings have been successfully saved.";
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "5" });
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "5" });
            }
        }

        /// <summary>
        /// Saves the MNG payment-fee flag on the settings row and the MNG fare rules and terms on
        /// the language row.
        /// </summary>
        [HttpPost]
        public ActionResult SavePortalSettingsMNG(PortalSettings objPortalSettings)
        {
            try
            {
                MELTAFEN.Models.PortalSettings objPortalSettingsMNG= PortalSettingsBL.FetchPortalSettingById(objPortalSettings.CompanyId);
                // The posted MNG_PaymentFee_Apply feeds the stored MNG_Is_PaymentFee_Apply column.
                objPortalSettingsMNG.MNG_Is_PaymentFee_Apply = objPortalSettings.MNG_PaymentFee_Apply;
                PortalSettingsBL.Edit(objPortalSettingsMNG);

                // The language row is chosen by LanguageId, falling back to English when it is 0.
                MELTAFEN.Models.PortalSettings_Lang objPortalSettings_Lang = PortalSettingsBL.FetchPortalSetting_LangByLanguageId(objPortalSettings.LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : objPortalSettings.LanguageId);
                objPortalSettings_Lang.MNG_FareCommonRules = objPortalSettings.MNG_FareCommonRules;
                objPortalSettings_Lang.MNG_Terms = objPortalSettings.MNG_Terms;
                PortalSettingsBL.EditPortalSettings_Lang(objPortalSettings_Lang);

                OBVATOStaticData.ST_PORTAL_SETTINGS = PortalSettingsBL.FetchAll();
                TempData["successmsg"] = "MNG-Settings have been successfully saved.";
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "6" });
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "6" });
            }
        }

        /// <summary>
        /// Saves the hotel package terms, posted as HotelPacakge_Terms, into HotelPackage_Terms on
        /// both the settings row and the language row.
        /// </summary>
        [HttpPost]
        public ActionResult SavePortalSettingsHotelPacakge(PortalSettings objPortalSettings)
        {
            try
            {
                MELTAFEN.Models.PortalSettings objPortalSettingsHotelPacakge= PortalSettingsBL.FetchPortalSettingById(objPortalSettings.CompanyId);
                // The same posted text goes to both rows, so the settings-row copy holds the text
                // of whichever language was saved last.
                objPortalSettingsHotelPacakge.HotelPackage_Terms = objPortalSettings.HotelPacakge_Terms;
                PortalSettingsBL.Edit(objPortalSettingsHotelPacakge);

                MELTAFEN.Models.PortalSettings_Lang objPortalSettings_Lang = PortalSettingsBL.FetchPortalSetting_LangByLanguageId(objPortalSettings.LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : objPortalSettings.LanguageId);
                objPortalSettings_Lang.HotelPackage_Terms = objPortalSettings.HotelPacakge_Terms;
                PortalSettingsBL.EditPortalSettings_Lang(objPortalSettings_Lang);

                OBVATOStaticData.ST_PORTAL_SETTINGS = PortalSettingsBL.FetchAll();
                TempData["successmsg"] = "HotelPacakge-Settings have been successfully saved.";
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "14" });
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "14" });
            }
        }

        /// <summary>
        /// Saves the holiday package terms, posted as HolidayPacakge_Terms, into
        /// HolidayPackage_Terms on both the settings row and the language row.
        /// </summary>
        [HttpPost]
        public ActionResult SavePortalSettingsHolidayPacakge(PortalSettings objPortalSettings)
        {
            try
            {
                MELTAFEN.Models.PortalSettings objPortalSettingsHolidayPacakge= PortalSettingsBL.FetchPortalSettingById(objPortalSettings.CompanyId);
                // As with the hotel package, the settings-row copy is overwritten on every save
                // regardless of language.
                objPortalSettingsHolidayPacakge.HolidayPackage_Terms = objPortalSettings.HolidayPacakge_Terms;
                PortalSettingsBL.Edit(objPortalSettingsHolidayPacakge);

                MELTAFEN.Models.PortalSettings_Lang objPortalSettings_Lang = PortalSettingsBL.FetchPortalSetting_LangByLanguageId(objPortalSettings.LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : objPortalSettings.LanguageId);
                objPortalSettings_Lang.HolidayPackage_Terms = objPortalSettings.HolidayPacakge_Terms;
                PortalSettingsBL.EditPortalSettings_Lang(objPortalSettings_Lang);

                OBVATOStaticData.ST_PORTAL_SETTINGS = PortalSettingsBL.FetchAll();
                TempData["successmsg"] = "HolidayPacakge-Settings have been successfully saved.";
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "15" });
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "15" });
            }
        }

        /// <summary>
        /// Saves the transfer terms to both the settings row and the language row.
        /// </summary>
        [HttpPost]
        public ActionResult SavePortalSettingsTransferPacakge(PortalSettings objPortalSettings)
        {
            try
            {
                MELTAFEN.Models.PortalSettings objPortalSettingsTransferPacakge= PortalSettingsBL.FetchPortalSettingById(objPortalSettings.CompanyId);
                // The settings row is fetched by CompanyId; a failure to find or save it lands in
                // the catch before the language row is touched.
                objPortalSettingsTransferPacakge.Transfer_Terms = objPortalSettings.Transfer_Terms;
                PortalSettingsBL.Edit(objPortalSettingsTransferPacakge);

                MELTAFEN.Models.PortalSettings_Lang objPortalSettings_Lang = PortalSettingsBL.FetchPortalSetting_LangByLanguageId(objPortalSettings.LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : objPortalSettings.LanguageId);
                objPortalSettings_Lang.Transfer_Terms = objPortalSettings.Transfer_Terms;
                PortalSettingsBL.EditPortalSettings_Lang(objPortalSettings_Lang);

                OBVATOStaticData.ST_PORTAL_SETTINGS = PortalSettingsBL.FetchAll();
                TempData["successmsg"] = "TransferPacakge-Settings have been successfully saved.";
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "16" });
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "16" });
            }
        }

        /// <summary>
        /// Saves the resell flight seller and buyer terms on the language row only; no settings row
        /// is fetched or edited.
        /// </summary>
        [HttpPost]
        public ActionResult SavePortalSettingsResellFlightTerms(PortalSettings objPortalSettings)
        {
            try
            {
                MELTAFEN.Models.PortalSettings_Lang objPortalSettings_Lang = PortalSettingsBL.FetchPortalSetting_LangByLanguageId(objPortalSettings.LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : objPortalSettings.LanguageId);
                objPortalSettings_Lang.ResellFlight_Terms = objPortalSettings.ResellFlight_Terms;
                // The posted ResellFlight_TermsBuyers feeds the stored ResellFlight_TermBuyers
                // field.
                objPortalSettings_Lang.ResellFlight_TermBuyers = objPortalSettings.ResellFlight_TermsBuyers;
                PortalSettingsBL.EditPortalSettings_Lang(objPortalSettings_Lang);

                // Even with only the language row changed, the whole static settings list is
                // reloaded.
                OBVATOStaticData.ST_PORTAL_SETTINGS = PortalSettingsBL.FetchAll();
                TempData["successmsg"] = "Resell Flight terms and condition has been successfully saved.";
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "17" });
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "17" });
            }
        }

        /// <summary>
        /// Saves the resell hotel seller and buyer terms on the language row only, the same way as
        /// the flight version.
        /// </summary>
        [HttpPost]
        public ActionResult SavePortalSettingsResellHotelTerms(PortalSettings objPortalSettings)
        {
            try
            {
                MELTAFEN.Models.PortalSettings_Lang objPortalSettings_Lang = PortalSettingsBL.FetchPortalSetting_LangByLanguageId(objPortalSettings.LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : objPortalSettings.LanguageId);
                objPortalSettings_Lang.ResellHotel_Terms = objPortalSettings.ResellHotel_Terms;
                // The posted ResellHotel_TermsBuyers feeds the stored ResellHotel_TermBuyers
                // field.
                objPortalSettings_Lang.ResellHotel_TermBuyers = objPortalSettings.ResellHotel_TermsBuyers;
                PortalSettingsBL.EditPortalSettings_Lang(objPortalSettings_Lang);

                OBVATOStaticData.ST_PORTAL_SETTINGS = PortalSettingsBL.FetchAll();
                TempData["successmsg"] = "Resell hotel terms and condition has been successfully saved.";
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "18" });
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "18" });
            }
        }

        /// <summary>
        /// Saves the authenticator terms text to both the settings row and the language row.
        /// </summary>
        [HttpPost]
        public ActionResult SavePortalSettingsGoogle_Authenticator_Terms(PortalSettings objPortalSettings)
        {
            try
            {
                MELTAFEN.Models.PortalSettings objPortalSettingsGoogleAuthenticator= PortalSettingsBL.FetchPortalSettingById(objPortalSettings.CompanyId);
                // The settings-row copy is replaced on every save, whichever language is being
                // edited.
                objPortalSettingsGoogleAuthenticator.Google_Authenticator_Terms = objPortalSettings.Google_Authenticator_Terms;
                PortalSettingsBL.Edit(objPortalSettingsGoogleAuthenticator);

                MELTAFEN.Models.PortalSettings_Lang objPortalSettings_Lang = PortalSettingsBL.FetchPortalSetting_LangByLanguageId(objPortalSettings.LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : objPortalSettings.LanguageId);
                objPortalSettings_Lang.Google_Authenticator_Terms = objPortalSettings.Google_Authenticator_Terms;
                PortalSettingsBL.EditPortalSettings_Lang(objPortalSettings_Lang);

                OBVATOStaticData.ST_PORTAL_SETTINGS = PortalSettingsBL.FetchAll();
                TempData["successmsg"] = "Google Authenticator Terms and condition has been successfully saved.";
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "19" });
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "19" });
            }
        }

        /// <summary>
        /// Saves the B2B dynamic package terms to both the settings row and the language row, then
        /// reloads the static list and redirects with tab "20".
        /// </summary>
        [HttpPost]
        public ActionResult SavePortalSettingsB2BDynamicPackage(PortalSettings objPortalSettings)
        {
            try
            {
                MELTAFEN.Models.PortalSettings objPortalSettingsdyn= PortalSettingsBL.FetchPortalSettingById(objPortalSettings.CompanyId);
                // The same posted text is written to both rows, as in the other package actions.
                objPortalSettingsdyn.B2BDynamicPackage_Terms = objPortalSettings.B2BDynamicPackage_Terms;
                PortalSettingsBL.Edit(objPortalSettingsdyn);

                MELTAFEN.Models.PortalSettings_Lang objPortalSettings_Lang = PortalSettingsBL.FetchPortalSetting_LangByLanguageId(objPortalSettings.LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : objPortalSettings.LanguageId);
                objPortalSettings_Lang.B2BDynamicPackage_Terms = objPortalSettings.B2BDynamicPackage_Terms;
                PortalSettingsBL.EditPortalSettings_Lang(objPortalSettings_Lang);

                // Reloading after both writes keeps the shared static list in step with what was
                // just saved.
                OBVATOStaticData.ST_PORTAL_SETTINGS = PortalSettingsBL.FetchAll();
                TempData["successmsg"] = "B2BDynamicPackage-Settings have been successfully saved.";
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "20" });
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("PortalSettingsDetails", new { objPortalSettings.LanguageId, tab = "20" });
            }
        }
    }
}
