/*
 * Each method here opens its own STPEntities context, reads a booking or passenger row, changes it
 * and saves it. Errors come back as the caught exception's message rather than being thrown;
 * fetch_VisaStatusByPaxid is the one exception to this. SendPackageVroucherEmail mails stored
 * voucher files for the bookings under one or more master PNRs. UpdateCropImages,
 * UpdatePaxVisaDetails and UpdatePaxVisaDates write a passenger's visa columns, and
 * UpdatePaxVisaDetails also pushes changed application or passport numbers to the back office, but
 * only after the local save. RefundToCustomer copies a booking and its passengers into a new
 * booking with negated amounts and then hands it to whichever back-office provider is configured.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using TalviNex;
using TalviNex.Model;
using MELTAFEN;
using MELTAFEN.Data;
using MELTAFEN.Models;
using VALDEDOR.Air;
using VALDEDOR.Hotel;
using VALDEDOR.BackOffice;
using VALDEDOR.Visa;
using System.Web;
using System.Security.Policy;
using Microsoft.EntityFrameworkCore;
using VALDEDOR;
using VALDEDOR.DynamicDropdown;
using Newtonsoft.Json;
using ZentaVik;
using ObbeMex;
using STPSessionHelper;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
        /// <summary>
        /// Handles each master PNR number in the comma-separated list in turn: it collects every
        /// PackageServiceVourcher document of every BookMaster under that PNR, takes the main
        /// passenger of the Package booking, and sends template B2BPackage_SendVouchersEmail with
        /// the files attached. It returns "Success" once all PNRs are done. The first send error
        /// stops the loop and returns that error's text, so later PNRs get no mail.
        /// </summary>
        public static string SendPackageVroucherEmail(string lstSuper_PNR)
        {
            try
            {
                // Stripping "~" and turning "/" into "\" makes the suffix "\ServiceVourchers",
                // giving ContentRootPath + "wwwroot\ServiceVourchers". No separator is inserted
                // before "wwwroot", so that join depends on ContentRootPath already ending in one.
                string strImagePath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("~/ServiceVourchers").Replace("~", "").Replace("/", "\\");

                if (!string.IsNullOrEmpty(lstSuper_PNR))
                {
                    using (STPEntities objDataContext = new STPEntities())
                    {
                        // Each entry is converted with Convert.ToInt64 inside the query. A blank
                        // or non-numeric entry, such as the empty piece after a trailing comma in
                        // "12,", throws, and the outer catch returns its message.
                        foreach (string MasterPNRNO in lstSuper_PNR.Split(Convert.ToChar(",")).ToArray())
                        {
                            // A new Random is created for each PNR. Its 0–99 draw is appended to
                            // each attachment name so two vouchers with the same DocumentName are
                            // less likely to get identical file names in one mail.
                            Random rdmObj = new Random();
                            List<Attachment> attch = new List<Attachment>();
                            string DynamicPackageStatus = string.Empty;
                            // PackageBookingId and DynamicPackageStatus come from the BookMaster
                            // row whose BookingType is Package. If several such rows share the
                            // PNR, the last one enumerated wins. If there are none, the values
                            // stay 0 and empty.
                            int PackageBookingId = 0;
                            //id of package Booking used for getting dynamicpackagestatus
                            foreach (BookMaster _objbookmaster in objDataContext.BookMaster.Where(x => x.MasterPNRNo == Convert.ToInt64(MasterPNRNO)).ToList())
                            {
                                // Vouchers hang off individual BookMaster rows, not off the master
                                // PNR, so this inner loop gathers the attachments of every booking
                                // under the PNR into one shared list.
                                foreach (PackageServiceVourcher _PackageServiceVourcher in objDataContext.PackageServiceVourcher.Where(p => p.BookingId == _objbookmaster.BookingId).ToList())
                                {
                                    int ranNum = rdmObj.Next(100);
                                    string filePath = strImagePath + "\\" + _PackageServiceVourcher.DocumentPath;
                                    // The extension is the text after the last "." in
                                    // DocumentPath. For example, DocumentName "Hotel" with path
                                    // "x/v.pdf" and a draw of 42 gives the attachment name
                                    // "Hotel_42.pdf".
                                    string extnsn = _PackageServiceVourcher.DocumentPath.Split(Convert.ToChar(".")).LastOrDefault();
                                    attch.Add(new Attachment(filePath) { Name = _PackageServiceVourcher.DocumentName + "_" + ranNum.ToString() + "." + extnsn });
                                }
                                if (_objbookmaster.BookingType == En_BookingType.Package.ToString())
                                {
                                    DynamicPackageStatus = _objbookmaster.DynamicPackageStatus;
                                    PackageBookingId = _objbookmaster.BookingId;
                                }
                            }

                            BookPaxDetails objBookpax = new BookPaxDetails();
                            // Only the IsMainPerson row of the Package booking is used. Its Email
                            // is the recipient, and its FullName and PackageName fill the
                            // template.
                            objBookpax = objDataContext.BookPaxDetails.Where(x => x.BookingId == PackageBookingId && x.IsMainPerson == true).FirstOrDefault();

                            EmailTemplates objEmailTemplates = new EmailTemplates();
                            objEmailTemplates = EmailTemplatesBL.FetchByEmailType("B2BPackage_SendVouchersEmail");

                            List<string> MailAddress11 = new List<string>();

                            // The passenger address is added only when it is non-empty. The
                            // support address from portal settings "1" is always added, so the
                            // recipient list never ends up empty.
                            if (!string.IsNullOrEmpty(objBookpax.Email))
                            {
                                MailAddress11.Add(objBookpax.Email);
                            }

                            vw_PortalSettings _objportalsetting = new vw_PortalSettings();
                            _objportalsetting = PortalSettingsBL.PortalSettings_User("1");
                            MailAddress11.Add(_objportalsetting.Email_Support);

                            string[] mailadress = MailAddress11.ToArray();

                            // Fills the placeholders #Passengername#, #Packagename# and
                            // #Packagestatus#. The status is empty when no Package booking was
                            // found under the PNR.
                            string mailbody = objEmailTemplates.Body.ToString();
                            mailbody = mailbody.Replace("#Passengername#", objBookpax.FullName);
                            mailbody = mailbody.Replace("#Packagename#", objBookpax.PackageName);
                            mailbody = mailbody.Replace("#Packagestatus#", DynamicPackageStatus);


                            List<string> Buccmailadrs = new List<string>();
                            if (!string.IsNullOrEmpty(_objportalsetting.BCC_EmailID))
                            {
                                foreach (string a in _objportalsetting.BCC_EmailID.Split(','))
                                {
                                    if (!string.IsNullOrEmpty(a))
                                        Buccmailadrs.Add(a);
                                }
                            }


                            // This inner catch returns at once, so a failed send for one PNR skips
                            // all remaining PNRs and the final "Success" is never reached.
                            try
                            {
                                Attachment[] attachments = attch.ToArray();
                                SmtpClient smtp = new SmtpClient();
                                string mailsubject = objEmailTemplates.Subject;
                                Utility.SendMail(mailbody, mailadress, mailsubject, attachments, "", null);
                            }
                            catch(Exception ex)
                            {
                                return ex.Message;
                            }

                        }
                        // Reached only after every PNR in the list has been mailed.
                        return "Success";
                    }

                }
                else
                {
                    // Returned only when the input string itself is null or empty, not when a PNR
                    // has no vouchers. A PNR without vouchers is still mailed, just with no
                    // attachments.
                    return "ServiceVroucher not found.";
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Stores ImageName in the single attachment column that FieldName selects on passenger
        /// PaxId. The keys do not follow one pattern: "VisaPassport" maps to
        /// Visa_AttachmentPassport, while "Visa_AttachmentHotelReservation" matches its column name
        /// exactly. An unrecognised FieldName changes nothing, but the row is still saved. An empty
        /// FieldName or a missing passenger returns "success" without writing anything.
        /// </summary>
        public static string UpdateCropImages(int PaxId, string FieldName, string ImageName)
        {
            try
            {
                if (!string.IsNullOrEmpty(FieldName))
                {
                    using (STPEntities objDataContext = new STPEntities())
                    {
                        BookPaxDetails objBookingpax = objDataContext.BookPaxDetails.Where(s => s.PaxId == PaxId).FirstOrDefault();
                        if (objBookingpax != null)
                        {
                            if (FieldName == "VisaPassport")
                            {
                                objBookingpax.Visa_AttachmentPassport = ImageName;
                            }
                            else if (FieldName == "VisaAttachment")
                            {
                                objBookingpax.Visa_Attachment = ImageName;
                            }
                            else if (FieldName == "VisaAttachmentExtra1")
                            {
                                objBookingpax.Visa_AttchmentExtra1 = ImageName;
                            }
                            else if (FieldName == "VisaAttachmentExtra2")
                            {
                                objBookingpax.Visa_AttchmentExtra2 = ImageName;
                            }
                            else if (FieldName == "VisaAttachmentExtra3")
                            {
                                objBookingpax.Visa_AttchmentExtra3 = ImageName;
                            }
                            else if (FieldName == "Visa_AttachmentHotelReservation")
                            {
                                objBookingpax.Visa_AttachmentHotelReservation = ImageName;
                            }
                            else if (FieldName == "Visa_AttachmentReturnAirTicket")
                            {
                                objBookingpax.Visa_AttachmentReturnAirTicket = ImageName;
                            }
                            // Update marks the whole entity as modified, so every column is
                            // written back, not only the one attachment field.
                            objDataContext.BookPaxDetails.Update(objBookingpax);
                            objDataContext.SaveChanges();
                        }
                    }
                }
                return "success";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Copies the visa application form in mdl onto passenger mdl.PaxId, saves the booking's
        /// ParentVMSFileNo and then the passenger, and afterwards calls the back office for changed
        /// tracking numbers or a changed passport number. It returns "success", including when no
        /// passenger matches, or else an error text.
        /// </summary>
        public static string UpdatePaxVisaDetails(BookPaxDetailsModel mdl)
        {
            string result = "";
            try
            {
                // Setting Zaldarel_VisaIsActive controls the generic-ID lookups below. A missing
                // or empty value counts as 0, and only exactly 1 enables them. A non-numeric value
                // throws here, so the catch returns its message before anything is read or
                // written.
                int _IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Zaldarel_VisaIsActive")) ? "0" : Shared.Value("Zaldarel_VisaIsActive").ToString());
                bool isPassportNoChanged = false;
                string OldPassportNo = "";
                using (STPEntities objDataContext = new STPEntities())
                {
                    BookPaxDetails objBookingpax = objDataContext.BookPaxDetails.Where(s => s.PaxId == mdl.PaxId).FirstOrDefault();

                    if (objBookingpax != null)
                    {
                        // This check runs before any field is assigned, so a mismatch returns the
                        // localized error with the row untouched. Because the later assignment
                        // writes back the same value, PreviousNationality cannot be changed
                        // through this method.
                        if (objBookingpax.PreviousNationality != mdl.PreviousNationality)
                        {
                            return Resources.GetResourceString("Visa.Error.PreviousNationalityCountry", true, "B2C");
                        }
                        objBookingpax.RobotId = mdl.RobotId;
                        objBookingpax.Title = mdl.Title;
                        objBookingpax.Gender = mdl.Gender;
                        objBookingpax.FirstName = mdl.FirstName;
                        objBookingpax.MiddleName = mdl.MiddleName;
                        objBookingpax.LastName = mdl.LastName;
                        // FullName leaves out the middle name. For example, FirstName "Ana",
                        // MiddleName "B" and LastName "Ruiz" give "Ana Ruiz".
                        objBookingpax.FullName = mdl.FirstName + " " + mdl.LastName;
                        objBookingpax.MotherName = mdl.MotherName;
                        objBookingpax.FatherName = mdl.FatherName;
                        objBookingpax.Email = mdl.Email;
                        objBookingpax.Phone = mdl.Phone;
                        // default(DateTime) is treated as "not supplied", so an empty date on the
                        // form keeps the stored value. The same rule applies to the issue, expiry,
                        // receive, entered and exited dates below.
                        if (mdl.DOB != default(DateTime))
                        {
                            objBookingpax.DOB = mdl.DOB;
                        }
                        // A new passport number also rewrites TicketNo. The part before the first
                        // "_" is kept and the trimmed number is appended, so "1234_P111" with "
                        // P222 " becomes "1234_P222". A null TicketNo starts from the PaxId
                        // instead, for example 57 gives "57_P222".
                        if (objBookingpax.DocumentNumber != mdl.DocumentNumber)
                        {
                            isPassportNoChanged = true;
                            objBookingpax.DocumentNumber = mdl.DocumentNumber;

                            // OldPassportNo receives the previous TicketNo, captured before the
                            // rewrite below. That old reference is what the back-office passport
                            // update later sends next to the new one.
                            OldPassportNo = objBookingpax.TicketNo;
                            var ticketNo = objBookingpax.TicketNo?.Split('_')[0] ?? objBookingpax.PaxId.ToString();
                            objBookingpax.TicketNo = ticketNo + "_" + objBookingpax.DocumentNumber.Trim();
                        }
                        if (mdl.DocumentIssueDate != default(DateTime))
                        {
                            objBookingpax.DocumentIssueDate = mdl.DocumentIssueDate;
                        }
                        if (mdl.DocumentExpireDate != default(DateTime))
                        {
                            objBookingpax.DocumentExpireDate = mdl.DocumentExpireDate;
                        }
                        objBookingpax.PreviousNationality = mdl.PreviousNationality;

                        // DocumentCountry and DocumentNationality both take mdl.DocumentCountry.
                        // mdl.DocumentNationality is read only for the nationality generic ID
                        // further down.
                        objBookingpax.DocumentCountry = objBookingpax.DocumentNationality = mdl.DocumentCountry;
                        objBookingpax.Visa_BirthCountry = mdl.Visa_BirthCountry;
                        objBookingpax.Visa_BirthPlace = mdl.Visa_BirthPlace;
                        objBookingpax.DocumentIssuePlace = mdl.DocumentIssuePlace;
                        objBookingpax.Visa_Religion = mdl.Visa_Religion;
                        objBookingpax.Visa_Faith = mdl.Visa_Faith;
                        objBookingpax.Visa_Education = mdl.Visa_Education;
                        objBookingpax.Visa_PassportType = mdl.Visa_PassportType;
                        objBookingpax.Visa_Profession = mdl.Visa_Profession;

                        objBookingpax.Visa_Emirate = mdl.Visa_Emirate;
                        objBookingpax.Visa_InsideCity = mdl.Visa_InsideCity;
                        objBookingpax.Visa_InSideArea = mdl.Visa_InSideArea;
                        objBookingpax.Visa_InSideStreet = mdl.Visa_InSideStreet;
                        objBookingpax.Visa_InSideBuildingVilla = mdl.Visa_InSideBuildingVilla;
                        objBookingpax.Visa_InSideFloor = mdl.Visa_InSideFloor;
                        objBookingpax.Visa_InSideFlatVillaNo = mdl.Visa_InSideFlatVillaNo;
                        objBookingpax.Visa_OutSideCity = mdl.Visa_OutSideCity;
                        objBookingpax.Visa_OutSideAddress = mdl.Visa_OutSideAddress;
                        objBookingpax.Visa_MaritalStatus = mdl.Visa_MaritalStatus;
                        objBookingpax.Visa_SpouseName = mdl.Visa_SpouseName;

                        // Each attachment column is overwritten only when the form sends a
                        // non-empty value. Saving without re-uploading therefore keeps the
                        // existing files, and this method cannot clear one.
                        if (!string.IsNullOrEmpty(mdl.Visa_Attachment))
                        {
                            objBookingpax.Visa_Attachment = mdl.Visa_Attachment;
                        }
                        if (!string.IsNullOrEmpty(mdl.Visa_AttachmentPassport))
                        {
                            objBookingpax.Visa_AttachmentPassport = mdl.Visa_AttachmentPassport;
                        }
                        if (!string.IsNullOrEmpty(mdl.Visa_AttchmentExtra1))
                        {
                            objBookingpax.Visa_AttchmentExtra1 = mdl.Visa_AttchmentExtra1;
                        }
                        if (!string.IsNullOrEmpty(mdl.Visa_AttchmentExtra2))
                        {
                            objBookingpax.Visa_AttchmentExtra2 = mdl.Visa_AttchmentExtra2;
                        }
                        if (!string.IsNullOrEmpty(mdl.Visa_AttchmentExtra3))
                        {
                            objBookingpax.Visa_AttchmentExtra3 = mdl.Visa_AttchmentExtra3;
                        }
                        if (!string.IsNullOrEmpty(mdl.Visa_AttachmentHotelReservation))
                        {
                            objBookingpax.Visa_AttachmentHotelReservation = mdl.Visa_AttachmentHotelReservation;
                        }
                        if (!string.IsNullOrEmpty(mdl.Visa_AttachmentReturnAirTicket))
                        {
                            objBookingpax.Visa_AttachmentReturnAirTicket = mdl.Visa_AttachmentReturnAirTicket;
                        }
                        if (!string.IsNullOrEmpty(mdl.Visa_ChildDOBCert_Attachment))
                        {
                            objBookingpax.Visa_ChildDOBCert_Attachment = mdl.Visa_ChildDOBCert_Attachment;
                        }
                        if (!string.IsNullOrEmpty(mdl.Visa_ChildParentPassport_Attachment))
                        {
                            objBookingpax.Visa_ChildParentPassport_Attachment = mdl.Visa_ChildParentPassport_Attachment;
                        }

                        objBookingpax.FirstNameAR = mdl.FirstNameAR;
                        objBookingpax.MiddleNameAR = mdl.MiddleNameAR;
                        objBookingpax.LastNameAR = mdl.LastNameAR;
                        objBookingpax.FatherNameAR = mdl.FatherNameAR;
                        objBookingpax.MotherNameAR = mdl.MotherNameAR;
                        objBookingpax.BirthPlaceAR = mdl.Visa_BirthPlaceAR;
                        objBookingpax.DocumentIssuePlaceAR = mdl.DocumentIssuePlaceAR;
                        objBookingpax.Visa_Relationship = mdl.Visa_Relationship;
                        objBookingpax.SupplierStatus = mdl.SupplierStatus;
                        objBookingpax.VisaDepositRefundStatus = mdl.VisaDepositRefundStatus;
                        objBookingpax.gdrfad_status = mdl.gdrfad_status;
                        objBookingpax.VisaRemark = mdl.VisaRemark;

                        // The old values must be compared before they are overwritten just below.
                        // If these four assignments moved above the comparison, isChanged would
                        // always be false and the back office would never get the update.
                        bool isChanged = false;
                        if (objBookingpax.DepositTrackingNo != mdl.DepositTrackingNo ||
                        objBookingpax.VisaApplicationNo != mdl.VisaApplicationNo ||
                        objBookingpax.DepositIIMID != mdl.DepositIIMID ||
                        objBookingpax.ImmigrationRVNo != mdl.ImmigrationRVNo)
                        {
                            isChanged = true;
                        }
                        objBookingpax.DepositTrackingNo = mdl.DepositTrackingNo;
                        objBookingpax.VisaApplicationNo = mdl.VisaApplicationNo;
                        objBookingpax.DepositIIMID = mdl.DepositIIMID;
                        objBookingpax.ImmigrationRVNo = mdl.ImmigrationRVNo;

                        // VerifiedOn (local time) and VerifiedBy (the current user's identity
                        // name) are stamped only when the verified flag actually flips. Re-saving
                        // with the same flag leaves the earlier audit values in place.
                        if (objBookingpax.IsVisaVerified != mdl.IsVisaVerified)
                        {
                            objBookingpax.IsVisaVerified = mdl.IsVisaVerified;
                            objBookingpax.VerifiedOn = DateTime.Now;
                            objBookingpax.VerifiedBy = HttpContextHelper.Current.User.Identity.Name;
                        }
                        objBookingpax.VisaCurrentFileNo = mdl.VisaCurrentFileNo;
                        if (mdl.VisaReceiveDate != default(DateTime))
                        {
                            objBookingpax.VisaReceiveDate = mdl.VisaReceiveDate;
                        }
                        if (mdl.VisaEnteredDate != default(DateTime))
                        {
                            objBookingpax.VisaEnteredDate = mdl.VisaEnteredDate;
                        }
                        if (mdl.VisaExitedDate != default(DateTime))
                        {
                            objBookingpax.VisaExitedDate = mdl.VisaExitedDate;
                        }


                        // Each generic ID is resolved from the display text through
                        // DynamicDropdownBL, while nationality is resolved from the country code
                        // in the current language. An empty input leaves the previously stored ID
                        // unchanged.
                        if (_IsActive == 1)
                        {
                            if (!string.IsNullOrEmpty(mdl.Visa_PassportType))
                            {
                                objBookingpax.Visa_PassportType_GenericID = DynamicDropdownBL.FetchGenericIDByName(mdl.Visa_PassportType);
                            }
                            if (!string.IsNullOrEmpty(mdl.Gender))
                            {
                                objBookingpax.Visa_Gender_GenericID = DynamicDropdownBL.FetchGenericIDByName(mdl.Gender);
                            }

                            if (!string.IsNullOrEmpty(mdl.Visa_MaritalStatus))
                            {
                                objBookingpax.Visa_MaritalStatus_GenericID = DynamicDropdownBL.FetchGenericIDByName(mdl.Visa_MaritalStatus);
                            }

                            if (!string.IsNullOrEmpty(mdl.DocumentNationality))
                            {
                                objBookingpax.Visa_Nationality_GenericID = CommonBL.GetCountryGenericIDByCode(CommonBL.GetLanguageId(), mdl.DocumentNationality);
                            }
                            if (!string.IsNullOrEmpty(mdl.Visa_Education))
                            {
                                objBookingpax.Visa_Education_GenericID = DynamicDropdownBL.FetchGenericIDByName(mdl.Visa_Education);
                            }
                            if (!string.IsNullOrEmpty(mdl.Visa_Profession))
                            {
                                objBookingpax.Visa_Profession_GenericID = DynamicDropdownBL.FetchGenericIDByName(mdl.Visa_Profession);
                            }
                            if (!string.IsNullOrEmpty(mdl.Visa_Religion))
                            {
                                objBookingpax.Visa_Religion_GenericID = DynamicDropdownBL.FetchGenericIDByName(mdl.Visa_Religion);
                            }
                            if (!string.IsNullOrEmpty(mdl.Visa_Faith))
                            {
                                objBookingpax.Visa_Faith_GenericID = DynamicDropdownBL.FetchGenericIDByName(mdl.Visa_Faith);
                            }
                            if (!string.IsNullOrEmpty(mdl.Visa_Relationship))
                            {
                                objBookingpax.Visa_Relationship_GenericID = DynamicDropdownBL.FetchGenericIDByName(mdl.Visa_Relationship);
                            }
                        }
                        // The booking is looked up by mdl.BookingId, not by the passenger row's
                        // own BookingId. ParentVMSFileNo is overwritten even when the model value
                        // is null, and it is saved in a separate SaveChanges before the passenger.
                        BookMaster objBookMaster = objDataContext.BookMaster.Where(s => s.BookingId == mdl.BookingId).FirstOrDefault();

                        if (objBookMaster != null)
                        {
                            objBookMaster.ParentVMSFileNo = mdl.ParentVMSFileNO;
                            objDataContext.BookMaster.Update(objBookMaster);
                            objDataContext.SaveChanges();
                        }
                        // The passenger is saved before the back-office calls, so those calls
                        // build their requests from the stored values. If a call fails, the local
                        // changes remain even though the result is the exception text.
                        objDataContext.BookPaxDetails.Update(objBookingpax);
                        objDataContext.SaveChanges();

                        if (isChanged)
                        {
                            BackOfficeBL.UpdateVisaDetails(VisaServiceBL.GetVisaDetailsUpdateRQ(objBookingpax));
                        }
                        if (isPassportNoChanged)
                        {
                            // Sends the old TicketNo, the rewritten TicketNo and the new document
                            // number under the action name "UpdatePassPortAndBookingRefNO".
                            BackOfficeBL.UpdateVisaSupplierDetails(VisaServiceBL.GetVisaPassportNoUpdateRQ(OldPassportNo, objBookingpax.TicketNo, objBookingpax.DocumentNumber), objBookingpax.PaxId, "UpdatePassPortAndBookingRefNO");
                        }
                    }
                }
                result = "success";

            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Updates only the three visa dates of passenger mdl.PaxId. Each date is skipped when it
        /// equals default(DateTime), and "success" is returned even when the passenger does not
        /// exist.
        /// </summary>
        public static string UpdatePaxVisaDates(BookPaxDetailsModel mdl)
        {
            try
            {
                using (STPEntities objDataContext = new STPEntities())
                {
                    BookPaxDetails objBookingpax = objDataContext.BookPaxDetails.Where(s => s.PaxId == mdl.PaxId).FirstOrDefault();
                    if (objBookingpax != null)
                    {
                        if (mdl.VisaReceiveDate != default(DateTime))
                        {
                            objBookingpax.VisaReceiveDate = mdl.VisaReceiveDate;
                        }
                        if (mdl.VisaEnteredDate != default(DateTime))
                        {
                            objBookingpax.VisaEnteredDate = mdl.VisaEnteredDate;
                        }
                        if (mdl.VisaExitedDate != default(DateTime))
                        {
                            objBookingpax.VisaExitedDate = mdl.VisaExitedDate;
                        }
                        objDataContext.BookPaxDetails.Update(objBookingpax);
                        objDataContext.SaveChanges();
                    }
                }
                return "success";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Returns the passenger's gdrfad_status, or null when no row matches. There is no try
        /// block here, so database errors reach the caller.
        /// </summary>
        public static string fetch_VisaStatusByPaxid(int PaxID)
        {
            string status;
            using (STPEntities objDataContext = new STPEntities())
            {
                status = objDataContext.BookPaxDetails.Where(x => x.PaxId == PaxID).Select(x => x.gdrfad_status).FirstOrDefault();
            }
            return status;
        }

        /// <summary>
        /// Records a refund as a new booking. The loaded BookMaster and its passengers (only
        /// PaxId's row when PaxId &gt; 0, otherwise all of them) are re-inserted with negated
        /// amounts, the original's QC rows are copied, UpdateRefundByIdinOld is called for the
        /// original, and the configured back office is notified. It returns "Success", including
        /// when the booking is not found, or an error text.
        /// </summary>
        public static string RefundToCustomer(int Bookingid, int PaxId, decimal RefundAmount = 0, decimal _TotalAmount = 0, bool IsA2A = false, decimal SupplierRefundAmount = 0)
        {
            try
            {
                string TripType = "";
                BookMaster objBookMaster = new BookMaster();
                List<BookPaxDetails> ObjBookPax = new List<BookPaxDetails>();

                if (PaxId > 0)
                {
                    objBookMaster = Get_PNR_BY_bookingId(Bookingid);
                    ObjBookPax = AirBookingsBL.Fetch_BookPax_ByPaxId(PaxId);
                }
                else
                {
                    objBookMaster = Get_PNR_BY_bookingId(Bookingid);
                    ObjBookPax = AirBookingsBL.Fetch_BookPax_ByBookingId(Bookingid);
                }
                if (objBookMaster != null)
                {
                    // The service fee is what is kept, computed before the signs flip. For
                    // example, total 500 and refund 450 give a fee of 50. The stored result is
                    // TotalAmount -500, NetAmount and InvoiceAmount -450, and ServiceFee +50.
                    var _ServiceFee = _TotalAmount - RefundAmount;
                    // TripType holds StaxTransactionNo, with null stored as empty. It is used only
                    // by the STFS branch at the end.
                    TripType = string.IsNullOrEmpty(objBookMaster.StaxTransactionNo) ? "" : objBookMaster.StaxTransactionNo;
                    RefundAmount = RefundAmount * -1;
                    _TotalAmount = _TotalAmount * -1;

                    using (STPEntities objDataContext = new STPEntities())
                    {
                        objBookMaster.TotalAmount = _TotalAmount;
                        objBookMaster.ServiceFee = _ServiceFee;
                        objBookMaster.NetAmount = RefundAmount;
                        objBookMaster.InvoiceAmount = RefundAmount;
                        objBookMaster.Cash = 0;
                        // Resetting BookingId to 0 before Add makes Entity Framework insert the
                        // loaded object as a new row. After SaveChanges, objBookMaster.BookingId
                        // holds the new refund booking's id, and the QC copies and back-office
                        // calls below rely on that.
                        objBookMaster.BookingId = 0;
                        objBookMaster.BookDate = DateTime.Now;
                        vw_Users objUser = new vw_Users();
                        objUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.session_userdetail.ToString());
                        // Both branches prefer the identity name and fall back to the session
                        // user's DisplayName for RefundBy. Only the whole-booking branch also
                        // stores RefundById on the master.
                        if (PaxId > 0)
                        {
                            if (HttpContextHelper.Current.User.Identity.Name != null)
                            {
                                objBookMaster.RefundBy = HttpContextHelper.Current.User.Identity.Name;
                            }
                            else if (objUser != null)
                            {
                                objBookMaster.RefundBy = objUser.DisplayName;
                            }
                        }
                        else
                        {
                            if (HttpContextHelper.Current.User.Identity.Name != null)
                            {
                                objBookMaster.RefundBy = HttpContextHelper.Current.User.Identity.Name;
                            }
                            else if (objUser != null)
                            {
                                objBookMaster.RefundBy = objUser.DisplayName;
                            }
                            if (objUser != null)
                            {
                                objBookMaster.RefundById = objUser.UserId;
                            }
                        }
                        objDataContext.BookMaster.Add(objBookMaster);
                        if (ObjBookPax != null)
                        {
                            // The amounts are split evenly per passenger. For example, 3
                            // passengers with total -300, refund -270 and fee 30 give each copy
                            // BaseFare -100, Total -90 and ServiceFee 10, with Tax 0.
                            int _PaxCount = ObjBookPax.Count();
                            decimal fare = _TotalAmount / _PaxCount;
                            decimal total = RefundAmount / _PaxCount;
                            decimal serviceFee = _ServiceFee / _PaxCount;
                            foreach (BookPaxDetails item in ObjBookPax)
                            {
                                if (objUser != null)
                                {
                                    item.RefundById = objUser.UserId;
                                }
                                // PaxId 0 makes each passenger row insert as a copy. The Booking
                                // navigation is what ties it to the new master, because the
                                // master's key is only final after the SaveChanges below.
                                item.PaxId = 0;
                                item.BookingId = objBookMaster.BookingId;
                                item.BaseFare = fare;
                                item.Tax = 0;
                                item.ServiceFee = serviceFee;
                                item.Total = total;
                                item.Booking = objBookMaster;
                                objDataContext.BookPaxDetails.Add(item);
                            }
                        }
                        // A single SaveChanges inserts the new master and all passenger copies
                        // together.
                        objDataContext.SaveChanges();

                        //bookpax qc
                        var objBookPaxQC = FetchBookPaxQCBy_BookingID(Bookingid);
                        // QC rows are read from the original booking and re-created under the new
                        // refund booking with the same attribute, caption and value.
                        if (objBookPaxQC != null && objBookPaxQC.Any())
                        {
                            foreach (BookPaxQC item in objBookPaxQC)
                            {
                                if (item != null)
                                {
                                    BookPaxQC _bookpaxlqc = new BookPaxQC()
                                    {
                                        AttributeId = item.AttributeId,
                                        BookingId = objBookMaster.BookingId,
                                        CaptionName = item.CaptionName,
                                        CaptionValue = item.CaptionValue
                                    };
                                    objDataContext.BookPaxQC.Add(_bookpaxlqc);
                                }
                            }

                            objDataContext.SaveChanges();
                        }
                        // old booking
                        UpdateRefundByIdinOld(Bookingid, PaxId);
                        // For A2A refunds, the original booking is read again and stamped with the
                        // session user's id in RefundByA2A.
                        if (IsA2A)
                        {
                            BookMaster objBookingValue = Get_PNR_BY_bookingId(Bookingid);
                            objBookingValue.RefundByA2A = objUser.UserId;
                            objDataContext.BookMaster.Update(objBookingValue);
                            objDataContext.SaveChanges();
                        }
                    }

                    // TRAACS is called only when the booking has a corporate or sub-agency id. One
                    // request is sent per passenger of the original booking, limited to PaxId when
                    // one is given. The per-passenger amount is the already-negated refund divided
                    // by the refunded passenger count, for example -270 over 3 gives -90. A
                    // failure for one passenger is logged and the loop moves on to the next.
                    if (Shared.Value("BackOffice_Provider").ToUpper() == "TRAACS" && (objBookMaster.CorporateId != 0 || objBookMaster.SubAgencyId != 0))
                    {
                        List<BookPaxDetails> lstBookings = new List<BookPaxDetails>();
                        List<BookPaxDetails> lstBookPaxDetails = FetchBooking_PaxDetails(Bookingid);
                        foreach (BookPaxDetails item in lstBookPaxDetails.Where(x => PaxId <= 0 || x.PaxId == PaxId))
                        {
                            string xmlsend = string.Empty;
                            try
                            {
                                int _PaxCount = ObjBookPax.Count();
                                decimal refund = RefundAmount / _PaxCount;

                                xmlsend = TraacsInvoiceGenerator.RefundTicketRequestV1(item.PaxId, refund);
                                CRMWebServices.BackOffice.BackOfficeWS.RefundTraacsTicket(xmlsend, En_BookingType.Air.ToString(), objBookMaster.BookingId, "FlightSale", item.PaxId);
                            }
                            catch (Exception ex)
                            {
                                DBService.GenerateLog(xmlsend, "", 0, En_ExecutionStatus.Exception.ToString(), "", En_Provider.TRRAC.ToString(), "TraacsPushBookings", ex.Message, 0, 0, "", null, "");
                            }
                        }
                    }
                    else if (Shared.Value("BackOffice_Provider").ToUpper() == "STFS")
                    {
                        // For STFS, the call receives the new refund booking's id together with
                        // the original's StaxTransactionNo.
                        CommonBL.CheckIsNullOrEmpty(objBookMaster.BookingId, TripType);
                    }
                }
                return "Success";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
