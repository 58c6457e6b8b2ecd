/*
 * Builds the JSON body of a visa save-details request for one booking. It loads the booking
 * master, the booking's non-voided passengers and their uploaded documents, then resolves
 * supplier, visa type, agent, branch and user names. These are mapped into one ApplicationData
 * holding a PaxDetail per passenger. Amounts are summed over the whole passenger list, while the
 * parent file, visa number and UID come from the first passenger only. Credentials from shared
 * settings are nested as a LoginRequest, and the serialized string is returned without being sent
 * anywhere.
 */
using Newtonsoft.Json;
using VALDEDOR.Users;
using MELTAFEN.Models;
using TalviNex.Visa;
using STPSessionHelper;
using ObbeMex.Hotel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace VALDEDOR.Visa
{
    public class VisaSaveInVMSBL
    {
        /// <summary>
        /// Expects the booking to exist and to have at least one passenger without a voiding
        /// reference, because master fields and bookPaxList[0] are used without checks.
        /// </summary>
        public static string SaveVisaDetailsRQ(int BookingId)
        {
            #region Variable Declaration

            // A missing setting becomes an empty string, so the login fields serialize as ""
            // rather than null.
            string ApiKey = ObbeMex.Shared.Value("Zaldarel_VMSApiKey") ?? string.Empty;
            string UserName = ObbeMex.Shared.Value("Zaldarel_VMSUserName") ?? string.Empty;
            string Password = ObbeMex.Shared.Value("Zaldarel_VMSPassword") ?? string.Empty;

            BookMaster master = new BookMaster();
            List<BookPaxDetails> bookPaxList = new List<BookPaxDetails>();
            List<BookPaxDocumentDetails> bookPaxDocList = new List<BookPaxDocumentDetails>();

            #endregion Variable Declaration

            master = BookingBL.BookMastersByID(BookingId);
            // Keeps passengers whose VoidedRefNo is null or 0, so voided passengers are left out
            // of the counts, the sums and the pax list.
            bookPaxList = BookingBL.FetchBooking_PaxDetails(BookingId)?.Where(x => (x.VoidedRefNo == null || x.VoidedRefNo == 0)).ToList();
            bookPaxDocList = BookingBL.FetchBookPaxDocumentDetailsByBookingID(BookingId);

            // Stays an empty Supplier when the booking has no supplier name; the lookup itself may
            // return null, which the PaxVisaSupplierId assignment allows for.
            MELTAFEN.Models.Supplier Supplier = new MELTAFEN.Models.Supplier();
            
            if (!string.IsNullOrEmpty(master.Supplier))
            {
                Supplier = VALDEDOR.Supplier.SupplierBL.FetchVisaSupplierBySupplierName(master.Supplier);
            }

            // Convert.ToInt32 turns a null VisaTypeMasterID into 0, so the lookup runs with id 0;
            // a null result leaves VisaFeeId at its default and IsFamilyGroup false.
            VisaTypeMaster visaTypeMaster = VisaTypeMasterBL.FetchById(Convert.ToInt32(master.VisaTypeMasterID));
            bool IsFamilyGroup = visaTypeMaster?.IsFamilyGroupVisa == null ? false : Convert.ToBoolean(visaTypeMaster.IsFamilyGroupVisa);

            VisaSaveDetailsRequestModel visaSaveDetailsRequestModel = new VisaSaveDetailsRequestModel();

            // DocDate falls back to today's date when the booking has no issue date; session,
            // transaction and document fields are fixed placeholders.
            ApplicationData applicationData = new ApplicationData
            {
                SessionID = null,
                TransactionId = -1,
                DocNumber = string.Empty,
                DocKeys = string.Empty,
                DocDate = master.IssueDate == null ? DateTime.Now.ToString("yyyy/MM/dd") : Convert.ToDateTime(master.IssueDate).ToString("yyyy/MM/dd"),
            };

            if (visaTypeMaster != null)
            {
                applicationData.VisaFeeId = visaTypeMaster.VisaFeeId ?? 0;
            }

            // Counts match the pax type codes exactly; a passenger with any other Type string is
            // counted in none of the three but still gets a PaxDetail and adds to the sums.
            applicationData.Adults = bookPaxList.Where(x => x.Type == TalviNex.En_PaxType.ADT.ToString()).Count();
            applicationData.Children = bookPaxList.Where(x => x.Type == TalviNex.En_PaxType.CNN.ToString()).Count();
            applicationData.Infants = bookPaxList.Where(x => x.Type == TalviNex.En_PaxType.INF.ToString()).Count();
            applicationData.Remarks = (master.Visa_VisaType != null ? master.Visa_VisaType : string.Empty);
            // ToCollect and both CreditMode amounts all come from the same sum of passenger Total
            // values.
            applicationData.ToCollect = Convert.ToDecimal(bookPaxList.Sum(x => x.Total));
            applicationData.SecurityDeposit = Convert.ToDecimal(bookPaxList.Sum(x => x.DepositAmt));
            applicationData.ImgSecurityDeposit = Convert.ToDecimal(bookPaxList.Sum(x => x.Supplier_Deposit));

            string UserName1 = string.Empty;
            string AgentName = string.Empty;
            string LocationName = string.Empty;

            
            if (master.UserId != null && master.UserId > 0)
            {
                UserName1 = UsersBL.FetchUserNameByUserId(Convert.ToInt32(master.UserId));
            }
            // The sub-agency is checked first, and the corporate only when SubAgencyId is not
            // positive; with neither, AgentName and LocationName stay empty.
            if (master.SubAgencyId != null && master.SubAgencyId > 0)
            {
                AgentName = SubAgencyBL.GetSubAgencyName(Convert.ToInt32(master.SubAgencyId));
                // The booking's own BranchId wins; otherwise the agent's branch is used, and a
                // missing agent record converts to branch id 0 before the lookup.
                if (master.BranchId != null && master.BranchId > 0)
                {
                    LocationName = BranchMasterBL.FetchById(Convert.ToInt32(master.BranchId))?.BranchName;
                }
                else
                {
                    LocationName = BranchMasterBL.FetchById(Convert.ToInt32(SubAgencyBL.FetchById(Convert.ToInt32(master.SubAgencyId))?.BranchId))?.BranchName;
                }
            }
            else if (master.CorporateId != null && master.CorporateId > 0)
            {
                AgentName = CorporateBL.GetCorporateName(Convert.ToInt32(master.CorporateId));
                if (master.BranchId != null && master.BranchId > 0)
                {
                    LocationName = BranchMasterBL.FetchById(Convert.ToInt32(master.BranchId))?.BranchName;
                }
                else
                {
                    LocationName = BranchMasterBL.FetchById(Convert.ToInt32(CorporateBL.FetchById(Convert.ToInt32(master.CorporateId))?.BranchId))?.BranchName;
                }
            }

            applicationData.AgentName = AgentName;
            applicationData.LocationName = LocationName;
            applicationData.UserName = UserName1;
            // The numeric agent, location and creator ids are sent as 0, so only the names
            // gathered above identify them.
            applicationData.LocationId = 0;
            applicationData.AgentId = 0;
            applicationData.CreatedBy = 0;
            applicationData.ParentFileNo = master.ParentVMSFileNo;
            // The parent visa number and UID are taken from the first non-voided passenger only,
            // whatever the others hold.
            applicationData.ParentVisaNo = bookPaxList[0].VisaCurrentFileNo;
            applicationData.ParentPaxUID = bookPaxList[0].VisaUIDNumber;

            List<PaxDetail> paxDetailsList = new List<PaxDetail>();
            // Starts at -1 and rises once per passenger, so three passengers get PaxId -1, 0 and
            // 1.
            int paxId = -1;
            foreach (BookPaxDetails bookPax in bookPaxList)
            {
                PaxDetail paxDetail = new PaxDetail();
                paxDetail.PaxId = paxId;
                paxDetail.Pax_First_Name_EN = bookPax.FirstName ?? string.Empty;
                paxDetail.PAX_FIRST_NAME_AR = bookPax.FirstNameAR ?? string.Empty;
                paxDetail.Pax_Last_Name_EN = bookPax.LastName ?? string.Empty;
                paxDetail.PAX_LAST_NAME_AR = bookPax.LastNameAR ?? string.Empty;
                paxDetail.PAX_MIDDLE_NAME_EN = bookPax.MiddleName ?? string.Empty;
                paxDetail.PAX_MIDDLE_NAME_AR = bookPax.MiddleNameAR ?? string.Empty;
                paxDetail.PaxVisitorFathername = bookPax.FatherName ?? string.Empty;
                paxDetail.PaxVisitorSex = bookPax.Gender ?? string.Empty;

                paxDetail.PaxVisitorDob = bookPax.DOB != null ? Convert.ToDateTime(bookPax.DOB).ToString("yyyy/MM/dd") : string.Empty;
                paxDetail.PaxVisitorPob = null;
                // A null spouse name is sent as "-", while most other missing text fields are sent
                // as empty strings.
                paxDetail.PaxVisitorSpouseName = bookPax.Visa_SpouseName?.ToString() ?? "-";
                paxDetail.PaxVisitorPassportNo = bookPax.DocumentNumber ?? string.Empty;
                paxDetail.PaxVisitorPassportIssueDate = bookPax.DocumentIssueDate == null ? string.Empty : Convert.ToDateTime(bookPax.DocumentIssueDate).ToString("yyyy/MM/dd");
                paxDetail.PaxVisitorPassportExpiryDate = bookPax.DocumentExpireDate == null ? string.Empty : Convert.ToDateTime(bookPax.DocumentExpireDate).ToString("yyyy/MM/dd");
                paxDetail.PaxVisitorRelation = bookPax.Visa_Relationship ?? "";
                paxDetail.PaxVisitorAccompaniedBy = "-";
                // A null generic id converts to 0 here and in the other *_GenericID conversions
                // below.
                paxDetail.PaxVisitorNationalityId = Convert.ToInt32(bookPax.Visa_Nationality_GenericID);
                paxDetail.PaxVisitorNationality = bookPax.DocumentNationality ?? string.Empty;
                paxDetail.PaxVisitorMobile = bookPax.Phone ?? string.Empty;
                paxDetail.PaxVisitorEmail = bookPax.Email ?? string.Empty;
                paxDetail.PaxVisaEntryNo = "-";
                paxDetail.PaxStatus = "A";

                // Every passenger gets the booking-level travel date as the arrival date.
                paxDetail.PaxArrivalDate = master.TravelDate == null ? string.Empty : Convert.ToDateTime(master.TravelDate).ToString("yyyy/MM/dd");
                // Maps ADT to ADULT, CNN to CHILD and INF to INFANT; any other code becomes "-".
                paxDetail.PaxType = bookPax.Type == "ADT" ? "ADULT" : (bookPax.Type == "CNN" ? "CHILD" : (bookPax.Type == "INF" ? "INFANT" : "-"));

                #region Documents

                List<Document> DocList = new List<Document>();
                int i = 0;
                // Built from the current HTTP request's scheme and host, so this method needs a
                // live request context; the value is rebuilt for each passenger.
                string BaseUrl = $"{HttpContextHelper.Current.Request.Scheme}{Uri.SchemeDelimiter}{HttpContextHelper.Current.Request.Host.ToString()}";

                // An absent or empty setting yields port id 0; a non-numeric value would make
                // Convert.ToInt32 throw.
                int PaxArrivalPortId = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Zaldarel_PaxArrivalPortId")) ? "0": ObbeMex.Shared.Value("Zaldarel_PaxArrivalPortId"));

                // Documents are tied to a passenger by BookPaxDetailId equal to the passenger's
                // PaxId, and only those with a positive GenericDocumentId are sent.
                foreach (var doc in bookPaxDocList.Where(c => c.BookPaxDetailId == bookPax.PaxId && c.GenericDocumentId != null && c.GenericDocumentId > 0))
                {
                    Document docTemp = new Document();
                    docTemp.DocId = Hotel_Search_WS.ToInt(doc.GenericDocumentId);
                    docTemp.DocName = doc.DocName;
                    docTemp.FilePath = BaseUrl + "/VisaDocuments/" + doc.DocumentURL;
                    // FileName is the document's index within this passenger, so numbering
                    // restarts at "0" for each passenger.
                    docTemp.FileName = i.ToString();
                    // For "Scan.PDF" the extension becomes "pdf"; a URL with no extension falls
                    // back to "jpeg".
                    var fileExtension = Path.GetExtension(doc.DocumentURL)?.TrimStart('.').ToLower();
                    docTemp.FileExtension = !string.IsNullOrEmpty(fileExtension) ? fileExtension : "jpeg";

                    DocList.Add(docTemp);
                    i++;
                }
                paxDetail.Documents = DocList;

                #endregion Documents

                #region Extra Pax fields

                paxDetail.PAX_ARRIVAL_PORT_ID = PaxArrivalPortId;
                // The visa nationality id is reused for departure, birth, passport issue, abroad
                // and permanent country.
                paxDetail.DEPARTURE_COUNTRY_ID = Convert.ToInt32(bookPax.Visa_Nationality_GenericID);
                paxDetail.PAX_GENDER_ID = Convert.ToInt32(bookPax.Visa_Gender_GenericID);
                paxDetail.PAX_BIRTH_COUNTRY_ID = Convert.ToInt32(bookPax.Visa_Nationality_GenericID);
                paxDetail.PAX_GENDER_ID = Convert.ToInt32(bookPax.Visa_Gender_GenericID);
                paxDetail.MARITAL_STATUS_ID = Convert.ToInt32(bookPax.Visa_MaritalStatus_GenericID);
                paxDetail.BIRTH_PLACE_EN = !string.IsNullOrEmpty(bookPax.Visa_BirthPlace) ? bookPax.Visa_BirthPlace : string.Empty;
                paxDetail.BIRTH_PLACE_AR = !string.IsNullOrEmpty(bookPax.BirthPlaceAR) ? bookPax.BirthPlaceAR : string.Empty;
                paxDetail.MOTHER_NAME_EN = !string.IsNullOrEmpty(bookPax.MotherName) ? bookPax.MotherName : string.Empty;
                paxDetail.MOTHER_NAME_AR = !string.IsNullOrEmpty(bookPax.MotherNameAR) ? bookPax.MotherNameAR : string.Empty;
                paxDetail.EDUCATION_LEVEL_ID = Convert.ToInt32(bookPax.Visa_Education_GenericID);
                paxDetail.RELIGION_ID = Convert.ToInt32(bookPax.Visa_Religion_GenericID);
                paxDetail.PROFESSION_ID = Convert.ToInt32(bookPax.Visa_Profession_GenericID);
                paxDetail.VISIT_REASON = "TOURIST";
                paxDetail.PASSPORT_TYPE_ID = Convert.ToInt32(bookPax.Visa_PassportType_GenericID);
                paxDetail.PASSPORT_ISSUE_PLACE_EN = !string.IsNullOrEmpty(bookPax.DocumentIssuePlace) ? bookPax.DocumentIssuePlace : string.Empty;
                paxDetail.PASSPORT_ISSUE_PLACE_AR = !string.IsNullOrEmpty(bookPax.DocumentIssuePlaceAR) ? bookPax.DocumentIssuePlaceAR : string.Empty;
                paxDetail.PASSPORT_ISSUE_COUNTRY_ID = Convert.ToInt32(bookPax.Visa_Nationality_GenericID);
                // FAITH_ID is -1 when the faith id is null, 0 or negative, instead of the 0 the
                // other id conversions give.
                paxDetail.FAITH_ID = bookPax.Visa_Faith_GenericID != null && Convert.ToInt32(bookPax.Visa_Faith_GenericID) > 0 ?
                                                Convert.ToInt32(bookPax.Visa_Faith_GenericID) : -1;
                // City, emirate, address and home phone are fixed values, not read from the
                // booking.
                paxDetail.LOCAL_CITY_ID = 14;
                paxDetail.LOCAL_EMIRATE_ID = 21;
                paxDetail.LOCAL_ADDRESS = "-";
                paxDetail.LOCAL_HOME_PHONE = "-";
                paxDetail.ABROAD_COUNTRY_ID = Convert.ToInt32(bookPax.Visa_Nationality_GenericID);
                paxDetail.ABROAD_PHONE = !string.IsNullOrEmpty(bookPax.Phone) ? bookPax.Phone : "";
                paxDetail.ABROAD_ADDRESS = !string.IsNullOrEmpty(bookPax.Visa_OutSideAddress) ? bookPax.Visa_OutSideAddress : "-";
                paxDetail.PERMANENT_COUNTRY_ID = Convert.ToInt32(bookPax.Visa_Nationality_GenericID);

                paxDetail.REQUEST_NO = "";
                paxDetail.RESPONSE_ID = 1;
                paxDetail.DRAFT_STATUS = "Y";
                paxDetail.Status = "A";
                // For a family group visa a passenger with relationship id 3 is grouped as "3",
                // and one without a positive relationship id as "1"; for any other visa every
                // passenger is "1".
                paxDetail.PaxGroupBy = IsFamilyGroup ? (bookPax.Visa_Relationship_GenericID != null && Convert.ToInt32(bookPax.Visa_Relationship_GenericID) > 0 ? bookPax.Visa_Relationship_GenericID.ToString() : "1") : "1";
                paxDetail.RESPONSE_MESSAGE = "";
                // Falls back to 0 when the supplier lookup returned null or its VMS supplier id is
                // not positive.
                paxDetail.PaxVisaSupplierId = Supplier != null && Supplier?.VMS_SupplierID > 0 ? Convert.ToInt32(Supplier.VMS_SupplierID) : 0;
                // Per-passenger deposits are sent here, and their totals were also placed on
                // applicationData.
                paxDetail.PaxVisaSecurityDeposit = Convert.ToDecimal(bookPax.DepositAmt);
                paxDetail.PaxVisaImgSecurityDeposit = Convert.ToDecimal(bookPax.Supplier_Deposit);

                #endregion Extra Pax fields
                paxDetailsList.Add(paxDetail);
                paxId++;
            }

            // Guarantor fields default to "-" when absent, except the name, which defaults to
            // "onArrival".
            applicationData.GrntName = !string.IsNullOrEmpty(master.Visa_GuarantorName) ? master.Visa_GuarantorName : "onArrival";
            applicationData.GrntVisaNo = !string.IsNullOrEmpty(master.Visa_GuarantorPassportVisaNumber) ? master.Visa_GuarantorPassportVisaNumber : "-";
            applicationData.GrntVisaExpDate = master.Visa_GuarantorPassportVisaExpiryDate != null ? Convert.ToDateTime(master.Visa_GuarantorPassportVisaExpiryDate).ToString("yyyy/MM/dd") : "-";
            applicationData.GrntPassportNo = "-";
            applicationData.GrntPassportIssueDate = "-";
            applicationData.GrntPassportExpDate = "-";
            // The single guarantor contact number fills both the mobile and the office number.
            applicationData.GrntMobileNo = master.Visa_GuarantorContactNumber ?? "-";
            applicationData.GrntOfficeNo = master.Visa_GuarantorContactNumber ?? "-";
            applicationData.GrntEmail = master.Visa_GuarantorEmailAddress ?? "-";
            // The nationality code is turned into a country generic id for the current language; 0
            // when no code is stored.
            applicationData.GrntNationalityId = !string.IsNullOrEmpty(master.Visa_GuarantorPassportNationality) ? CommonBL.GetCountryGenericIDByCode(CommonBL.GetLanguageId(), master.Visa_GuarantorPassportNationality) : 0;
            // The raw nationality code is sent as the name, with an empty string when it is null.
            applicationData.GrntNationalityName = master.Visa_GuarantorPassportNationality ?? string.Empty;
            applicationData.GrnReceiptNo = "-";
            applicationData.VisaUrgentStatus = "N";
            applicationData.PaxLGRdetails = "-";
            applicationData.GrntEmiratesId = !string.IsNullOrEmpty(master.GrntEmiratesId) ? master.GrntEmiratesId : "-";
            applicationData.GrntEmiratesIdExpDate = master.GrntEmiratesIdExpDate != null ? Convert.ToDateTime(master.GrntEmiratesIdExpDate).ToString("yyyy/MM/dd") : "-";

            applicationData.VisaMainCategory = master.VisaSalesMainCategoryGenericCode;
            applicationData.VisaSubCategory = master.VisaSalesSubCategoryGenericCode;

            // The pax list is attached only after every passenger has been mapped.
            applicationData.PaxDetailsList = paxDetailsList;

            CreditMode creditMode = new CreditMode();
            creditMode.Mode = "CREDIT";
            creditMode.BaseAmount = Convert.ToDecimal(bookPaxList.Sum(x => x.Total));
            creditMode.LocalAmount = Convert.ToDecimal(bookPaxList.Sum(x => x.Total));

            applicationData.CreditMode = creditMode;

            LoginRequest loginRequest = new LoginRequest();
            loginRequest.ApiKey = ApiKey;
            loginRequest.UserName = UserName;
            loginRequest.Password = Password;

            // Credentials travel inside the application payload rather than in a separate call.
            applicationData.LoginRequest = loginRequest;

            visaSaveDetailsRequestModel.applicationData = applicationData;

            // Returns indented JSON of the whole request model.
            return JsonConvert.SerializeObject(visaSaveDetailsRequestModel, Formatting.Indented);
        }
    }
}
