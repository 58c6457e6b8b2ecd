/*
 * Builds the back-office export XML for a booking and the bookings grouped with it, and returns it
 * as a string. It first settles request-wide context: switches from Shared.Value, the in-house
 * flag and user type, the session sub agency and portal settings. Then it writes one BookingMaster
 * per booking row, with header and amount elements, a BookingDetails list of pax and a
 * BookingSegments list. For each row a supplier id and type go through a chain of overrides before
 * being written. SIRExportXMLForPackages calls CreateXml with the configured provider and also
 * saves the result as a file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using MELTAFEN.Models;
using VALDEDOR.Users;
using VALDEDOR.DynamicDropdown;
using TalviNex.TripPlanner;
using TalviNex.SabreWebservices;

using AutoMapper;
using TalviNex;
using STPSessionHelper;
using ObbeMex;
using ZentaVik;
using MELTAFEN;
using Newtonsoft.Json;
using VALDEDOR.Visa;
using VALDEDOR.VCC;
using VALDEDOR.CMS;
using Newtonsoft.Json.Converters;
using VALDEDOR.ApproveOrder;
using Microsoft.AspNetCore.Http;

namespace VALDEDOR
{
    public static partial class CommonBL
    {
        #region Create Xml from Booking Master
        /// <summary>
        /// Builds one XML document for the back-office export and returns it as a string. The root
        /// is BookingMasters, with one BookingMaster element per booking row. Type picks the
        /// back-office format: only CFCI writes ClientId, SupplierId, TransationType, TotalAmount,
        /// NetAmount, Remaining, the incentive element and ServiceFee, and the Tax element differs
        /// between CFCI/Kerala and Standard. Any exception is caught and returned as an
        /// ErrorMessage element inside the XML, so callers must inspect the text rather than rely
        /// on an exception.
        /// </summary>
        public static string CreateXml(int BookingId, string Type, int SubAgencyId, bool Iswebservice = true,string XMLEndPoint = "",string staxtransactionno="")
        {
            #region Visa

            // A missing or empty setting counts as 0, meaning off. A non-numeric value makes
            // Convert.ToInt32 throw before the try block.
            int VisaIsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Zaldarel_VisaIsActive")) ? "0" : Shared.Value("Zaldarel_VisaIsActive").ToString());

            #endregion Visa

            // Only the value 1 enables the PassengerID and PassengerName elements near the end of
            // each row. As with the visa setting, a non-numeric value throws here, outside the try
            // block, so no error XML is returned.
            int ProfilePushFlag = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("BackOffice_EnableProfilePush")) ? "0" : Shared.Value("BackOffice_EnableProfilePush").ToString());

            // The session group is read once for all rows. It is used only in the SAC/SAA
            // incentive branch. If it is null there, the exception is caught by that section's try
            // block and written as ErrorTag1, and the rest of the export continues.
            UserGroup ObjGroup = SessionHelper.GetObjectFromJson<UserGroup>(TalviNex.En_Session.GroupDetails.ToString());

            #region Get IsInhouse flag

            // isInhouse starts false and is set only from the flag part of the role string. In the
            // amount branches below it is always combined with userType being TC.
            bool isInhouse = false;
            // Read once for the whole export. It chooses between the two incentive element names
            // written for every pax.
            int EnableIncentiveTag = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("BackOffice_IncentiveTag")) ? "0" : Shared.Value("BackOffice_IncentiveTag").ToString());
            string singleInhouseData = "";
            // An empty result leaves sourceType to be decided from the login in the next region. A
            // non-empty result must contain an underscore for the split below.
            singleInhouseData = FatchRoleByBookingID(BookingId);

            #region Get Static Data

            // This static data comes from session and may be null. Each later use checks for null
            // before reading EmployeeID or IsStaxImportPNR.
            AirResult ObjAirResult = SessionHelper.GetObjectFromJson<AirResult>(TalviNex.En_Session.SterlingStaticData_Data.ToString());

            #endregion Get Static Data

            string sourceType = "";
            string IsInhouse = "";
            if (singleInhouseData != "")
            {

                // singleInhouseData must have the form "source_flag". Index 1 is read directly, so
                // a value without an underscore throws before the try block and the error XML is
                // not produced. Example: "TC_true" gives sourceType "TC" and isInhouse true.
                string[] lstSource = singleInhouseData.Split('_');
                sourceType = lstSource[0];
                IsInhouse = lstSource[1];
            }

            // The comparison ignores case. Any value other than "true", including an empty one,
            // leaves isInhouse false.
            if (IsInhouse.ToLower() == "true")
            {
                isInhouse = true;
            }

            #endregion Get IsInhouse flag

            #region Up Interface Login Type B2B/B2C

            // Runs only when the booking gave no source role. A logged-in non-WLK user ends as B2B
            // and leaves sourceType empty. A WLK user or no login ends as B2C, which maps to TC.
            if (sourceType == "")
            {
                string loginType = "B2C";

                if (loginType != RoleType.B2B.ToString())
                {
                    if (HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.LoginDetails.ToString()) != null)
                    {
                        vw_Users objLoginData = SessionHelper.GetObjectFromJson<vw_Users>(TalviNex.En_Session.LoginDetails.ToString());

                        if (objLoginData.GroupType == GroupType.WLK.ToString())
                        {
                            loginType = RoleType.B2C.ToString();
                        }
                        else
                        {
                            loginType = RoleType.B2B.ToString();
                        }
                    }
                    else
                    {
                        loginType = RoleType.B2C.ToString();
                    }

                }

                // Only a B2C result assigns a source. A B2B result leaves sourceType empty, and an
                // empty userType matches neither TC nor B2B in the later tests, so such users
                // reach the sub-agent NetAmount branch.
                if (loginType == RoleType.B2C.ToString())
                {
                    sourceType = TalviNex.En_RoleType.TC.ToString();
                }


            }

            #endregion Up Interface Login Type B2B/B2C

            #region Gl Account No & Cost Centre Name
            string glaccountno = string.Empty;
            string glaccountno_iqd = string.Empty;
            string priceCategory = string.Empty;
            string customerID = string.Empty;
            string STP_PNR = string.Empty;
            string ClientId_CreditCard = string.Empty;
            string ClientId_DebitCard = string.Empty;
            string parentPaymentGateway = Shared.Value("BackOffice_ParentPaymentGateway");
            string clientIdCreditCard = Shared.Value("BackOffice_ClientIdCreditCard");
            string backOfficeCustomerID = Shared.Value("BackOffice_CustomerId");
            string parentCustomerID = Shared.Value("BackOffice_ParentCustomerId");


            // userType is fixed here for the whole export. Every amount branch that asks about an
            // in-house TC compares it with the TC role name and also checks isInhouse.
            string userType = sourceType;


            #region Total Amount

            // Reset to 0 and rebuilt from the pax totals for each row. TotalAmount and NetAmount
            // then write it.
            decimal totalAmount = 0;

            #endregion

            #region Calculate the SubAgency Id

            string agencyId = "";
            SubAgency objSubAgency = new SubAgency();
            // SalesSubAgencyId overrides SubAgencyId whenever it is non-empty. The lookup is
            // skipped for "" and "0", and int.Parse throws on any other non-numeric value.
            if (HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SubAgencyId.ToString()) != null)
            {
                agencyId = HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SubAgencyId.ToString()).ToString();
                if (!string.IsNullOrEmpty(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SalesSubAgencyId.ToString())))
                {
                    agencyId = HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SalesSubAgencyId.ToString()).ToString();
                }
            }

            if (agencyId != "" && agencyId != "0")
            {
                objSubAgency = Users.SubAgencyBL.FetchById(int.Parse(agencyId));

            }

            #endregion Calculate the SubAgency Id
            // Starts null. While no row has supplied sub-agency data, the PrePaid and Customer
            // ClientId branches write an empty element and MachineID stays empty.
            SubAgency subAgencyData = null;

            if (ObjGroup != null)
            {
                var LimitRights = ObjGroup.LimitedRights;
            }
            string bankName = string.Empty;
            string divisionName = string.Empty;
            string gotC1Name = string.Empty;
            string costCentreName = string.Empty;
            // These amounts are set again for a row by the order summaries, by the booking record
            // for direct bookings, or by the package overrides. When an order has no flight or
            // hotel summary, the previous row's values, or 0, remain for BookedFare, LowestFare
            // and HigherFare.
            decimal cheapestAmount = 000;
            decimal maximumAmount = 000;
            decimal netAmount = 000;
            // It is filled only while it is still empty, from the referenced traveller's display
            // name. After that, only the latest approver with status 1 replaces it.
            string customerLastName = string.Empty;
            string cardReceiptNo = string.Empty;
            string bankTransactionID = string.Empty;
            string chequeNo = string.Empty;
            string chequeDate = string.Empty;
            string customer = string.Empty;
            string bankName1 = string.Empty;
            string cityName = string.Empty;
            // The out-of-policy reason text and code live across rows and are assigned only when a
            // lookup returns non-empty text. A later row without a reason therefore keeps the
            // earlier row's text.
            string outReasonForBooking = string.Empty;
            string outReasonCode = string.Empty;




            // A StringWriter reports UTF-16, so the declaration says encoding="utf-16".
            // WriteStartDocument(true) also adds standalone="yes".
            StringWriter sw = new StringWriter();
            XmlTextWriter tw = new XmlTextWriter(sw);
            tw.WriteStartDocument(true);
            // Indentation of 2 only takes effect because Formatting is Indented. Each nested
            // element is indented two more spaces.
            tw.Formatting = System.Xml.Formatting.Indented;
            tw.Indentation = 2;
            PortalSettingsBL.FetchPortalSetting_LangByLanguageId(1);
            // Starts as an empty list so that the catch block can test it, even when the fetch
            // inside the try fails before dt is assigned.
            List<Vw_BookMasterAllDetails> dt = new List<Vw_BookMasterAllDetails>();
            // Starts as an empty BookMaster. When BookingId is 0, later field reads see default
            // values instead of a null reference.
            BookMaster objbookmasterdata = new BookMaster();
            // Starts as a new, non-null object and is replaced only for package rows. A Package
            // row therefore takes the Package_ItemID branch below even when no package data was
            // fetched for it. Only a fetch that returns null sends a Package row to the plain
            // BookingType branch.
            PackageBAL.PackageBackOfficeData ObjPackageBackOfficeData = new PackageBAL.PackageBackOfficeData();

            #region Portal Settings Data

            // Used only for the B2C customer fallback of credit payments in the ClientId section.
            vw_PortalSettings objPortalSetting = PortalSettingsBL.PortalSettings_User("");

            #endregion Portal Settings Data




            // Only failures inside this block become error XML. A failure in the setup above, such
            // as an unparsable setting or session value, reaches the caller as an exception.
            try
            {
                #region Booking Details

                #region Fetch All Booking Details By Bookingid

                // BookingId 0 skips this fetch and the per-row refetch inside the loop, so
                // objbookmasterdata stays the empty object for every row.
                if (BookingId != 0)
                {
                    objbookmasterdata = BookingBL.Fetch_By_BookingId(BookingId);
                }

                // Iswebservice chooses the fetch: true reads through FetchBookingsByBookingId and
                // false through FetchMultipleBookingsByBookingId. Either way, each returned row
                // becomes one BookingMaster element.
                if (!Iswebservice)
                {
                    dt = BookingBL.FetchMultipleBookingsByBookingId(BookingId);
                }
                else
                {
                    dt = BookingBL.FetchBookingsByBookingId(BookingId);
                }

                #endregion

                // All BookingMaster elements are written inside this root. In the error path,
                // WriteEndDocument closes it together with anything else still open.
                tw.WriteStartElement("BookingMasters");

                // Many values are declared outside this loop and are never reset per row:
                // costCentreName, customer, customerLastName, glaccountno,
                // subAgencyData and the three approval amounts. Later rows therefore see what
                // earlier rows left. For example, once one row sets costCentreName, the
                // following rows keep that value.
                foreach (Vw_BookMasterAllDetails items in dt)
                {
                    #region Fetch Single Or Package Bookingid Details If -Bookingid is not equal to 0

                    if (BookingId != 0)
                    {
                        // Each row reloads the booking record by the row's own BookingId.
                        // objbookmasterdata therefore describes the current row rather than the
                        // booking passed in, and a package's parts each read their own record.
                        objbookmasterdata = BookingBL.Fetch_By_BookingId_For_IUR(items.BookingId);
                    }
                    #endregion

                    // Both start empty for every row. If no step below sets them, SupplierId and
                    // TransationType are written empty.
                    string pccsupplierType = "";
                    string pccsupplierID = "";



                    #region Get Backoffice Supplier Id By Supplier
                    // The back-office detail is expected as "id_type". Index 1 is read without a
                    // length check, so a non-empty value without an underscore throws.
                    string strBackOffice = FatchBackOfficeDetailFromSupplier(items.Supplier);

                    // An empty or missing setting gives an empty string, which turns off the ACH
                    // replacement below.
                    string strTPACHSPLID = string.IsNullOrEmpty(Shared.Value("BackOffice_TPACHSupplierId")) ? "" : Shared.Value("BackOffice_TPACHSupplierId");

                    #region Get Supplier Id By Supplier

                    // An empty back-office detail skips the split, the MultiSupplierId lookup and
                    // the ACH replacement. The id and type then stay empty unless a later override
                    // sets them.
                    if (!string.IsNullOrEmpty(strBackOffice))
                    {
                        // Example: "1234_ABC" gives id "1234" and type "ABC".
                        string[] lstStr = strBackOffice.Split('_');
                        
                        // A MultiSupplierId takes precedence over the split value. The id must
                        // exist in MultiSupplierInfo, because the FirstOrDefault result is used
                        // without a null check.
                        if (objbookmasterdata.MultiSupplierId > 0)
                        {
                            var result = OBVATOStaticData.MultiSupplierInfo.Where(m => m.Id == objbookmasterdata.MultiSupplierId).FirstOrDefault();
                            pccsupplierID = result.BackOfficeId.ToString();
                            pccsupplierType = result.BackofficeType;
                        }
                        else if (lstStr != null)
                        {
                            // Empty parts are skipped. Example: "_ABC" leaves the id empty and
                            // sets the type to "ABC".
                            if (lstStr[0] != null && lstStr[0] != "")
                                pccsupplierID = lstStr[0];
                            if (lstStr[1] != null && lstStr[1] != "")
                                pccsupplierType = lstStr[1];
                        }
                        // A booking whose PVC is ACH has its supplier id replaced by
                        // BackOffice_TPACHSupplierId, but only when that setting is present.
                        if (objbookmasterdata != null && !string.IsNullOrEmpty(objbookmasterdata.TP_PVCCode) && objbookmasterdata.TP_PVCCode.ToUpper() == FlightPVC.ACH.ToString() && !string.IsNullOrEmpty(strTPACHSPLID))
                        {
                            pccsupplierID = strTPACHSPLID;
                        }


                    }


                    #endregion

                    #endregion

                    #region Single Pcc Wise Suuplier id - if found then overwrite the backoffice suplier id as per backoffice pcc wise supplierid"

                    // This PCC-specific setting overrides the supplier chosen above. Later steps
                    // can still replace the id again, in this order: package data, visa fallback,
                    // manual supplier and dynamic package setting.
                    if (!string.IsNullOrEmpty(items.TP_PCC))
                    {
                        // The key is built from the trimmed PCC. Example: PCC " AB12 " reads
                        // BackOffice_PCCSupplierId_AB12.
                        var strPccSupplierId = Shared.Value("BackOffice_PCCSupplierId_" + items.TP_PCC.Trim());
                        if (!string.IsNullOrEmpty(strPccSupplierId))
                        {
                            // Only the id is replaced. The supplier type chosen earlier is kept.
                            pccsupplierID = strPccSupplierId;
                        }
                    }

                    #endregion

                    string remarks = string.Empty;


                    #region Gl Account No - Cost Centre Name

                    if (items.SubAgencyId != null)
                    {
                        // When a row has no SubAgencyId, subAgencyData keeps whatever the previous
                        // row fetched. It stays null only if no earlier row had one.
                        subAgencyData = Users.SubAgencyBL.GetGLAccountNo(Convert.ToInt32(items.SubAgencyId));
                    }


                    #endregion Gl Account No - Cost Centre Name

                    // Holds all pax rows for the booking. Later loops filter them again by the
                    // row's BookingId. The package fare and the BaseFare add-on defaults change
                    // these objects in memory, not in storage.
                    var paxDetails = BookingBL.Fetch_By_BookingID(items.BookingId);
                    // Booking-level QC attributes. The same list is written as a UDID block under
                    // every pax of the row.
                    var qcData = QCAttributeMasterBL.FetchByBookingId(items.BookingId);

                    // paxDetails must hold at least one row, because FirstOrDefault() is
                    // dereferenced. For a non-dynamic package, the package supplier replaces the
                    // current one. Every pax BaseFare and VATRate is overwritten in memory with
                    // the package totals before the fare elements are written below.
                    if (paxDetails.FirstOrDefault().PackageId != null && paxDetails.FirstOrDefault().PackageId != 0 && items.BookingType != TalviNex.En_BookingType.DynamicPackage.ToString())
                    {
                        // The package export data is looked up by the first pax's PaxId, so one
                        // record covers every pax of the row.
                        ObjPackageBackOfficeData = PackageBAL.FetchPackageBackOfficeExportData(paxDetails.FirstOrDefault().PaxId);
                        if (ObjPackageBackOfficeData != null)
                        {
                            // The package supplier replaces both the id and the type, including a
                            // PCC-specific id set above.
                            pccsupplierID = ObjPackageBackOfficeData.SupplierID;
                            pccsupplierType = ObjPackageBackOfficeData.SupplierType;
                            foreach (var PaxItem in paxDetails)
                            {
                                PaxItem.BaseFare = ObjPackageBackOfficeData.TotalCost;
                                PaxItem.VATRate = ObjPackageBackOfficeData.Package_VatRate;
                            }
                        }
                    }

                    #region Calculate Customer

                    // Adds each pax Total to totalAmount. It also keeps the first non-null cost
                    // centre and the first non-empty first name, and later pax never replace them.
                    totalAmount = 0;
                    foreach (var item in paxDetails.Where(c => c.BookingId == items.BookingId))
                    {
                        if (item.Total != null)
                        {
                            // Pax totals are summed with their signs, so a negative (refunded) pax
                            // total lowers the sum.
                            totalAmount += Convert.ToDecimal(item.Total);
                        }

                        if (item.CostCentreName != null && string.IsNullOrEmpty(costCentreName))
                        {
                            costCentreName = item.CostCentreName;
                        }

                        if (!string.IsNullOrEmpty(item.FirstName) && string.IsNullOrEmpty(customer))
                        {
                            customer = item.FirstName;
                        }

                    }

                    #endregion Calculate Customer

                    // Fetched before the BookingMaster element is opened, but written only after
                    // the pax list, under BookingSegments.
                    var segmentDetails = BookingBL.FetchSegment_By_BookingID(items.BookingId);

                    Dictionary<string, string> keyValuesPair = new Dictionary<string, string>();

                    try
                    {
                        // Builds remarks as "key-value" pairs joined by '^', then drops the
                        // trailing caret. Example: {A:1, B:2} gives "A-1^B-2". Any failure is
                        // swallowed, leaving whatever was built so far.
                        foreach (var keyValuePair in BookingBL.FetchQCAttribute_By_BookingID(items.BookingId))
                        {
                            var resultData = keyValuePair.Key + "-" + keyValuePair.Value;
                            remarks += resultData + "^";
                        }
                        if (remarks.Length > 1)
                        {
                            remarks = remarks.Remove(remarks.Length - 1);
                        }
                    }
                    catch (Exception)
                    {

                    }

                    // A null IsOutPolicy counts as false. Only an id above 0 triggers the reason
                    // lookups.
                    if (objbookmasterdata.IsOutPolicy.GetValueOrDefault(false) == true)
                    {
                        if (objbookmasterdata.Reasonidforbooking != null && objbookmasterdata.Reasonidforbooking > 0)
                        {
                            // WSSqlDb resolves the same reason id twice: once for its text here
                            // and once for its code below.
                            string strReasonForBooking = WSSqlDb.FetchReasonForBookingById(Convert.ToInt32(objbookmasterdata.Reasonidforbooking));
                            if (!string.IsNullOrEmpty(strReasonForBooking))
                            {
                                outReasonForBooking = strReasonForBooking;
                            }

                            string strReasonCodeForBooking = WSSqlDb.FetchReasonCodeForBookingById(Convert.ToInt32(objbookmasterdata.Reasonidforbooking));
                            if (!string.IsNullOrEmpty(strReasonCodeForBooking))
                            {
                                outReasonCode = strReasonCodeForBooking;
                            }
                        }

                        if (!string.IsNullOrEmpty(objbookmasterdata.ReasonRemark))
                        {
                            // Example: reason "Late" with remark "urgent" gives "Late - urgent".
                            // With no reason text the remark stands alone.
                            outReasonForBooking = (string.IsNullOrEmpty(outReasonForBooking) ? "" : outReasonForBooking + " - ") + objbookmasterdata.ReasonRemark;
                        }

                        string reasonCode = "Compliance-" + outReasonCode;
                    }

                    #region Order Only - Then Import TO Stax

                    var ObjConfigLog = ConfigSettingBL.FetchByKeyName(TalviNex.En_Config.BackOffice_IsOrderOnlyImportTOStax.ToString());
                    if (ObjConfigLog != null)
                    {
                        var result = Convert.ToString(ObjConfigLog.Val) == "1" ? true : false;
                    }

                    #endregion
                    int bookingNotXML = 1;



                    #region UDID Supplier - If found the overwrite the default supplier on xml export
                    // Read for every row. Besides being written as BackOffice_UDIDSupplier, one
                    // provider value makes the PrePaid and Customer ClientId branches use
                    // GDSDKNumber.
                    string strUDIDSupplier = string.IsNullOrEmpty(Shared.Value("BackOffice_UDIDSupplier")) ? "" : Shared.Value("BackOffice_UDIDSupplier");
                    // Only the exact string "1" has an effect, and only on IsApproved.
                    string strStaxApprovedFlag = string.IsNullOrEmpty(Shared.Value("BackOffice_XMLExport_IsApproved")) ? "" : Shared.Value("BackOffice_XMLExport_IsApproved");
                    #endregion

                    #region IQD Supplier
                    string strIQDSupplier = Shared.Value("BackOffice_IQD_Supplier");
                    List<string> lstIQDSupplier = strIQDSupplier.Split(',').ToList<string>();

                    bool isIQD = false;
                    // IQD accounts apply to Others bookings in IQD currency, or to suppliers in
                    // the comma-separated setting, matched without case. List entries are not
                    // trimmed, so "A, B" only matches " B" with its leading space.
                    if (objbookmasterdata.BookingType == TalviNex.En_BookingType.Others.ToString() && objbookmasterdata.Currency.ToUpper() == Currency.IQD.ToString())
                    {
                        isIQD = true;
                    }

                    // The supplier-list check runs after the currency check and can only turn
                    // isIQD on. isIQD is declared inside the loop, so it starts false for every
                    // row.
                    if (objbookmasterdata != null && !string.IsNullOrEmpty(strIQDSupplier) && !string.IsNullOrEmpty(objbookmasterdata.Supplier))
                    {
                        if (lstIQDSupplier.Any(s => s.ToLower() == objbookmasterdata.Supplier.ToLower()))
                        {
                            isIQD = true;
                        }
                    }

                    #endregion

                    #region INVOICE_TO Tag (Client Code)
                    if (bookingNotXML != 0)
                    {
                        // Each row opens its own BookingMaster here. It is closed after
                        // BookingSegments, at the end of the loop body.
                        tw.WriteStartElement("BookingMaster");
                        tw.WriteStartElement("BookingId");
                        tw.WriteString(items.BookingId.ToString());
                        tw.WriteEndElement();
                        tw.WriteStartElement("APIEndPoint");
                        // XMLEndPoint is written as passed. With the default argument, APIEndPoint
                        // is an empty element.
                        tw.WriteString(XMLEndPoint);
                        tw.WriteEndElement();
                        tw.WriteStartElement("BookDate");
                        if (items.BookDate != null)
                        {
                            // The format has no leading zeros for day and month, a four-digit year
                            // and a 24-hour time. The colon takes the current culture's time
                            // separator.
                            tw.WriteString(items.BookDate.ToString("d-M-yyyy HH:mm:ss"));
                        }
                        tw.WriteEndElement();

                        #region Dont Invoice start here
                        // Within one MasterPNRNo, only the highest BookingId gets DonotInvoice 0
                        // and Autoinvoicebyorder 1. Example: ids 101, 102 and 103 mean only 103 is
                        // invoiced. MasterPNRNo must be set, because .Value is read.
                        if (items.BookingType == TalviNex.En_BookingType.DynamicPackage.ToString() || objbookmasterdata.PackagebookingId != null)
                        {
                            int maxBookingId = BookingBL.Fetch_By_MasterPNRNo(items.MasterPNRNo.Value).Max(b => b.BookingId);
                            tw.WriteStartElement("DonotInvoice");
                            if (items.BookingId != maxBookingId)
                            {
                                tw.WriteString("1");
                            }
                            else
                            {
                                tw.WriteString("0");
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("Autoinvoicebyorder");
                            if (items.BookingId == maxBookingId)
                            {
                                tw.WriteString("1");
                            }
                            else
                            {
                                tw.WriteString("0");
                            }
                            tw.WriteEndElement();

                            if (objbookmasterdata.PackagebookingId != null)
                            {
                                // The order number comes from the session key RefOrderNo, not from
                                // the booking. It therefore depends on the request that started
                                // the export.
                                string OrderNo = HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.RefOrderNo.ToString());
                                tw.WriteStartElement("OrderNumber");
                                tw.WriteString(OrderNo);
                                tw.WriteEndElement();
                            }
                        }
                        // For Stax-imported PNRs this writes another
                        // DonotInvoice/Autoinvoicebyorder pair. It can follow the package pair,
                        // and InvoiceType below can add a third, so the consumer may see repeated
                        // elements.
                        if (ObjAirResult != null && ObjAirResult.IsStaxImportPNR)
                        {
                            tw.WriteStartElement("DonotInvoice");
                            tw.WriteString("1");
                            tw.WriteEndElement();
                            tw.WriteStartElement("Autoinvoicebyorder");
                            tw.WriteString("0");
                            tw.WriteEndElement();
                        }

                        #endregion

                        #region Voucher Type

                        // Only the exact values "DoNotInvoice" and "Invoice" have an effect, and
                        // the comparison is case-sensitive.
                        if (!string.IsNullOrEmpty(objbookmasterdata.InvoiceType))
                        {
                            if (objbookmasterdata.InvoiceType == "DoNotInvoice")
                            {
                                tw.WriteStartElement("DonotInvoice");
                                tw.WriteString("1");
                                tw.WriteEndElement();

                                tw.WriteStartElement("Autoinvoicebyorder");
                                tw.WriteString("0");
                                tw.WriteEndElement();
                                tw.WriteStartElement("GenerateInvoicebyLPO");
                                tw.WriteString("0");
                                tw.WriteEndElement();
                            }
                            else if (objbookmasterdata.InvoiceType == "Invoice")
                            {
                                tw.WriteStartElement("DonotInvoice");
                                tw.WriteString("0");
                                tw.WriteEndElement();

                                tw.WriteStartElement("Autoinvoicebyorder");
                                tw.WriteString("1");
                                tw.WriteEndElement();
                                tw.WriteStartElement("GenerateInvoicebyLPO");
                                tw.WriteString("1");
                                tw.WriteEndElement();
                            }
                        }

                        #endregion


                        #region Accomodation IATANumber


                        // IATANumber is omitted when empty, unlike most elements here, which are
                        // written empty.
                        if (!string.IsNullOrEmpty(objbookmasterdata.IATANumber))
                        {
                            tw.WriteStartElement("IATANumber");
                            tw.WriteString(objbookmasterdata.IATANumber);
                            tw.WriteEndElement();
                        }


                        #endregion

                        #region Dynamic Package Name

                        // Starts as an empty record, so the package name falls back to the row's
                        // own BookingDetail when no package booking exists.
                        var objpackdata = new BookMaster();
                        if (objbookmasterdata.PackagebookingId != null)
                        {
                            // PackagebookingId was just checked for null. int.Parse reads its text
                            // form, and a missing package booking returns null, which the name
                            // choice below allows.
                            objpackdata = BookingBL.Fetch_By_BookingId(int.Parse(objbookmasterdata.PackagebookingId.ToString()));
                        }
                        #endregion



                        // A PackagebookingId of 0 does not count as a package here, while the
                        // fetch above runs for any non-null id.
                        if (items.BookingType == TalviNex.En_BookingType.DynamicPackage.ToString() || (objbookmasterdata?.PackagebookingId ?? 0) != 0)
                        {
                            tw.WriteStartElement("PackageName");

                            // The package booking's detail text is preferred, then the row's own.
                            // Example: an empty package detail and a row detail "X" write "X".
                            string SegmentPackageName = (objpackdata != null && !string.IsNullOrEmpty(objpackdata.BookingDetail)) ? objpackdata.BookingDetail
                                                                                               : items.BookingDetail;
                            if (!string.IsNullOrEmpty(SegmentPackageName))
                            {
                                tw.WriteString(SegmentPackageName);
                            }


                            tw.WriteEndElement();



                        }

                        // Package bookings that have back-office data report Package_ItemID as
                        // their BookingType. When the visa module is off, a Visa booking is
                        // reported as Others and its supplier switches to
                        // Visa_BackOfficeSupplierID.
                        if (ObjPackageBackOfficeData == null || items.BookingType != TalviNex.En_BookingType.Package.ToString())
                        {
                            tw.WriteStartElement("BookingType");
                            if (items.BookingType != null)
                            {
                                if (items.BookingType == TalviNex.En_BookingType.Visa.ToString())
                                {
                                    // VisaIsActive must be exactly 1 for a visa booking to be
                                    // reported under its own type.
                                    if (VisaIsActive == 1)
                                    {
                                        tw.WriteString(items.BookingType.ToString());
                                    }
                                    else
                                    {
                                        pccsupplierID = string.IsNullOrEmpty(Shared.Value("Visa_BackOfficeSupplierID")) ? "" : Shared.Value("Visa_BackOfficeSupplierID");
                                        tw.WriteString(TalviNex.En_BookingType.Others.ToString());
                                    }

                                }

                                else
                                {
                                    tw.WriteString(items.BookingType.ToString());

                                }


                            }
                            tw.WriteEndElement();
                        }
                        else
                        {
                            tw.WriteStartElement("BookingType");
                            if (items.BookingType != null)
                            {
                                // Package_ItemID replaces the literal type whenever BookingType is
                                // non-null.
                                tw.WriteString(ObjPackageBackOfficeData.Package_ItemID.ToString());

                            }
                            tw.WriteEndElement();
                        }

                        // Only flights from a non-manual supplier can get 1. Setting
                        // BackOffice_XMLExport_IsApproved to "1" turns that into 0 as well.
                        tw.WriteStartElement("IsApproved");
                        // Supplier must be non-null for flight rows, because ToLower is called on
                        // it. This test runs before the manual supplier name replaces Supplier a
                        // few lines below.
                        if (items.BookingType == TalviNex.En_BookingType.Flight.ToString() && items.Supplier.ToLower() != TalviNex.En_Provider.Manual.ToString().ToLower())
                        {
                            if (strStaxApprovedFlag == "1")
                            {
                                tw.WriteString("0");
                            }
                            else
                            {
                                tw.WriteString("1");
                            }

                        }
                        else
                        {
                            tw.WriteString("0");
                        }

                        tw.WriteEndElement();

                        // From this point items.Supplier holds the manual supplier name. The
                        // supplier lookup used for ServiceCategory depends on that replacement.
                        if ((items.Supplier != null) && (items.Supplier == "Manual"))
                        {
                            items.Supplier = objbookmasterdata.ManualSupplier;
                        }


                        #region TravelDate


                        tw.WriteStartElement("TravelDate");
                        if ((items.TravelDate) != null)
                        {
                            // TravelDate is nullable here, so .Value is read after the null test.
                            // The format keeps the time.
                            tw.WriteString(items.TravelDate.Value.ToString("d-M-yyyy HH:mm:ss"));
                        }
                        tw.WriteEndElement();



                        #endregion

                        #region UDID Supplier

                        tw.WriteStartElement("BackOffice_UDIDSupplier");
                        if (!string.IsNullOrEmpty(strUDIDSupplier))
                        {
                            tw.WriteString(strUDIDSupplier);
                        }
                        tw.WriteEndElement();

                        #endregion

                        #region CLIENTID (Account No)
                        // The account is chosen by PaymentType. PaymentType must not be null
                        // because it is trimmed. Any other payment type leaves ClientId empty.
                        if (Type == TalviNex.En_BackOfficeType.CFCI.ToString())
                        {
                            tw.WriteStartElement("ClientId");

                            if (items.PaymentType.Trim() == TalviNex.En_PaymentType.PrePaid.ToString())
                            {
                                // Without sub-agency data the PrePaid ClientId element stays
                                // empty.
                                if (subAgencyData != null)
                                {
                                    // When the UDID supplier is TRAACS, GDSDKNumber is used
                                    // instead of the GL account. Otherwise the IQD GL account is
                                    // used for IQD bookings and the normal GL account for all
                                    // others.
                                    if (!string.IsNullOrEmpty(strUDIDSupplier) && strUDIDSupplier == TalviNex.En_Provider.TRAACS.ToString())
                                    {
                                        glaccountno = subAgencyData.GDSDKNumber;
                                    }
                                    else if (isIQD)
                                    {
                                        glaccountno = subAgencyData.GLAccountNo_IQD;
                                    }
                                    else
                                    {
                                        glaccountno = subAgencyData.GLAccountNo;
                                    }


                                    if (!string.IsNullOrEmpty(glaccountno))
                                    {
                                        tw.WriteString(glaccountno.ToString());
                                    }
                                    else
                                    {
                                        // WriteString(null) writes no text, so an empty account
                                        // leaves ClientId as an empty element.
                                        tw.WriteString(null);
                                    }


                                }
                                else
                                {
                                    tw.WriteString(null);
                                }


                            }
                            else if (items.PaymentType.Trim() == TalviNex.En_PaymentType.LPO.ToString())
                            {
                                // LPO bookings take the corporate account, and only when
                                // CorporateId is positive.
                                if (items.CorporateId != null && items.CorporateId > 0)
                                {
                                    if (items.CorporateId != null)
                                    {
                                        // glaccountno is shared across rows, but every branch
                                        // assigns it before testing it, so a value from an earlier
                                        // row is never written here.
                                        var data = Users.CorporateBL.GetGLAccountNo(Convert.ToInt32(items.CorporateId));
                                        if (data != null)
                                        {
                                            if (isIQD)
                                            {
                                                glaccountno = data.GLAccountNo_IQD;
                                            }
                                            else
                                            {
                                                glaccountno = data.GLAccountNo;
                                            }

                                            if (!string.IsNullOrEmpty(glaccountno))
                                            {
                                                tw.WriteString(glaccountno);
                                            }
                                            else
                                            {
                                                tw.WriteString(null);
                                            }
                                        }

                                        else
                                        {
                                            tw.WriteString(null);
                                        }
                                    }
                                    else
                                    {
                                        tw.WriteString(null);
                                    }
                                }
                                else
                                {
                                    tw.WriteString(null);
                                }


                            }
                            else if (items.PaymentType.Trim() == TalviNex.En_PaymentType.Credit.ToString())
                            {
                                string retVal = string.Empty;
                                var pgReceiptData = new PG_Receipt();

                                #region Payment Against Provider
                                // A credit booking without a receipt, or with a receipt that has
                                // no provider, keeps retVal empty.
                                if (items.PG_ReceiptId != null)
                                {
                                    pgReceiptData = PG_RecieptBL.FetchById(items.PG_ReceiptId.Value);
                                    if (pgReceiptData != null)
                                    {
                                        if (!string.IsNullOrEmpty(pgReceiptData.Provider))
                                        {
                                            retVal = pgReceiptData.Provider;
                                        }
                                    }
                                }
                                #endregion

                                // Builds the setting key from the gateway provider. Example:
                                // provider "X" gives "BackOffice_PaymentGateWayX". With no receipt
                                // or provider, the bare "BackOffice_PaymentGateWay" is looked up.
                                retVal = "BackOffice_PaymentGateWay" + retVal;


                                // When this setting has a value, it is the whole ClientId, and the
                                // corporate fallback is skipped.
                                string PGPayment = Shared.Value(retVal);

                                if (!string.IsNullOrEmpty(PGPayment))
                                {
                                    tw.WriteString(PGPayment);
                                }



                                // When no gateway account is configured, the portal's B2C customer
                                // corporate account is used. customerId stays 0 when the portal
                                // has none configured.
                                if (string.IsNullOrEmpty(PGPayment))
                                {
                                    int customerId = 0;
                                    string strCreditAC = string.Empty;
                                    if (objPortalSetting != null)
                                    {
                                        // A B2CCustomer of 0 is treated like null, leaving
                                        // customerId 0.
                                        if (objPortalSetting.B2CCustomer != null && objPortalSetting.B2CCustomer != 0)
                                        {
                                            customerId = objPortalSetting.B2CCustomer.Value;

                                        }
                                    }


                                    // customerId 0 is still passed to the lookup. A null result
                                    // leaves ClientId empty.
                                    var CorporateData = Users.CorporateBL.GetGLAccountNo(customerId);
                                    if (CorporateData != null)
                                    {
                                        // The IQD choice is only made when an IQD account exists.
                                        // Otherwise the normal GL account is written when it is
                                        // non-null.
                                        if (!String.IsNullOrEmpty(CorporateData.GLAccountNo_IQD))
                                        {
                                            if (isIQD)
                                            {
                                                strCreditAC = CorporateData.GLAccountNo_IQD;
                                            }
                                            else
                                            {
                                                strCreditAC = CorporateData.GLAccountNo;
                                            }

                                            // The chosen account is written even when it is empty,
                                            // in which case no text appears.
                                            tw.WriteString(strCreditAC);
                                        }
                                        else if (CorporateData.GLAccountNo!=null)
                                        {
                                            strCreditAC = CorporateData.GLAccountNo;

                                            tw.WriteString(strCreditAC);
                                        }
                                    }

                                }
                            }
                            else if (items.PaymentType.Trim() == TalviNex.En_PaymentType.Customer.ToString())
                            {
                                // Customer payments prefer the sub-agency account. The corporate
                                // account is used only when no row so far has supplied sub-agency
                                // data.
                                if (subAgencyData != null)
                                {
                                    if (!string.IsNullOrEmpty(strUDIDSupplier) && strUDIDSupplier == TalviNex.En_Provider.TRAACS.ToString())
                                    {
                                        glaccountno = subAgencyData.GDSDKNumber;
                                    }
                                    else if (isIQD)
                                    {
                                        glaccountno = subAgencyData.GLAccountNo_IQD;
                                    }
                                    else
                                    {
                                        glaccountno = subAgencyData.GLAccountNo;
                                    }

                                    if (!string.IsNullOrEmpty(glaccountno))
                                    {
                                        tw.WriteString(glaccountno.ToString());
                                    }
                                    else
                                    {
                                        tw.WriteString(null);
                                    }
                                }
                                else if (items.CorporateId != null && items.CorporateId > 0)
                                {
                                    if (items.CorporateId != null)
                                    {
                                        var data = Users.CorporateBL.GetGLAccountNo(Convert.ToInt32(items.CorporateId));
                                        if (data != null)
                                        {
                                            if (isIQD)
                                            {
                                                glaccountno = data.GLAccountNo_IQD;
                                            }
                                            else
                                            {
                                                glaccountno = data.GLAccountNo;
                                            }

                                            
                                            if (!string.IsNullOrEmpty(glaccountno))
                                            {
                                                tw.WriteString(glaccountno);
                                            }
                                            else
                                            {
                                                tw.WriteString(null);
                                            }
                                        }

                                        else
                                        {
                                            tw.WriteString(null);
                                        }
                                    }
                                    else
                                    {
                                        tw.WriteString(null);
                                    }
                                }
                                else
                                {
                                    tw.WriteString(null);
                                }

                            }
                            // Closes ClientId for every payment type, including ones that match no
                            // branch and so leave it empty.
                            tw.WriteEndElement();
                        }
                        #endregion

                        #region ConsultantD Or Empid

                        tw.WriteStartElement("ConsultantID");
                        string empId = "";

                        // An EmployeeID from session static data wins over the booking user's
                        // consultant id. The value "0" is treated as no consultant, and the same
                        // value feeds EnteredBy.
                        if (ObjAirResult != null && !string.IsNullOrEmpty(ObjAirResult.EmployeeID))
                        {
                            empId = ObjAirResult.EmployeeID;
                        }
                        else if (items.UserId != null && items.UserId != 0)
                        {
                            empId = FatchConsultantIDByUserID(Convert.ToInt32(items.UserId));
                        }


                        if (!string.IsNullOrEmpty(empId) && empId != "0")
                        {
                            tw.WriteString(empId);
                        }
                        tw.WriteEndElement();
                        #endregion

                        #region Entered BY Employee

                        tw.WriteStartElement("EnteredBy");
                            
                        if ((!String.IsNullOrEmpty(empId) && empId != "0"))
                        {
                            tw.WriteString(empId);
                        }
                        tw.WriteEndElement();

                        #endregion

                        #region SourceName - Profile Framework Uniqueid

                        tw.WriteStartElement("SourceName");


                        // SourceName is copied straight from the row and left empty when missing.
                        if (!string.IsNullOrEmpty(items.SourceName))
                        {
                            tw.WriteString(items.SourceName);
                        }

                        tw.WriteEndElement();


                        #endregion

                        #region GDSID , TA WEBSITE ID

                        // GDSID and PCC are written only for flights. Other booking types omit
                        // both elements.
                        if (items.BookingType == TalviNex.En_BookingType.Flight.ToString())
                        {
                            // A flight row without a supplier omits GDSID but can still write PCC.
                            if (items.Supplier != null)
                            {
                                tw.WriteStartElement("GDSID");
                                string gdsid = "";

                                // Only these three suppliers map to a GDS code. Any other flight
                                // supplier writes an empty GDSID.
                                if (items.Supplier == TalviNex.En_FlightSupplier.Sabre.ToString())
                                {
                                    gdsid = "1A";
                                }
                                else if (items.Supplier == TalviNex.En_FlightSupplier.Spice.ToString())
                                {
                                    gdsid = "1W";
                                }
                                else if (items.Supplier == TalviNex.En_FlightSupplier.Amadeus.ToString())
                                {
                                    gdsid = "1G";
                                }


                                tw.WriteString(gdsid);
                                tw.WriteEndElement();
                            }

                            #region PCC

                            // Only a non-empty TP_PCC writes PCC. It is trimmed, as in the PCC
                            // supplier lookup, so both use the same form.
                            if (!string.IsNullOrEmpty(items.TP_PCC))
                            {
                                tw.WriteStartElement("PCC");
                                tw.WriteString(items.TP_PCC.Trim());
                                tw.WriteEndElement();
                            }

                            #endregion

                        }

                        #endregion

                        tw.WriteStartElement("PNRNo");
                        if (items.PNRNo != null)
                        {
                            tw.WriteString(items.PNRNo.ToString());
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("EmailAddress");
                        if (items.EmailAddress != null)
                        {
                            tw.WriteString(items.EmailAddress.ToString());
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("ContactNo");
                        if (items.ContactNo != null)
                        {
                            // Removes dashes and spaces. Example: "+971 50-123" gives "+97150123".
                            tw.WriteString(items.ContactNo.ToString().Trim().Replace("-", "").Replace(" ", ""));
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("MainPersonName");
                        if (items.MainPersonName != null)
                        {
                            tw.WriteString(items.MainPersonName.ToString());
                        }
                        tw.WriteEndElement();


                        #region Order Number & Approval Flow


                        // Rows linked to an earlier booking through RefOrderNo take the traveller
                        // name and the approval amounts from that booking.
                        if (items.RefOrderNo != null && items.RefOrderNo != 0)
                        {
                            // The referenced booking must exist, because travellerData is read
                            // without a null check.
                            var travellerData = BookingBL.Fetch_By_BookingId(Convert.ToInt32(items.RefOrderNo));
                            if (travellerData.UserId != null && travellerData.UserId != 0)
                            {
                                // The user must exist, because its DisplayName is read directly.
                                var dataUsers = UsersBL.FetchUserByUserId((int)travellerData.UserId);

                                // customerLastName is shared across rows, so only the first row
                                // that reaches this point sets it.
                                if (string.IsNullOrEmpty(customerLastName))
                                {
                                    customerLastName = dataUsers.DisplayName;
                                }

                            }

                            // The referenced booking's order number is the key both for the
                            // summaries and for the approval history.
                            if (travellerData.OrderNo != null && travellerData.OrderNo != 0)
                            {
                                var objBookMaster = OrderApproveBL.FetchListBookingByTRId(Convert.ToInt32(travellerData.OrderNo));

                                if (objBookMaster != null && objBookMaster.Count > 0)
                                {
                                    foreach (var item in objBookMaster)
                                    {
                                        if (item.BookingType == TalviNex.En_BookingType.Flight.ToString())
                                        {


                                            // TripPlanner_Summary holds JSON. The flight form
                                            // carries lstFlightComparisonDetails, and a null
                                            // result skips the amounts.
                                            var flightSummary = JsonConvert.DeserializeObject<TripPlanner_FlightSummary>(item.TripPlanner_Summary);
                                            if (flightSummary != null)
                                            {
                                                var deserializedProduct = flightSummary.lstFlightComparisonDetails;
                                                // The approval summary is ordered as index 0 =
                                                // cheapest, 1 = booked (net) and 2 = maximum. All
                                                // three indexes are read, so the list needs at least
                                                // three entries.
                                                cheapestAmount = (Convert.ToString(deserializedProduct[0].Amount) != null ? deserializedProduct[0].Amount : 0);

                                                netAmount = (Convert.ToString(deserializedProduct[1].Amount) != null ? deserializedProduct[1].Amount : 0);

                                                maximumAmount = (Convert.ToString(deserializedProduct[2].Amount) != null ? deserializedProduct[2].Amount : 0);

                                            }
                                        }
                                        else if (item.BookingType == TalviNex.En_BookingType.Hotel.ToString())
                                        {
                                            var flightSummary = JsonConvert.DeserializeObject<TripPlanner_HotelSummary>(item.TripPlanner_Summary);
                                            if (flightSummary != null)
                                            {
                                                var deserializedProduct = flightSummary.lstHotelComparisonDetails;
                                                if (deserializedProduct.Count > 2)
                                                {
                                                    // Hotel summaries are read in the same order as
                                                    // flight summaries, index 0 to 2, so three entries
                                                    // are needed.
                                                    cheapestAmount = deserializedProduct[0].Amount;

                                                    netAmount = deserializedProduct[1].Amount;

                                                    maximumAmount = deserializedProduct[2].Amount;

                                                }
                                            }
                                        }
                                    }
                                }

                                var data = OrderApproveBL.GetOrderApproveHistoryByTRId(Convert.ToInt32(travellerData.OrderNo));
                                if (data != null && data.Count > 0)
                                {
                                    if (data.Count == 1 && !string.IsNullOrEmpty(customerLastName))
                                    {
                                        string approvedBy = data[0].DisplayName;
                                    }
                                    else
                                    {
                                        // Walks the approval history from newest to oldest. The
                                        // four entries before the last are picked only when the
                                        // latest entry's status is 1.
                                        int last = data.Count - 1;
                                        for (int i = last; i >= 0; i--)
                                        {
                                            if (i == (last - 1))
                                            {
                                                if (data[last].TRStatusId == 1)
                                                {
                                                    string HRApproved = data[i].DisplayName;
                                                }
                                            }

                                            if (i == (last - 2))
                                            {
                                                if (data[last].TRStatusId == 1)
                                                {
                                                    string CEOApproved = data[i].DisplayName;
                                                }
                                            }

                                            if (i == (last - 3))
                                            {
                                                if (data[last].TRStatusId == 1)
                                                {
                                                    string HODApproved = data[i].DisplayName;
                                                }
                                            }
                                            if (i == (last - 4))
                                            {
                                                if (data[last].TRStatusId == 1)
                                                {
                                                    string LMApproved = data[i].DisplayName;
                                                }
                                            }

                                        }
                                    }
                                }
                            }


                        }
                        else if (items.UserId != null && items.UserId != 0)
                        {
                            if (items.RefOrderNo == null && items.RefOrderNo == 0)
                            {
                                var usersData = UsersBL.FetchUserByUserId((int)items.UserId);
                                if (string.IsNullOrEmpty(customerLastName))
                                {
                                    customerLastName = usersData.DisplayName;
                                }

                            }


                        }

                        #endregion Order Number & Approval Flow

                        #region CostCentreName

                        tw.WriteStartElement("CostCentreName");
                        if (!string.IsNullOrEmpty(costCentreName))
                        {
                            tw.WriteString(costCentreName.ToString());
                        }
                        tw.WriteEndElement();
                        #endregion
                        #region
                        // A row with its own OrderNo reads the order summaries again. Its values
                        // overwrite any that the RefOrderNo branch above set for this row.
                        if (items.OrderNo != null && items.OrderNo != 0)
                        {
                            //Calculate Booking Amount

                            var objBookMaster = OrderApproveBL.FetchListBookingByTRId(Convert.ToInt32(items.OrderNo));

                            if (objBookMaster != null && objBookMaster.Count > 0)
                            {
                                foreach (var item in objBookMaster)
                                {
                                    if (item.BookingType == TalviNex.En_BookingType.Flight.ToString())
                                    {
                                        var flightSummary = JsonConvert.DeserializeObject<TripPlanner_FlightSummary>(item.TripPlanner_Summary);
                                        if (flightSummary != null)
                                        {
                                            var deserializedProduct = flightSummary.lstFlightComparisonDetails;
                                            cheapestAmount = (Convert.ToString(deserializedProduct[0].Amount) != null ? deserializedProduct[0].Amount : 0);

                                            netAmount = (Convert.ToString(deserializedProduct[1].Amount) != null ? deserializedProduct[1].Amount : 0);

                                            maximumAmount = (Convert.ToString(deserializedProduct[2].Amount) != null ? deserializedProduct[2].Amount : 0);

                                        }
                                    }
                                    else if (item.BookingType == TalviNex.En_BookingType.Hotel.ToString())
                                    {
                                        var flightSummary = JsonConvert.DeserializeObject<TripPlanner_HotelSummary>(item.TripPlanner_Summary);
                                        if (flightSummary != null)
                                        {
                                            var deserializedProduct = flightSummary.lstHotelComparisonDetails;
                                            // Indexes 0 to 2 are read once the list has any entry,
                                            // so a hotel summary reaching this branch needs three
                                            // entries.
                                            if (deserializedProduct.Count > 0)
                                            {
                                                cheapestAmount = deserializedProduct[0].Amount;

                                                netAmount = deserializedProduct[1].Amount;

                                                maximumAmount = deserializedProduct[2].Amount;

                                            }
                                        }
                                    }
                                }
                            }

                            var data = OrderApproveBL.GetOrderApproveHistoryByTRId(Convert.ToInt32(items.OrderNo));
                            if (data != null && data.Count > 0)
                            {
                                if (data.Count == 1 && !string.IsNullOrEmpty(customerLastName))
                                {
                                    string approvedBy = data[0].DisplayName;
                                }
                                else
                                {
                                    // last is the index of the newest entry. The loop walks down
                                    // from it to 0.
                                    int last = data.Count - 1;
                                    for (int i = last; i >= 0; i--)
                                    {
                                        // When the latest approval has status 1, that approver's
                                        // name replaces customerLastName.
                                        if (i == last)
                                        {
                                            if (data[last].TRStatusId == 1)
                                            {
                                                customerLastName = data[i].DisplayName;
                                            }
                                        }
                                        if (i == (last - 1))
                                        {
                                            if (data[last].TRStatusId == 1)
                                            {
                                                string HRApproved = data[i].DisplayName;
                                            }
                                        }

                                        if (i == (last - 2))
                                        {
                                            if (data[last].TRStatusId == 1)
                                            {
                                                string CEOApproved = data[i].DisplayName;
                                            }
                                        }

                                        if (i == (last - 3))
                                        {
                                            if (data[last].TRStatusId == 1)
                                            {
                                                string HODApproved = data[i].DisplayName;
                                            }
                                        }
                                        if (i == (last - 4))
                                        {
                                            if (data[last].TRStatusId == 1)
                                            {
                                                string LMApproved = data[i].DisplayName;
                                            }
                                        }

                                    }
                                }
                            }


                        }
                        else
                        {
                            //code for order history for direct booking
                            BookMaster objData = BookingBL.Fetch_By_BookingId(items.BookingId);
                            // Direct bookings take the three amounts from the booking record. A
                            // null amount becomes 0.
                            cheapestAmount = (Convert.ToString(objData.CheapestAmount) != null ? Convert.ToDecimal(objData.CheapestAmount) : 0);
                            netAmount = (Convert.ToString(objData.NetAmount) != null ? Convert.ToDecimal(objData.NetAmount) : 0);
                            maximumAmount = (Convert.ToString(objData.MaximumAmount) != null ? Convert.ToDecimal(objData.MaximumAmount) : 0);

                        }

                        // These overrides run after the approval amounts. A dynamic package sets
                        // all three amounts to AdditionalFee. A package hotel or activity sets
                        // them to TotalAmount + GrossServiceFee − round(AutoDiscount), rounded to
                        // 2 places. Example: 500 + 25 − round(10.4) = 515.00. Math.Round uses
                        // banker's rounding, so 10.5 rounds to 10.
                        if (objbookmasterdata.BookingType == TalviNex.En_BookingType.DynamicPackage.ToString())
                        {
                            // A null AdditionalFee leaves the approval or booking amounts in
                            // place.
                            if (objbookmasterdata.AdditionalFee != null)
                            {
                                cheapestAmount = maximumAmount = netAmount = objbookmasterdata.AdditionalFee.Value;
                            }
                        }
                        else if (objbookmasterdata.PackagebookingId != null && objbookmasterdata.PackagebookingId != 0)
                        {
                            // Only the activity and hotel parts of a package get the computed
                            // amount. Other package parts keep the approval or booking amounts.
                            if (items.BookingType == TalviNex.En_BookingType.Activities.ToString() || items.BookingType == TalviNex.En_BookingType.Hotel.ToString())
                            {
                                // TotalAmount and AutoDiscount are cast without a null test, so
                                // package hotel and activity rows need both.
                                cheapestAmount = maximumAmount = netAmount = Math.Round((decimal)items.TotalAmount + (decimal)(string.IsNullOrEmpty(items.GrossServiceFee.ToString()) ? 0 : items.GrossServiceFee) - Math.Round((decimal)items.AutoDiscount), 2);
                            }
                        }

                        #endregion

                        #region BOKKEDFARE

                        tw.WriteStartElement("BookedFare");
                        // Refunded bookings report the booked fare as an absolute value.
                        if (String.IsNullOrEmpty(objbookmasterdata.RefundBy))
                        {
                            // Amounts are rounded to 2 places with banker's rounding, for example
                            // 10.125 becomes 10.12. ToString uses the current culture's decimal
                            // separator.
                            tw.WriteString(Math.Round(netAmount, 2).ToString());
                        }
                        else
                        {
                            tw.WriteString(Math.Round(Math.Abs(netAmount), 2).ToString());
                        }
                        tw.WriteEndElement();
                        #endregion

                        #region Lowest Fare

                        tw.WriteStartElement("LowestFare");
                        // LowestFare and HigherFare keep their signs, unlike a refunded
                        // BookedFare.
                        tw.WriteString(Math.Round(cheapestAmount, 2).ToString());
                        tw.WriteEndElement();

                        #endregion

                        #region HigherFare

                        tw.WriteStartElement("HigherFare");
                        tw.WriteString(Math.Round(maximumAmount, 2).ToString());
                        tw.WriteEndElement();

                        #endregion

                        #region Airline

                        tw.WriteStartElement("Airline");
                        if (items.Airline != null)
                        {
                            tw.WriteString(items.Airline.ToString());
                        }
                        tw.WriteEndElement();

                        #endregion

                        #region ClassName

                        tw.WriteStartElement("ClassName");
                        if (items.ClassName != null)
                        {
                            tw.WriteString(items.ClassName.ToString());
                        }

                        tw.WriteEndElement();

                        #endregion

                        #region Fetch Supplier From Backoffice List for user profiles

                        // Manual and settlement bookings resolve the supplier again from
                        // ManualSupplier, replacing any PCC-specific id. The supplier type is taken
                        // only when the value has an underscore.
                        if ((objbookmasterdata.Supplier == TalviNex.En_Provider.Manual.ToString()) || (objbookmasterdata.Supplier == TalviNex.En_Provider.SettlementChequeCashRefund.ToString()))
                        {

                            // The helper must return non-null here, because Split is called on the
                            // result directly.
                            strBackOffice = FatchBackOfficeDetailFromSupplier(objbookmasterdata.ManualSupplier);
                            string[] backOfficeParts = strBackOffice.Split('_');
                            if (backOfficeParts != null)
                            {
                                if (backOfficeParts[0] != null)
                                {
                                    // Even an empty first part replaces the id here, unlike the
                                    // first split, which skipped empty parts.
                                    pccsupplierID = backOfficeParts[0];
                                }
                                if (backOfficeParts.Length > 1 && backOfficeParts[1] != null)
                                {
                                    pccsupplierType = backOfficeParts[1];
                                }
                            }
                        }

                        // Dynamic packages always take their supplier id from this setting, which
                        // is the last override.
                        if (items.BookingType == TalviNex.En_BookingType.DynamicPackage.ToString())
                            pccsupplierID = string.IsNullOrEmpty(Shared.Value("B2B_DynamicPackage_BackOfficeSupplierId")) ? "" : Shared.Value("B2B_DynamicPackage_BackOfficeSupplierId");



                        #endregion

                        #region CLIENT_ID (Account No)
                        if (Type == TalviNex.En_BackOfficeType.CFCI.ToString())
                        {
                            tw.WriteStartElement("SupplierId");

                            // The final supplier id, after every override, is written as
                            // SupplierId.
                            customerID = pccsupplierID;
                            if (!string.IsNullOrEmpty(customerID))
                            {
                                tw.WriteString(customerID);
                            }
                            else
                            {
                                tw.WriteString(null);
                            }
                            tw.WriteEndElement();
                        }
                        #endregion

                        #region Transaction Type

                        // An offline XO flight forces the transaction type to XO. Otherwise the
                        // supplier type found earlier is used.
                        if (items.BookingType == TalviNex.En_BookingType.Flight.ToString())
                        {
                            if (objbookmasterdata.IsOffline != null)
                            {
                                if (objbookmasterdata.IsOffline == true)
                                {
                                    if (objbookmasterdata.IsXO != null)
                                    {
                                        if (objbookmasterdata.IsXO == true)
                                        {
                                            // The XO type replaces any supplier type chosen
                                            // earlier, including one from package data.
                                            pccsupplierType = ResourceEnum.TransactionType.XO.ToString();
                                        }
                                    }
                                }
                            }
                        }
                        if (Type == TalviNex.En_BackOfficeType.CFCI.ToString())
                        {
                            tw.WriteStartElement("TransationType");
                            // STP_PNR holds the final supplier type for TransationType.
                            STP_PNR = pccsupplierType;

                            if (!string.IsNullOrEmpty(STP_PNR))
                            {
                                tw.WriteString(STP_PNR);
                            }
                            else
                            {
                                tw.WriteString(null);
                            }

                            tw.WriteEndElement();
                        }
                        #endregion

                        #region Air Sale Tag

                        #region Air Departure Code

                        // The air elements are written for every booking type and left empty when
                        // the row has no value.
                        tw.WriteStartElement("AirDepartureCode");
                        if (items.AirDepartureCode != null)
                        {
                            tw.WriteString(items.AirDepartureCode.ToString());
                        }
                        tw.WriteEndElement();

                        #endregion

                        #region Air Arrival Code

                        tw.WriteStartElement("AirArrivalCode");
                        if (items.AirArrivalCode != null)
                        {
                            tw.WriteString(items.AirArrivalCode.ToString());
                        }
                        tw.WriteEndElement();

                        #endregion

                        #region Air Journey Type

                        tw.WriteStartElement("AirJourneyType");
                        if (items.AirJourneyType != null)
                        {
                            tw.WriteString(items.AirJourneyType.ToString());
                        }
                        tw.WriteEndElement();
                        #endregion

                        #region AirDealCode
                        tw.WriteStartElement("AirDealCode");
                        if (!string.IsNullOrEmpty(items.Dealcode))
                        {
                            tw.WriteString(items.Dealcode.ToString());
                        }
                        tw.WriteEndElement();
                        #endregion

                        #endregion

                        #region Hotel Sale Tag

                        // The hotel elements are also written for every row, whatever its booking
                        // type.
                        tw.WriteStartElement("HotelName");
                        if (items.HotelName != null)
                        {
                            tw.WriteString(items.HotelName.ToString());
                        }

                        tw.WriteEndElement();

                        tw.WriteStartElement("HotelAddress");
                        if (items.HotelAddress != null)
                        {
                            tw.WriteString(items.HotelAddress.ToString());
                        }

                        tw.WriteEndElement();

                        tw.WriteStartElement("HotelCity");

                        // HotelCity uses ServiceCityName, while the hotel ServiceCategory lookup
                        // later uses HotelCity.
                        if (!string.IsNullOrEmpty(items.ServiceCityName))
                        {
                            tw.WriteString(items.ServiceCityName.ToString());
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("HotelCountry");
                        if (items.HotelCountry != null)
                        {
                            tw.WriteString(items.HotelCountry.ToString());
                        }

                        tw.WriteEndElement();

                        tw.WriteStartElement("CityCode");
                        // CityCode is read from the booking record, not from the row.
                        if (objbookmasterdata.HotelCityCode != null)
                        {
                            tw.WriteString(objbookmasterdata.HotelCityCode);
                        }
                        tw.WriteEndElement();
                        tw.WriteStartElement("HotelRating");
                        if (items.HotelRating != null)
                        {
                            tw.WriteString(items.HotelRating.ToString());
                        }

                        tw.WriteEndElement();

                        #region Hotel Destination Code
                        tw.WriteStartElement("Hotel_DestinationCode");
                        if (items.Hotel_DestinationCode != null)
                        {
                            tw.WriteString(items.Hotel_DestinationCode.ToString());
                        }

                        tw.WriteEndElement();

                        #endregion

                        tw.WriteStartElement("CheckInDate");
                        if (items.TravelDate != null)
                        {
                            // Offline car and transfer bookings keep the time of day, while other
                            // bookings write only the date.
                            if (items.BookingType == TalviNex.En_BookingType.Others.ToString()
                                && objbookmasterdata.IsOffline == true
                                && (objbookmasterdata.OfflineModule == TalviNex.En_OfflineModule.Car.ToString() || objbookmasterdata.OfflineModule == TalviNex.En_OfflineModule.Transfer.ToString()))
                            {
                                tw.WriteString(items.TravelDate.Value.ToString("d-M-yyyy HH:mm:ss"));
                            }
                            else
                            {
                                // All other cases write the date only, with no leading zeros.
                                tw.WriteString(items.TravelDate.Value.ToString("d-M-yyyy"));
                            }
                        }
                        tw.WriteEndElement();

                        // Only one source fits each booking type: Hotel writes the checkout date,
                        // Insurance the expiry date, and offline car or transfer the service end
                        // date with time.
                        tw.WriteStartElement("CheckOutDate");
                        if (items.Hotel_Checkout != null)
                        {
                            if (items.BookingType == TalviNex.En_BookingType.Hotel.ToString())
                            {
                                tw.WriteString(items.Hotel_Checkout.Value.ToString("d-M-yyyy"));
                            }
                        }

                        if (items.Ins_ExpiryDate != null)
                        {
                            if (items.BookingType == TalviNex.En_BookingType.Insurance.ToString())
                            {
                                tw.WriteString(items.Ins_ExpiryDate.Value.ToString("d-M-yyyy"));
                            }
                        }

                        if (items.BookingType == TalviNex.En_BookingType.Others.ToString())
                        {
                            if (objbookmasterdata.IsOffline != null)
                            {
                                if (objbookmasterdata.IsOffline == true)
                                {
                                    if (objbookmasterdata.OfflineModule == TalviNex.En_OfflineModule.Car.ToString() || objbookmasterdata.OfflineModule == TalviNex.En_OfflineModule.Transfer.ToString())
                                    {
                                        if (objbookmasterdata.Otherservice_ToDate != null)
                                        {
                                            tw.WriteString(objbookmasterdata.Otherservice_ToDate.Value.ToString("d-M-yyyy HH:mm:ss"));
                                        }
                                    }
                                }
                            }
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("RoomType");
                        // The booking-level RoomType and Meal_Plan come from the first pax only.
                        // Each pax also writes its own below.
                        if (!string.IsNullOrEmpty(paxDetails.FirstOrDefault().RoomType))
                        {
                            tw.WriteString(paxDetails.FirstOrDefault().RoomType);
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("Meal_Plan");
                        if (!string.IsNullOrEmpty(paxDetails.FirstOrDefault().RoomCategory))
                        {
                            tw.WriteString(paxDetails.FirstOrDefault().RoomCategory);
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("Hotel_TotalRooms");
                        if (items.Hotel_TotalRooms != null)
                        {
                            tw.WriteString(items.Hotel_TotalRooms.ToString());
                        }

                        tw.WriteEndElement();

                        tw.WriteStartElement("NoOfNight");
                        if (items.NoOfNight != null)
                        {
                            tw.WriteString(items.NoOfNight.ToString());
                        }

                        tw.WriteEndElement();

                        #endregion

                        #region PROVIDER

                        tw.WriteStartElement("LPO_Date");
                        // For offline manual bookings, a MinValue date counts as absent. For all
                        // others, any non-null date is written.
                        if (objbookmasterdata.Supplier == TalviNex.En_Provider.Manual.ToString() && objbookmasterdata.IsOffline == true)
                        {
                            if (items.LPO_Date != null && items.LPO_Date != DateTime.MinValue)
                            {
                                tw.WriteString(items.LPO_Date.Value.ToString("d-M-yyyy"));
                            }
                        }
                        else if (items.LPO_Date != null)
                        {
                            tw.WriteString(items.LPO_Date.Value.ToString("d-M-yyyy"));
                        }
                        tw.WriteEndElement();

                        #region LPO_Number PNR No

                        // Package members all send MasterPNRNo, so every part shares one LPO
                        // number.
                        tw.WriteStartElement("LPO_Number");

                        //if package only send masterpnrno

                        if (objbookmasterdata.BookingType == TalviNex.En_BookingType.DynamicPackage.ToString() || (objbookmasterdata.PackagebookingId != null && objbookmasterdata.PackagebookingId != 0))
                            tw.WriteString(items.MasterPNRNo.ToString());
                        else if (items.LPO_Number != null)
                        {
                            tw.WriteString(items.LPO_Number.ToString());
                        }
                        tw.WriteEndElement();

                        #endregion


                        tw.WriteStartElement("Ins_PolicyId");
                        if (items.Ins_PolicyId != null)
                        {
                            tw.WriteString(items.Ins_PolicyId.ToString());
                        }

                        tw.WriteEndElement();

                        // BookingRefNo holds the policy number for insurance or the meet-and-greet
                        // reference for Others. Each one is written only when the row's type
                        // matches.
                        tw.WriteStartElement("BookingRefNo");
                        if (items.Ins_PolicyNumber != null)
                        {
                            if (items.BookingType == TalviNex.En_BookingType.Insurance.ToString())
                            {
                                tw.WriteString(items.Ins_PolicyNumber.ToString());
                            }
                        }
                        if (items.MeetGreet_BookingRefrenceNo != null)
                        {
                            if (items.BookingType == TalviNex.En_BookingType.Others.ToString())
                            {
                                tw.WriteString(items.MeetGreet_BookingRefrenceNo.ToString());
                            }
                        }
                        tw.WriteEndElement();
                        #endregion

                        #region Insurance Plan Name - Tag Remark

                        tw.WriteStartElement("Remark");

                        if (items.BookingType == TalviNex.En_BookingType.Insurance.ToString())
                        {
                            // Insurance without a product name writes "N/A".
                            tw.WriteString(items.Ins_Product != null ? items.Ins_Product.ToString() : "N/A");
                        }
                        // Activities write the booking's internal remarks as Remark. For offline
                        // bookings the same text also appears in InternalRemark.
                        if (items.BookingType == TalviNex.En_BookingType.Activities.ToString() && !string.IsNullOrEmpty(objbookmasterdata.InternalRemarks))
                        {
                            tw.WriteString(objbookmasterdata.InternalRemarks);
                        }
                        // Visa rows with the module on write the first non-empty cancel remark
                        // found among the pax.
                        if (items.BookingType == TalviNex.En_BookingType.Visa.ToString() && VisaIsActive == 1)
                        {
                            string visaCancelRemark = paxDetails.FirstOrDefault(x => !string.IsNullOrEmpty(x.VisaCancelRemark))?.VisaCancelRemark;

                            if (!string.IsNullOrEmpty(visaCancelRemark))
                            {
                                tw.WriteString(visaCancelRemark);
                            }
                        }
                        // This test compares the booking record's type with the module enum, while
                        // the branches above test the row's type.
                        if (objbookmasterdata.BookingType == TalviNex.En_STP_Module.Others.ToString())
                        {
                            if (objbookmasterdata.IsOffline != null)
                            {
                                if (objbookmasterdata.IsOffline == true)
                                {
                                    // For offline Others bookings, the remark is "module - service
                                    // type". For the Others module it falls back to the booking
                                    // remarks.
                                    if (!string.IsNullOrEmpty(objbookmasterdata.OfflineModule) && objbookmasterdata.OfflineModule != TalviNex.En_OfflineModule.Others.ToString())
                                    {
                                        if (!string.IsNullOrEmpty(objbookmasterdata.OtherServiceType))
                                            tw.WriteString(objbookmasterdata.OfflineModule.ToString() + " - " + objbookmasterdata.OtherServiceType.ToString());
                                        else
                                            tw.WriteString(objbookmasterdata.OfflineModule.ToString());
                                    }
                                    else
                                    {
                                        // Offline Others bookings whose module is Others, or
                                        // empty, write the booking's Remarks.
                                        tw.WriteString(objbookmasterdata.Remarks);
                                    }

                                }
                            }
                        }
                        tw.WriteEndElement();

                        #endregion

                        #region Internal Remarks

                        tw.WriteStartElement("InternalRemark");

                        // Offline bookings prefer the internal remarks. All other bookings write
                        // only the credit voucher.
                        if (objbookmasterdata.IsOffline == true)
                        {
                            if (!string.IsNullOrEmpty(objbookmasterdata.InternalRemarks))
                            {
                                tw.WriteString(objbookmasterdata.InternalRemarks);
                            }
                            else
                            {

                                if (!string.IsNullOrEmpty(items.CRVoucherNo))
                                {
                                    // Writes a credit voucher as "number-amount". Offline bookings
                                    // use it only when no internal remark exists.
                                    tw.WriteString(items.CRVoucherNo.ToString() + "-" + items.CRVoucherAmount.ToString());
                                }
                            }

                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(items.CRVoucherNo))
                            {
                                tw.WriteString(items.CRVoucherNo.ToString() + "-" + items.CRVoucherAmount.ToString());
                            }
                        }
                        tw.WriteEndElement();
                        #endregion

                        #region Travel Inconvenience and Terrorism Coverages Type
                        tw.WriteStartElement("Ins_Is_TravelInconvenienceType");

                        if (items.Ins_Is_TravelInconvenienceType != null)
                        {
                            tw.WriteString(items.Ins_Is_TravelInconvenienceType.ToString());
                        }

                        tw.WriteEndElement();
                        tw.WriteStartElement("Ins_Is_TerrorismCoverages");
                        if (items.Ins_Is_TerrorismCoverages != null)
                        {
                            tw.WriteString(items.Ins_Is_TerrorismCoverages.ToString());
                        }
                        tw.WriteEndElement();

                        #region Subagent Fee
                        tw.WriteStartElement("Ins_SubAgentFee");
                        // The sub-agent fee is written only for insurance rows.
                        if (items.SubAgentFee != null)
                        {
                            if (items.BookingType == TalviNex.En_BookingType.Insurance.ToString())
                            {
                                tw.WriteString(items.SubAgentFee.ToString());
                            }
                        }
                        tw.WriteEndElement();
                        #endregion
                        #endregion


                        #region Manual Service Location,Desc,Type,Ref No

                        tw.WriteStartElement("ManualServiceLocation");
                        // These ManualService tests call ToString on BookingType, so every row
                        // needs a booking type.
                        if (items.Otherservice_Location != null && items.BookingType.ToString() == TalviNex.En_BookingType.ManualService.ToString())
                        {
                            tw.WriteString(items.Otherservice_Location.ToString());
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("ManualServiceDescription");
                        if ((items.Otherservice_Description != null && items.BookingType.ToString() == TalviNex.En_BookingType.ManualService.ToString()) ||
                           items.BookingType.ToString() == TalviNex.En_BookingType.DynamicPackage.ToString())
                        {
                            if (items.BookingType.ToString() == TalviNex.En_BookingType.DynamicPackage.ToString())
                            {
                                // A dynamic package writes its package name in place of a manual
                                // service description.
                                var packageName = paxDetails.Where(c => c.BookingId == items.BookingId).Select(c => c.PackageName).FirstOrDefault();
                                if (!string.IsNullOrEmpty(packageName))
                                {
                                    tw.WriteString(packageName);
                                }
                            }
                            else
                            {
                                tw.WriteString(items.Otherservice_Description);
                            }
                        }
                        else if (items.BookingType.ToString() == TalviNex.En_BookingType.Activities.ToString())
                        {
                            // Collects text from every pax of the row into one description.
                            string activitiesDetail = string.Empty;
                            if (objbookmasterdata.Supplier == TalviNex.En_Provider.Manual.ToString())
                            {

                                // Manual activities join the tour option and transfer name with a
                                // space. Other activities use labelled parts, each preceded by two
                                // spaces.
                                foreach (var item in paxDetails.Where(c => c.BookingId == items.BookingId))
                                {
                                    activitiesDetail += !string.IsNullOrEmpty(item.ActivitiesTourOption) ? item.ActivitiesTourOption : "";
                                    activitiesDetail += !string.IsNullOrEmpty(item.ActivitiesTransferName) ? " " + item.ActivitiesTransferName : "";
                                }
                            }
                            else
                            {
                                foreach (var item in paxDetails.Where(c => c.BookingId == items.BookingId))
                                {
                                    // Example: package "P" and tour option "O" give "  Package
                                    // Name: P  Activities Tour Option: O".
                                    activitiesDetail += !string.IsNullOrEmpty(item.PackageName) ? "  Package Name: " + item.PackageName : "";
                                    activitiesDetail += !string.IsNullOrEmpty(item.ActivitiesTourOption) ? "  Activities Tour Option: " + item.ActivitiesTourOption : "";
                                    activitiesDetail += !string.IsNullOrEmpty(item.ActivitiesTransferName) ? "  Activities Transfer Name: " + item.ActivitiesTransferName : "";
                                    activitiesDetail += !string.IsNullOrEmpty(item.ActivitiesTransferTiming) ? "  Activities Transfer Timing: " + item.ActivitiesTransferTiming : "";


                                }

                            }

                            if (!string.IsNullOrEmpty(activitiesDetail))
                            {
                                tw.WriteString(activitiesDetail);
                            }

                        }

                        tw.WriteEndElement();



                        tw.WriteStartElement("ManualServiceType");
                        // ManualServiceType and ServiceClass both write the booking type for every
                        // type except Flight, Hotel and Insurance.
                        if (items.BookingType == TalviNex.En_BookingType.Flight.ToString() || items.BookingType == TalviNex.En_BookingType.Hotel.ToString()
                            || items.BookingType == TalviNex.En_BookingType.Insurance.ToString())
                        {
                            //Do Nothing
                        }
                        else
                        {
                            tw.WriteString(items.BookingType.ToString());
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("ManualServiceRefNo");
                        int BookingID = items.BookingId;
                        if (items.BookingType.ToString() == TalviNex.En_BookingType.ManualService.ToString())
                        {
                            tw.WriteString(items.BookingId.ToString());
                        }
                        tw.WriteEndElement();
                        #endregion

                        #region Service Class

                        tw.WriteStartElement("ServiceClass");
                        if (items.BookingType == TalviNex.En_BookingType.Flight.ToString() || items.BookingType == TalviNex.En_BookingType.Hotel.ToString()
                             || items.BookingType == TalviNex.En_BookingType.Insurance.ToString())
                        {
                            //Do Nothing
                        }
                        else
                        {
                            tw.WriteString(items.BookingType.ToString());
                        }

                        tw.WriteEndElement();

                        #endregion

                        #region Service Category

                        // Matches on the supplier name after any manual replacement. The full
                        // supplier list is fetched for every row.
                        var supplierdata = Supplier.SupplierBL.FetchSupplier().Where(x => x.SupplierName == items.Supplier).FirstOrDefault();

                        // Visa rows with the module on use the booking detail as the category.
                        // With the module off they reach the generic branch and write "Visa", even
                        // though BookingType was written as Others.
                        string bookingDetailServiceCategory = items.BookingType;
                        if (bookingDetailServiceCategory == TalviNex.En_BookingType.Visa.ToString() && VisaIsActive == 1)
                        {
                            tw.WriteStartElement("ServiceCategory");
                            if (items.BookingDetail != null)
                            {
                                tw.WriteString(items.BookingDetail.ToString());
                            }

                            tw.WriteEndElement();
                        }
                        else
                        {
                            tw.WriteStartElement("ServiceCategory");

                            if (items.BookingType != TalviNex.En_BookingType.Flight.ToString() && items.BookingType != TalviNex.En_BookingType.Hotel.ToString()
                                && items.BookingType != TalviNex.En_BookingType.Insurance.ToString())
                            {
                                // ManualService writes ServiceType_Name, or nothing when it is
                                // empty.
                                if (items.BookingType.ToString() == TalviNex.En_BookingType.ManualService.ToString())
                                {
                                    tw.WriteString(!string.IsNullOrEmpty(items.ServiceType_Name) ? items.ServiceType_Name.ToString() : "");
                                }
                                else if (items.BookingType == TalviNex.En_BookingType.Activities.ToString())
                                {
                                    if (objbookmasterdata.PackagebookingId != null)
                                    {
                                        // Package activities use the last "/" part of journeyName.
                                        // Example: "DXB/Desert Safari" gives "Desert Safari".
                                        if (items.journeyName != null)
                                            tw.WriteString(items.journeyName.Split("/").Last());
                                    }
                                    else
                                        tw.WriteString(items.BookingType.ToString());
                                }
                                else
                                {
                                    tw.WriteString(items.BookingType.ToString());
                                }

                            }
                            else if (items.BookingType == TalviNex.En_BookingType.Hotel.ToString())
                            {
                                // The hotel category is looked up by booking type, city and
                                // country.
                                var hotelServiceCategory = ServiceCategoryBL.FetchServiceByForHotel(items.BookingType, items.HotelCity, items.HotelCountry);
                                // The booking type, HotelCity and HotelCountry go to the lookup
                                // exactly as stored on the row.
                                tw.WriteString(hotelServiceCategory);
                            }
                            else if (supplierdata != null && items.BookingType == TalviNex.En_BookingType.Insurance.ToString())
                            {
                                var data = ServiceCategoryBL.FetchFirstServiceCategoryByService(TalviNex.En_BookingType.Insurance.ToString());

                                if (data != null)
                                {
                                    tw.WriteString(data.ServiceCategory);
                                }
                            }
                            tw.WriteEndElement();
                        }
                        #endregion

                        #region Passenger Count

                        if (items.BookingType == TalviNex.En_BookingType.Insurance.ToString())
                        {
                            tw.WriteStartElement("AdultCount");
                            // Insurance counts seniors as adults. Example: 2 adults + 1 senior
                            // gives 3.
                            var adultCount = Convert.ToInt32(items.AdultCount + items.SeniorCount);
                            if (Convert.ToString(adultCount) != null)
                            {
                                tw.WriteString(Convert.ToString(adultCount));
                            }
                            tw.WriteEndElement();
                        }
                        else
                        {
                            tw.WriteStartElement("AdultCount");
                            if (Convert.ToString(items.AdultCount) != null)
                            {
                                tw.WriteString(Convert.ToString(items.AdultCount));
                            }
                            tw.WriteEndElement();
                        }

                        // Convert.ToString turns a null count into an empty string, so the element
                        // is empty in that case.
                        tw.WriteStartElement("ChildCount");
                        if (Convert.ToString(items.ChildCount) != null)
                        {
                            tw.WriteString(Convert.ToString(items.ChildCount));
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("InfantCount");
                        if (Convert.ToString(items.InfantCount) != null)
                        {
                            tw.WriteString(Convert.ToString(items.InfantCount));
                        }
                        tw.WriteEndElement();
                        #endregion

                        #region MarkupFee

                        tw.WriteStartElement("MarkupFee");
                        if ((items.MarkupFee != null))
                        {
                            // MarkupFee is rounded to 2 places. A null fee leaves the element
                            // empty.
                            tw.WriteString(Math.Round((decimal)items.MarkupFee, 2).ToString());
                        }
                        tw.WriteEndElement();
                        #endregion

                        #region GROSSSERVICEFEE

                        tw.WriteStartElement("GrossServiceFee");
                        if ((items.GrossServiceFee != null))
                        {
                            tw.WriteString(Math.Round((decimal)items.GrossServiceFee, 2).ToString());
                        }
                        tw.WriteEndElement();

                        #endregion

                        #region INVOICE_AMT

                        tw.WriteStartElement("InvoiceAmount");
                        // InvoiceAmount follows the same three-way split as TotalAmount and
                        // NetAmount: dynamic package, then package part, then plain booking.
                        if (objbookmasterdata.BookingType == TalviNex.En_BookingType.DynamicPackage.ToString())
                        {
                            if (objbookmasterdata.AdditionalFee != null)
                            {
                                // Dynamic packages write the whole AdditionalFee. For CFCI the
                                // same value also appears as TotalAmount and NetAmount.
                                tw.WriteString(Math.Round((decimal)objbookmasterdata.AdditionalFee, 2).ToString());
                            }
                        }
                        else if (objbookmasterdata.PackagebookingId != null && objbookmasterdata.PackagebookingId != 0)
                        {
                            // The package invoice is TotalAmount + MarkupFee + GrossServiceFee −
                            // round(AutoDiscount), rounded to 2 places. Null fees count as 0.
                            // Example: 500 + 20 + 25 − 10 = 535.00.
                            tw.WriteString(Math.Round((decimal)items.TotalAmount + (decimal)(string.IsNullOrEmpty(items.MarkupFee.ToString()) ? 0 : items.MarkupFee) + (decimal)(string.IsNullOrEmpty(items.GrossServiceFee.ToString()) ? 0 : items.GrossServiceFee) - Math.Round((decimal)items.AutoDiscount), 2).ToString());

                        }
                        else
                        {
                            if (items.BookingType != TalviNex.En_BookingType.DynamicPackage.ToString())
                            {
                                if (items.InvoiceAmount != null)
                                {
                                    // In-house TC keeps the sign. Other refunds report an absolute
                                    // value.
                                    if (userType == TalviNex.En_RoleType.TC.ToString() && isInhouse != false)
                                    {
                                        tw.WriteString(Math.Round((decimal)items.InvoiceAmount, 2).ToString());
                                    }
                                    else if (!string.IsNullOrEmpty(objbookmasterdata.RefundBy))
                                    {
                                        //REFUND check
                                        tw.WriteString(Math.Round(Math.Abs((decimal)items.InvoiceAmount), 2).ToString());
                                    }
                                    else
                                    {
                                        tw.WriteString(Math.Round((decimal)items.InvoiceAmount, 2).ToString());
                                    }

                                }
                            }

                        }

                        tw.WriteEndElement();

                        #endregion

                        #region Air_UCCF

                        tw.WriteStartElement("Air_UCCF");
                        // The row value is written as an absolute amount. The per-pax split below
                        // starts from the signed value and does nothing unless it is positive.
                        if (items.UCCF_Payment != null)
                        {
                            tw.WriteString(Math.Round(Math.Abs((decimal)items.UCCF_Payment), 2).ToString());
                        }

                        tw.WriteEndElement();

                        #endregion

                        #region TOTAL_AMT

                        tw.WriteStartElement("TotalAmount");
                        // For types other than CFCI, TotalAmount stays an empty element.
                        if (Type == TalviNex.En_BackOfficeType.CFCI.ToString())
                        {
                            if (objbookmasterdata.BookingType == TalviNex.En_BookingType.DynamicPackage.ToString())
                            {
                                if (objbookmasterdata.AdditionalFee != null)
                                {
                                    tw.WriteString(Math.Round((decimal)objbookmasterdata.AdditionalFee, 2).ToString());
                                }
                            }
                            else if (objbookmasterdata.PackagebookingId != null && objbookmasterdata.PackagebookingId != 0)
                            {
                                tw.WriteString(Math.Round((decimal)items.TotalAmount + (decimal)(string.IsNullOrEmpty(items.MarkupFee.ToString()) ? 0 : items.MarkupFee) + (decimal)(string.IsNullOrEmpty(items.GrossServiceFee.ToString()) ? 0 : items.GrossServiceFee) - Math.Round((decimal)items.AutoDiscount), 2).ToString());

                            }
                            else
                            {
                                // TotalAmount is taken from the running totalAmount built from pax
                                // Total values, not from items.TotalAmount. items.TotalAmount only
                                // decides whether anything is written at all (zero means empty).
                                if (items.TotalAmount != 0)
                                {
                                    // This test uses ResourceEnum.RoleType.TC while the others use
                                    // En_RoleType.TC. Both are compared with userType by their
                                    // name, TC.
                                    if (userType == ResourceEnum.RoleType.TC.ToString() && isInhouse != false)
                                    {
                                        tw.WriteString(Math.Round(totalAmount, 2).ToString());
                                    }
                                    else if (!string.IsNullOrEmpty(objbookmasterdata.RefundBy))
                                    {
                                        tw.WriteString(Math.Round(Math.Abs(totalAmount), 2).ToString());
                                    }
                                    else
                                    {
                                        tw.WriteString(Math.Round((decimal)totalAmount, 2).ToString());
                                    }

                                }

                            }
                        }

                        tw.WriteEndElement();

                        #endregion

                        #region PG Service Fee

                        tw.WriteStartElement("PG_OfflineServiceFee");
                        // The offline payment fee is written only when both NetCC and OfflineCC
                        // are set. OfflinePaymentFee must then have a value.
                        if (objbookmasterdata.NetCC != null && objbookmasterdata.OfflineCC != null)
                        {
                            tw.WriteString(Math.Round(objbookmasterdata.OfflinePaymentFee.Value, 2).ToString());
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("PG_ServiceFee");
                        // A zero or negative fee leaves PG_ServiceFee empty.
                        if (objbookmasterdata.PG_ServiceFee > 0)
                        {
                            tw.WriteString(Math.Round(objbookmasterdata.PG_ServiceFee, 2).ToString());
                        }
                        tw.WriteEndElement();

                        #endregion

                        #region NET_AMT

                        if (Type == TalviNex.En_BackOfficeType.CFCI.ToString())
                        {
                            tw.WriteStartElement("NetAmount");
                            if (objbookmasterdata.BookingType == TalviNex.En_BookingType.DynamicPackage.ToString())
                            {
                                if (objbookmasterdata.AdditionalFee != null)
                                {
                                    tw.WriteString(Math.Round((decimal)objbookmasterdata.AdditionalFee, 2).ToString());
                                }
                            }
                            else if (objbookmasterdata.PackagebookingId != null && objbookmasterdata.PackagebookingId != 0)
                            {
                                tw.WriteString(Math.Round((decimal)items.TotalAmount + (decimal)(string.IsNullOrEmpty(items.MarkupFee.ToString()) ? 0 : items.MarkupFee) + (decimal)(string.IsNullOrEmpty(items.GrossServiceFee.ToString()) ? 0 : items.GrossServiceFee) - Math.Round((decimal)items.AutoDiscount), 2).ToString());
                            }
                            else if ((userType == TalviNex.En_RoleType.TC.ToString() && isInhouse != false) || (userType == TalviNex.En_RoleType.B2B.ToString() || userType == TalviNex.En_RoleType.TC.ToString()))
                            {
                                if (items.NetAmount != 0)
                                {
                                    if (!string.IsNullOrEmpty(objbookmasterdata.RefundBy))
                                    {
                                        // For these users NetAmount is the summed pax total, not
                                        // items.NetAmount. items.NetAmount only decides whether
                                        // anything is written.
                                        tw.WriteString(Math.Round(Math.Abs(totalAmount), 2).ToString());
                                    }
                                    else
                                    {
                                        tw.WriteString(Math.Round(totalAmount, 2).ToString());
                                    }
                                }
                            }
                            else
                            {
                                if (items.SubAgentFee == null)
                                {
                                    // Nulling SubAgentFee to 0 on the row means Remaining below
                                    // always takes its first branch for these users.
                                    items.SubAgentFee = 0;
                                }

                                if (items.NetAmount != 0)
                                {
                                    if (!string.IsNullOrEmpty(objbookmasterdata.RefundBy))
                                    {
                                        // Example: a net amount of 1000 with a sub-agent fee of 50
                                        // writes 950.
                                        tw.WriteString(Math.Round(Math.Abs((items.NetAmount - items.SubAgentFee).Value), 2).ToString());
                                    }
                                    else
                                    {
                                        tw.WriteString(Math.Round((items.NetAmount - items.SubAgentFee).Value, 2).ToString());
                                    }
                                }
                            }
                            tw.WriteEndElement();
                        }

                        #endregion

                        #region PG Receipt

                        tw.WriteStartElement("PG_ReceiptId");
                        if (items.PG_ReceiptId != null)
                        {
                            tw.WriteString(items.PG_ReceiptId.ToString());
                        }
                        tw.WriteEndElement();

                        if (Type == TalviNex.En_BackOfficeType.CFCI.ToString())
                        {
                            // In-house TC users get Remaining as stored, with the sub-agent fee
                            // left in.
                            if (userType == TalviNex.En_RoleType.TC.ToString() && isInhouse != false)
                            {
                                tw.WriteStartElement("Remaining");
                                if (items.Remaining != 0)
                                {
                                    tw.WriteString(Math.Round(items.Remaining, 2).ToString());
                                }
                                tw.WriteEndElement();
                            }
                            else
                            {
                                tw.WriteStartElement("Remaining");
                                // For users who are not in-house, Remaining excludes the sub-agent
                                // fee. Example: 300 − 50 = 250.
                                if (items.Remaining != 0 && items.SubAgentFee != null)
                                {
                                    tw.WriteString(Math.Round((items.Remaining - items.SubAgentFee).Value, 2).ToString());
                                }
                                else if (items.Remaining != 0)
                                {
                                    tw.WriteString(Math.Round(items.Remaining, 2).ToString());
                                }
                                tw.WriteEndElement();
                            }
                        }

                        tw.WriteStartElement("PG_ReceiptNo");
                        // The receipt is fetched again here, separately from the lookup in the
                        // ClientId section.
                        var pgReceiptNoData = new PG_Receipt();
                        if (items.PG_ReceiptId != null)
                        {
                            pgReceiptNoData = PG_RecieptBL.FetchById(items.PG_ReceiptId.Value);
                            if (pgReceiptNoData != null && !string.IsNullOrEmpty(pgReceiptNoData.PG_ReceiptNo))
                            {
                                tw.WriteString(pgReceiptNoData.PG_ReceiptNo.ToString());
                            }
                        }
                        tw.WriteEndElement();

                        #endregion

                        #region Cheque / Cash

                        tw.WriteStartElement("Cheque");
                        if (items.Cheque != null)
                        {
                            tw.WriteString(Math.Round(items.Cheque.Value, 2).ToString());
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("Cash");
                        if (items.Cash != null)
                        {
                            tw.WriteString(Math.Round(items.Cash.Value, 2).ToString());
                        }
                        tw.WriteEndElement();

                        #endregion

                        #region Card Payment

                        // Credit payments with a receipt take the card type and OfflineCC amount
                        // from the receipt. Without a receipt, CCType and CCNo come from the
                        // booking.
                        if (items.PaymentType.Trim() == TalviNex.En_PaymentType.Credit.ToString())
                        {
                            var cardReceiptData = new PG_Receipt();
                            // A receipt id of 0 counts as no receipt in this branch.
                            if (items.PG_ReceiptId != null && items.PG_ReceiptId != 0)
                            {
                                cardReceiptData = PG_RecieptBL.FetchById(items.PG_ReceiptId.Value);
                                // When the receipt lookup returns null, neither CCType nor CCNo is
                                // written, and OfflineCC stays empty.
                                if (cardReceiptData != null)
                                {
                                    tw.WriteStartElement("CCType");
                                    if (!string.IsNullOrEmpty(cardReceiptData.Provider))
                                    {
                                        tw.WriteString(cardReceiptData.Provider);
                                    }
                                    tw.WriteEndElement();
                                }
                            }
                            else
                            {
                                tw.WriteStartElement("CCType");
                                if (!string.IsNullOrEmpty(objbookmasterdata.CCType))
                                {
                                    tw.WriteString(objbookmasterdata.CCType);
                                }
                                tw.WriteEndElement();

                                tw.WriteStartElement("CCNo");
                                if (!string.IsNullOrEmpty(objbookmasterdata.CCAuthCode))
                                {
                                    tw.WriteString(objbookmasterdata.CCAuthCode);
                                }
                                tw.WriteEndElement();
                            }

                            tw.WriteStartElement("OfflineCC");
                            if (cardReceiptData != null && cardReceiptData.PG_Amount != null)
                            {
                                tw.WriteString(Math.Round(cardReceiptData.PG_Amount.Value, 2).ToString());
                            }
                            tw.WriteEndElement();
                        }
                        else
                        {
                            tw.WriteStartElement("OfflineCC");
                            // Payments that are not Credit take OfflineCC from the row and the
                            // card details from the booking record.
                            if (items.OfflineCC != null)
                            {
                                tw.WriteString(Math.Round(items.OfflineCC.Value, 2).ToString());
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("CCType");
                            if (!string.IsNullOrEmpty(objbookmasterdata.CCType))
                            {
                                tw.WriteString(objbookmasterdata.CCType);
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("CCNo");
                            if (!string.IsNullOrEmpty(objbookmasterdata.CCAuthCode))
                            {
                                tw.WriteString(objbookmasterdata.CCAuthCode);
                            }
                            tw.WriteEndElement();
                        }

                        tw.WriteStartElement("MachineID");
                        // MachineID needs an in-house TC, an offline card amount and sub-agency
                        // data that has a machine id.
                        if (userType == TalviNex.En_RoleType.TC.ToString())
                        {
                            if (isInhouse)
                            {
                                if (items.OfflineCC != null && subAgencyData != null && subAgencyData.MachineID != null)
                                {
                                    tw.WriteString(subAgencyData.MachineID.ToString());
                                }
                            }
                        }
                        tw.WriteEndElement();

                        #endregion

                        #region Advance RV

                        tw.WriteStartElement("AdvanceRVNumber");
                        if (!string.IsNullOrEmpty(objbookmasterdata.AdvanceRVNumber))
                        {
                            tw.WriteString(objbookmasterdata.AdvanceRVNumber.ToString());
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("AdvanceRVAmt");
                        // AdvanceRVAmt is written only when it is positive.
                        if (objbookmasterdata.AdvanceRVAmt > 0)
                        {
                            tw.WriteString(objbookmasterdata.AdvanceRVAmt.ToString());
                        }
                        tw.WriteEndElement();

                        #endregion

                        #region Profile Push

                        if (ProfilePushFlag == 1)
                        {
                            tw.WriteStartElement("PassengerID");
                            // The guarantor takes precedence over the traveller, both for the id
                            // and for the name lookup.
                            int? passengerId = objbookmasterdata?.guarantorId ?? objbookmasterdata?.Travellerid;
                            if (passengerId != null)
                            {
                                tw.WriteString(passengerId.Value.ToString());
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("PassengerName");
                            // Uses the same guarantor-first choice as PassengerID, then looks up
                            // that user's name.
                            int? passengerUserId = objbookmasterdata?.guarantorId ?? objbookmasterdata?.Travellerid;
                            if (passengerUserId != null)
                            {
                                vw_Users passengerUser = UsersBL.FetchUserByUserId(passengerUserId.Value);
                                if (passengerUser != null)
                                {
                                    // A user whose first and last names are both empty writes an
                                    // empty PassengerName.
                                    string passengerName = (passengerUser.FirstName + " " + passengerUser.LastName).Trim();
                                    if (!string.IsNullOrWhiteSpace(passengerName))
                                    {
                                        tw.WriteString(passengerName);
                                    }
                                }
                            }
                            tw.WriteEndElement();
                        }

                        #endregion

                        #region Ref Order Number

                        // Voided or refunded flights point back to the Stax transaction of the
                        // original sale.
                        tw.WriteStartElement("RefOrdernumber");
                        if (objbookmasterdata.BookingType == TalviNex.En_STP_Module.Flight.ToString())
                        {
                            // A voided flight writes the transaction number even if it was also
                            // refunded, because VoidedBy is tested first.
                            if (!string.IsNullOrEmpty(objbookmasterdata.VoidedBy))
                            {
                                if (!string.IsNullOrEmpty(objbookmasterdata.StaxTransactionNo))
                                {
                                    tw.WriteString(objbookmasterdata.StaxTransactionNo);
                                }
                            }
                            else if (!string.IsNullOrEmpty(objbookmasterdata.RefundBy) && !string.IsNullOrEmpty(objbookmasterdata.StaxTransactionNo))
                            {
                                tw.WriteString(objbookmasterdata.StaxTransactionNo);
                            }
                        }
                        tw.WriteEndElement();

                        #endregion

                        #region Offline Flags

                        // Offline bookings always allow duplicates. ISXO is 0 when IsXO is null.
                        if (objbookmasterdata.IsOffline == true)
                        {
                            // Online bookings omit IsOffline, IsDuplicatesAllow and ISXO rather
                            // than writing 0.
                            tw.WriteStartElement("IsOffline");
                            tw.WriteString("1");
                            tw.WriteEndElement();

                            tw.WriteStartElement("IsDuplicatesAllow");
                            tw.WriteString("1");
                            tw.WriteEndElement();

                            tw.WriteStartElement("ISXO");
                            tw.WriteString(objbookmasterdata.IsXO.GetValueOrDefault() ? "1" : "0");
                            tw.WriteEndElement();
                        }

                        // PaymentRequestType is left out entirely when empty, not written as an
                        // empty element.
                        if (!string.IsNullOrEmpty(items.PaymentRequestType))
                        {
                            tw.WriteStartElement("PaymentRequestType");
                            tw.WriteString(items.PaymentRequestType);
                            tw.WriteEndElement();
                        }

                        #endregion

                        #region Booking Pax Details

                        tw.WriteStartElement("BookingDetails");
                        // The UCCF payment is spread over the pax in order, each pax taking up to
                        // BaseFare + Tax. Example: a balance of 300 with pax amounts of 200 and
                        // 150 writes 200, then 100, and leaves later pax empty.
                        decimal uccfBalance = items.UCCF_Payment.GetValueOrDefault();

                        // Only pax whose BookingId matches the row are written, each as one
                        // BookPaxDetail.
                        foreach (var pax in paxDetails.Where(c => c.BookingId == items.BookingId))
                        {
                            tw.WriteStartElement("BookPaxDetail");

                            tw.WriteStartElement("Type");
                            if (pax.Type != null)
                            {
                                tw.WriteString(pax.Type.ToString());
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("FirstName");
                            if (pax.FirstName != null)
                            {
                                tw.WriteString(pax.FirstName.ToString());
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("LastName");
                            if (pax.LastName != null)
                            {
                                tw.WriteString(pax.LastName.ToString());
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("DOB");
                            if (pax.DOB != null)
                            {
                                tw.WriteString(pax.DOB.Value.ToString("d-M-yyyy"));
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("Title");
                            if (pax.Title != null)
                            {
                                tw.WriteString(pax.Title.ToString());
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("Gender");
                            if (pax.Gender != null)
                            {
                                tw.WriteString(pax.Gender.ToString());
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("TicketNo");
                            if (pax.TicketNo != null)
                            {
                                tw.WriteString(pax.TicketNo.ToString());
                            }
                            tw.WriteEndElement();

                            // FFNo is omitted unless the row is a flight and the pax has a
                            // membership id.
                            if (items.BookingType == TalviNex.En_BookingType.Flight.ToString() && !string.IsNullOrEmpty(pax.CarrierCode_MembershipID))
                            {
                                tw.WriteStartElement("FFNo");
                                tw.WriteString(pax.CarrierCode_MembershipID);
                                tw.WriteEndElement();
                            }

                            // Hotel pax also carry their own adult and child counts.
                            if (items.BookingType == TalviNex.En_BookingType.Hotel.ToString())
                            {
                                tw.WriteStartElement("AdultCount");
                                if (pax.AdultCount != null)
                                {
                                    tw.WriteString(pax.AdultCount.ToString());
                                }
                                tw.WriteEndElement();

                                tw.WriteStartElement("ChildCount");
                                if (pax.ChildCount != null)
                                {
                                    tw.WriteString(pax.ChildCount.ToString());
                                }
                                tw.WriteEndElement();
                            }

                            #region Tran Type

                            // Precedence: a non-null TicketType decides alone, and only "reissue"
                            // is written. After that come a pax refund, then the "REFUND" remark,
                            // then an insurance void.
                            tw.WriteStartElement("TranType");
                            if (pax.TicketType != null)
                            {
                                // The TicketType text is written in its original casing.
                                if (pax.TicketType.ToLower() == "reissue")
                                {
                                    tw.WriteString(pax.TicketType);
                                }
                            }
                            else if (pax.RefundById != null && Convert.ToInt32(pax.RefundById) != 0)
                            {
                                // A non-zero RefundById marks the pax as REFUND, whatever the
                                // booking remarks say.
                                tw.WriteString("REFUND");
                            }
                            else if (!string.IsNullOrEmpty(objbookmasterdata.Remarks))
                            {
                                // Booking remarks equal to REFUND, in any case, mark every pax of
                                // the row.
                                if (objbookmasterdata.Remarks.ToUpper() == "REFUND")
                                {
                                    tw.WriteString("REFUND");
                                }
                            }
                            else if (objbookmasterdata.BookingType == TalviNex.En_STP_Module.Insurance.ToString())
                            {
                                // Insurance pax are checked only when the booking has no remarks.
                                // A non-empty remark ends the chain even when it is not REFUND.
                                if (pax.VoidedBy != null && pax.VoidedBy > 0)
                                {
                                    tw.WriteString("REFUND");
                                }
                                else if (pax.VoidedRefNo != null && pax.VoidedRefNo > 0)
                                {
                                    tw.WriteString("REFUND");
                                }
                            }
                            tw.WriteEndElement();

                            #endregion

                            tw.WriteStartElement("ServiceType");
                            // A TicketType equal to "emd", in any case, is written as ServiceType
                            // with its original casing.
                            if (pax.TicketType != null && pax.TicketType.ToLower() == "emd")
                            {
                                tw.WriteString(pax.TicketType);
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("ReferenceDocument");
                            // Reissued tickets also point to the earlier document through
                            // ReferenceNo.
                            if (pax.TicketType != null && pax.TicketType.ToLower() == "reissue" && pax.ReferenceNo != null)
                            {
                                tw.WriteString(pax.ReferenceNo.ToString());
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("Hotel_RoomNo");
                            if (pax.Hotel_RoomNo != null)
                            {
                                // A constant "1" is written whenever a room number exists.
                                tw.WriteString("1");
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("Meal_Plan");
                            if (pax.RoomCategory != null)
                            {
                                tw.WriteString(pax.RoomCategory.ToString());
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("RoomType");
                            if (pax.RoomType != null)
                            {
                                tw.WriteString(pax.RoomType.ToString());
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("Hotel_BookingRefNo");
                            if (pax.Hotel_BookingRefNo != null)
                            {
                                tw.WriteString(pax.Hotel_BookingRefNo.ToString());
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("IsMainPerson");
                            if (pax.IsMainPerson != null)
                            {
                                tw.WriteString(pax.IsMainPerson.ToString());
                            }
                            tw.WriteEndElement();

                            #region Base Fare

                            // BaseFare is base + baggage + meal + seat for both legs, with nulls
                            // set to 0 on the pax, written as an absolute value. Example: 400 + 30
                            // + 15 + 20 = 465.
                            tw.WriteStartElement("BaseFare");
                            if (pax.BaseFare != null)
                            {
                                if (pax.FromBaggageAmount == null)
                                {
                                    // These defaults are set on the pax objects themselves, so any
                                    // later read of these fields for the same pax sees 0 instead
                                    // of null.
                                    pax.FromBaggageAmount = 0;
                                }
                                if (pax.ToBaggageAmount == null)
                                {
                                    pax.ToBaggageAmount = 0;
                                }
                                if (pax.FromMealAmount == null)
                                {
                                    pax.FromMealAmount = 0;
                                }
                                if (pax.ToMealAmount == null)
                                {
                                    pax.ToMealAmount = 0;
                                }
                                if (pax.FromSeatAmount == null)
                                {
                                    pax.FromSeatAmount = 0;
                                }
                                if (pax.ToSeatAmount == null)
                                {
                                    pax.ToSeatAmount = 0;
                                }

                                // BaseFare was tested and every add-on was set to 0 when null, so
                                // the nullable sum has a value.
                                var baseFare = pax.BaseFare + pax.FromBaggageAmount + pax.ToBaggageAmount + pax.FromMealAmount + pax.ToMealAmount + pax.FromSeatAmount + pax.ToSeatAmount;
                                tw.WriteString(Math.Round(Math.Abs(baseFare.Value), 2).ToString());
                            }
                            tw.WriteEndElement();

                            #endregion

                            tw.WriteStartElement("Supplier_FCAmount");
                            // Supplier_FCAmount is written unrounded and only when positive.
                            if (pax.SupplierTotalAmount != null && pax.SupplierTotalAmount > 0)
                            {
                                tw.WriteString(pax.SupplierTotalAmount.ToString());
                            }
                            tw.WriteEndElement();

                            #region Tax

                            tw.WriteStartElement("Tax");
                            // CFCI and Kerala write tax alone. Standard writes tax plus service
                            // fee. Other types leave Tax empty.
                            if (pax.Tax != null && (Type == TalviNex.En_BackOfficeType.CFCI.ToString() || Type == TalviNex.En_BackOfficeType.Kerala.ToString()))
                            {
                                tw.WriteString(Math.Round(pax.Tax.Value, 2).ToString());
                            }
                            else if (Type == TalviNex.En_BackOfficeType.Standard.ToString())
                            {
                                // Example: tax 40 and service fee 15 write 55 for Standard.
                                tw.WriteString(Math.Round((pax.Tax ?? 0) + (pax.ServiceFee ?? 0), 2).ToString());
                            }
                            tw.WriteEndElement();

                            #endregion

                            tw.WriteStartElement("Other");
                            if (pax.Other != null)
                            {
                                tw.WriteString(Math.Round(pax.Other.Value, 2).ToString());
                            }
                            tw.WriteEndElement();

                            #region Offline Service Category

                            // Offline Others bookings add a pax-level ServiceCategory and
                            // BookingRefNo.
                            if (objbookmasterdata.BookingType == TalviNex.En_STP_Module.Others.ToString() && objbookmasterdata.IsOffline == true)
                            {
                                tw.WriteStartElement("ServiceCategory");
                                if (objbookmasterdata.OfflineModule == TalviNex.En_OfflineModule.Others.ToString())
                                {
                                    if (!string.IsNullOrEmpty(pax.OtherType))
                                    {
                                        // The pax's OtherType is mapped to a back-office id
                                        // through the dropdown data. When no id is found,
                                        // OtherType itself is written.
                                        string backOfficeId = DynamicDropdownBL.GetBackOfficeIdFromName(objbookmasterdata.OfflineModule, pax.OtherType);
                                        if (!string.IsNullOrEmpty(backOfficeId))
                                        {
                                            // Service category text is cut to at most 35
                                            // characters.
                                            tw.WriteString(backOfficeId.Length > 35 ? backOfficeId.Substring(0, 35) : backOfficeId);
                                        }
                                        else
                                        {
                                            tw.WriteString(pax.OtherType.Length > 35 ? pax.OtherType.Substring(0, 35) : pax.OtherType);
                                        }
                                    }
                                    else if (!string.IsNullOrEmpty(objbookmasterdata.OtherServiceType))
                                    {
                                        // The looked-up name must be non-null, because its Length
                                        // is read.
                                        string serviceCategoryName = ServiceCategoryBL.FetchServiceCategoryNameByModuleAndTripType(objbookmasterdata.OfflineModule, objbookmasterdata.OtherServiceType, "");
                                        tw.WriteString(serviceCategoryName.Length > 35 ? serviceCategoryName.Substring(0, 35) : serviceCategoryName);
                                    }
                                    else
                                    {
                                        // With neither OtherType nor OtherServiceType, the module
                                        // name is the category.
                                        tw.WriteString(objbookmasterdata.OfflineModule.Length > 35 ? objbookmasterdata.OfflineModule.Substring(0, 35) : objbookmasterdata.OfflineModule);
                                    }
                                }
                                else if (!string.IsNullOrEmpty(objbookmasterdata.OfflineModule))
                                {
                                    if (objbookmasterdata.OfflineModule == TalviNex.En_OfflineModule.Car.ToString() || objbookmasterdata.OfflineModule == TalviNex.En_OfflineModule.Transfer.ToString())
                                    {
                                        // Car and transfer categories are looked up with
                                        // OfflineTripType and written without the 35-character
                                        // cut.
                                        tw.WriteString(ServiceCategoryBL.FetchServiceCategoryNameByModuleAndTripType(objbookmasterdata.OfflineModule, objbookmasterdata.OfflineTripType, ""));
                                    }
                                    else
                                    {
                                        tw.WriteString(objbookmasterdata.OfflineModule.Length > 35 ? objbookmasterdata.OfflineModule.Substring(0, 35) : objbookmasterdata.OfflineModule);
                                    }
                                }
                                tw.WriteEndElement();

                                tw.WriteStartElement("BookingRefNo");
                                if (!string.IsNullOrEmpty(pax.ReferenceNo))
                                {
                                    tw.WriteString(pax.ReferenceNo);
                                }
                                tw.WriteEndElement();
                            }

                            #endregion

                            #region Pax Ref Order Number

                            tw.WriteStartElement("RefOrdernumber");
                            // Insurance pax use the staxtransactionno argument for voids and
                            // refunds. Visa pax use the booking's own StaxTransactionNo.
                            if (objbookmasterdata.BookingType == TalviNex.En_STP_Module.Insurance.ToString())
                            {
                                if (pax.VoidedBy != null && pax.VoidedBy > 0)
                                {
                                    if (!string.IsNullOrEmpty(staxtransactionno))
                                    {
                                        tw.WriteString(staxtransactionno);
                                    }
                                }
                                else if (pax.VoidedRefNo != null && pax.VoidedRefNo > 0)
                                {
                                    if (!string.IsNullOrEmpty(staxtransactionno))
                                    {
                                        tw.WriteString(staxtransactionno);
                                    }
                                }
                                else if (!string.IsNullOrEmpty(objbookmasterdata.RefundBy) && !string.IsNullOrEmpty(staxtransactionno))
                                {
                                    tw.WriteString(staxtransactionno);
                                }
                            }
                            else if (objbookmasterdata.BookingType == TalviNex.En_STP_Module.Visa.ToString())
                            {
                                if (pax.VoidedBy != null && pax.VoidedBy > 0 && !string.IsNullOrEmpty(objbookmasterdata.StaxTransactionNo))
                                {
                                    tw.WriteString(objbookmasterdata.StaxTransactionNo);
                                }
                            }
                            else if (!string.IsNullOrEmpty(objbookmasterdata.VoidedBy))
                            {
                                // For other voided bookings, the staxtransactionno argument must
                                // be non-empty, and the booking's own StaxTransactionNo is what
                                // gets written.
                                if (!string.IsNullOrEmpty(staxtransactionno))
                                {
                                    tw.WriteString(objbookmasterdata.StaxTransactionNo);
                                }
                            }
                            else if (!string.IsNullOrEmpty(objbookmasterdata.RefundBy) && !string.IsNullOrEmpty(staxtransactionno))
                            {
                                tw.WriteString(staxtransactionno);
                            }
                            tw.WriteEndElement();

                            #endregion

                            #region Incentive & Service Fee

                            // Each of the three try blocks catches its own failure and writes an
                            // ErrorTag element at the point where writing stopped, so one bad pax
                            // value does not end the export.
                            try
                            {
                                if (Type == TalviNex.En_BackOfficeType.CFCI.ToString())
                                {
                                    // The element is named Incentive1 when BackOffice_IncentiveTag
                                    // is 1, otherwise Incentive2. Its value is AgencyFee −
                                    // ManualDiscount, for example 30 − 5 = 25. ManualDiscount must
                                    // have a value.
                                    string incentiveTag = EnableIncentiveTag == 1 ? "Incentive1" : "Incentive2";

                                    // Sub-agent groups SAC and SAA only get a value when the group
                                    // is an in-house agent. SubAgentFee takes priority over
                                    // AgencyFee.
                                    if ((userType == TalviNex.En_RoleType.TC.ToString() && isInhouse != false) || userType == TalviNex.En_RoleType.TC.ToString())
                                    {
                                        tw.WriteStartElement(incentiveTag);
                                        if (items.BookingType == TalviNex.En_BookingType.Others.ToString() && objbookmasterdata.IsOffline != true)
                                        {
                                            // Online Others rows use the row's markup fee as the
                                            // incentive.
                                            if (items.MarkupFee != null && items.MarkupFee > 0)
                                            {
                                                tw.WriteString(Math.Round(items.MarkupFee.Value, 2).ToString());
                                            }
                                            else
                                            {
                                                // WriteString(null) leaves the incentive element
                                                // present but empty.
                                                tw.WriteString(null);
                                            }
                                        }
                                        else if (pax.AgencyFee != null)
                                        {
                                            tw.WriteString((Math.Round(pax.AgencyFee.Value, 2) - Math.Round(pax.ManualDiscount.Value, 2)).ToString());
                                        }
                                        else
                                        {
                                            tw.WriteString(null);
                                        }
                                        tw.WriteEndElement();
                                    }
                                    else if (ObjGroup.GroupType == "SAC" || ObjGroup.GroupType == "SAA")
                                    {
                                        tw.WriteStartElement(incentiveTag);
                                        if (ObjGroup.InhouseAgent)
                                        {
                                            // SubAgentFee and AgencyFee are row values here, while
                                            // ManualDiscount still comes from the pax and must
                                            // have a value.
                                            if (items.SubAgentFee > 0)
                                            {
                                                tw.WriteString(Math.Round(items.SubAgentFee.Value, 2).ToString());
                                            }
                                            else if (items.AgencyFee > 0)
                                            {
                                                tw.WriteString((Math.Round(items.AgencyFee.Value, 2) - Math.Round(pax.ManualDiscount.Value, 2)).ToString());
                                            }
                                            else
                                            {
                                                tw.WriteString(null);
                                            }
                                        }
                                        else
                                        {
                                            tw.WriteString(null);
                                        }
                                        tw.WriteEndElement();
                                    }
                                }

                                if (Type == TalviNex.En_BackOfficeType.CFCI.ToString())
                                {
                                    tw.WriteStartElement("ServiceFee");
                                    // Dynamic packages always write 0 as the service fee.
                                    if (objbookmasterdata.BookingType == TalviNex.En_BookingType.DynamicPackage.ToString())
                                    {
                                        tw.WriteString("0");
                                    }
                                    else if (objbookmasterdata.PackagebookingId != null && objbookmasterdata.PackagebookingId != 0)
                                    {
                                        if (items.AutoDiscount != null)
                                        {
                                            // Splits the discount evenly per pax. Example: 30 / 3
                                            // = 10, so a fee of 25 gives 15.
                                            decimal? perPaxDiscount = items.AutoDiscount / items.PaxCount;
                                            // PaxCount must be non-zero. A null in the subtraction
                                            // makes .Value throw, which is then reported as
                                            // ErrorTag1.
                                            tw.WriteString(Math.Round((pax.GrossServiceFee - perPaxDiscount).Value, 2).ToString());
                                        }
                                        else
                                        {
                                            // Without AutoDiscount, GrossServiceFee must have a
                                            // value.
                                            tw.WriteString(Math.Round(pax.GrossServiceFee.Value, 2).ToString());
                                        }
                                    }
                                    else if (pax.ServiceFee != null)
                                    {
                                        if (userType == TalviNex.En_RoleType.TC.ToString() && isInhouse != false)
                                        {
                                            // In-house TC excludes the agency fee, which is
                                            // already in the incentive. Example: 50 − 30 = 20.
                                            tw.WriteString(Math.Round((pax.ServiceFee - pax.AgencyFee).Value, 2).ToString());
                                        }
                                        else
                                        {
                                            // Other users get the full pax service fee.
                                            tw.WriteString(Math.Round(pax.ServiceFee.Value, 2).ToString());
                                        }
                                    }
                                    tw.WriteEndElement();
                                }
                            }
                            catch (Exception incentiveException)
                            {
                                tw.WriteStartElement("ErrorTag1");
                                tw.WriteString("Error is 1:- " + incentiveException.Message);
                                tw.WriteEndElement();
                            }

                            #endregion

                            #region VAT

                            try
                            {
                                // VAT elements are written for every pax. A failure here writes
                                // ErrorTag2.
                                tw.WriteStartElement("VAT_Code");
                                if (pax.VatCode != null)
                                {
                                    tw.WriteString(pax.VatCode.ToString());
                                }
                                tw.WriteEndElement();

                                tw.WriteStartElement("VAT_Percent");
                                if (pax.VATRate != null)
                                {
                                    // For package parts, VATRate is the package rate copied onto
                                    // the pax earlier.
                                    tw.WriteString(Math.Round(pax.VATRate.Value, 2).ToString());
                                }
                                tw.WriteEndElement();

                                tw.WriteStartElement("VAT_Input");
                                if (pax.inputVAT != null)
                                {
                                    tw.WriteString(Math.Round(pax.inputVAT.Value, 2).ToString());
                                }
                                tw.WriteEndElement();
                            }
                            catch (Exception vatException)
                            {
                                tw.WriteStartElement("ErrorTag2");
                                tw.WriteString("Error is 2:- " + vatException.Message);
                                tw.WriteEndElement();
                            }

                            try
                            {
                                tw.WriteStartElement("VAT_Amount");
                                if (pax.VATAmount != null)
                                {
                                    tw.WriteString(Math.Round(pax.VATAmount.Value, 2).ToString());
                                }
                                tw.WriteEndElement();

                                tw.WriteStartElement("VatNotApplicable");
                                if (pax.VATNotApplicable != null)
                                {
                                    tw.WriteString(Math.Round(pax.VATNotApplicable.Value, 2).ToString());
                                }
                                tw.WriteEndElement();

                                // Offline bookings take commission from each pax. Others take the
                                // percent from the booking and the amount from the insurance
                                // commission.
                                if (objbookmasterdata.IsOffline == true)
                                {
                                    tw.WriteStartElement("CommissionPer");
                                    if (pax.CommissionPer != null)
                                    {
                                        tw.WriteString(Math.Round(pax.CommissionPer.Value, 2).ToString());
                                    }
                                    tw.WriteEndElement();

                                    tw.WriteStartElement("CommAmt");
                                    if (pax.CommissionAmt != null)
                                    {
                                        tw.WriteString(Math.Round(pax.CommissionAmt.Value, 2).ToString());
                                    }
                                    tw.WriteEndElement();
                                }
                                else
                                {
                                    tw.WriteStartElement("CommissionPer");
                                    if (objbookmasterdata.CommissionPer != null)
                                    {
                                        // Online bookings take CommissionPer from the booking
                                        // record, so every pax shows the same percent.
                                        tw.WriteString(Math.Round(objbookmasterdata.CommissionPer.Value, 2).ToString());
                                    }
                                    tw.WriteEndElement();

                                    tw.WriteStartElement("CommAmt");
                                    if (pax.Ins_CommissionAmt != null)
                                    {
                                        tw.WriteString(Math.Round(pax.Ins_CommissionAmt.Value, 2).ToString());
                                    }
                                    tw.WriteEndElement();
                                }
                            }
                            catch (Exception commissionException)
                            {
                                tw.WriteStartElement("ErrorTag3");
                                tw.WriteString("Error is 3:- " + commissionException.Message);
                                tw.WriteEndElement();
                            }

                            #endregion

                            tw.WriteStartElement("TaxAndValue");
                            // Only flights with a tax code write TaxAndValue.
                            if (items.BookingType == TalviNex.En_BookingType.Flight.ToString() && pax.TaxCode != null)
                            {
                                // Converts "code-amount" pairs. Example: "YQ-100,XT-20" gives
                                // "YQ,100#XT,20".
                                string taxAndValue = pax.TaxCode.Replace(',', '#');
                                taxAndValue = taxAndValue.Replace('-', ',');
                                tw.WriteString(taxAndValue);
                            }
                            tw.WriteEndElement();

                            #region Pax UCCF

                            tw.WriteStartElement("Air_UCCF");
                            // Other booking types skip the split, so their Air_UCCF stays empty
                            // and the balance is not used.
                            if (items.BookingType == TalviNex.En_BookingType.Flight.ToString() || items.BookingType == TalviNex.En_BookingType.Hotel.ToString()
                                || items.BookingType == TalviNex.En_BookingType.Others.ToString())
                            {
                                if (uccfBalance > 0)
                                {
                                    // BaseFare here is the fare without the baggage, meal and seat
                                    // add-ons. For package rows it is the package TotalCost set
                                    // earlier.
                                    decimal paxAmount = pax.BaseFare.GetValueOrDefault() + pax.Tax.GetValueOrDefault();
                                    if (paxAmount <= uccfBalance)
                                    {
                                        tw.WriteString(Math.Round(Math.Abs(paxAmount), 2).ToString());
                                        uccfBalance -= paxAmount;
                                    }
                                    else
                                    {
                                        tw.WriteString(Math.Round(Math.Abs(uccfBalance), 2).ToString());
                                        uccfBalance = 0;
                                    }
                                }
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("UCCFAccountNumber");
                            if (objbookmasterdata.VCCRequestMasterId != null)
                            {
                                // The VCC request is fetched once for each of the two UCCF
                                // elements, for every pax.
                                var vccRequest = VCCRequestBL.FetchVCCRequestMasterById(objbookmasterdata.VCCRequestMasterId.Value);
                                if (vccRequest != null)
                                {
                                    // The UCCF account is the id part of the card provider's
                                    // back-office detail.
                                    string cardProviderDetail = FatchBackOfficeDetailFromSupplier(vccRequest.CardProvider);
                                    string uccfAccountNo = "";
                                    if (!string.IsNullOrEmpty(cardProviderDetail))
                                    {
                                        // Only the part before the first underscore is used. The
                                        // type part is ignored.
                                        string[] lstCardProvider = cardProviderDetail.Split('_');
                                        if (lstCardProvider[0] != null && lstCardProvider[0] != "")
                                        {
                                            uccfAccountNo = lstCardProvider[0];
                                        }
                                    }
                                    // An empty account still writes an empty text inside
                                    // UCCFAccountNumber.
                                    tw.WriteString(uccfAccountNo);
                                }
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("UCCFReferenceNumber");
                            if (objbookmasterdata.VCCRequestMasterId != null)
                            {
                                var vccRequest = VCCRequestBL.FetchVCCRequestMasterById(objbookmasterdata.VCCRequestMasterId.Value);
                                if (vccRequest != null)
                                {
                                    string purchaseRequestId = vccRequest.PurchaseRequestId;
                                    if (!string.IsNullOrEmpty(purchaseRequestId))
                                    {
                                        tw.WriteString(purchaseRequestId);
                                    }
                                }
                            }
                            else if (!string.IsNullOrEmpty(objbookmasterdata.UccfAuthCode))
                            {
                                tw.WriteString(objbookmasterdata.UccfAuthCode);
                            }
                            tw.WriteEndElement();

                            tw.WriteStartElement("IsUCCFCustomer");
                            // IsUCCFCustomer is 1 only when a non-zero VCC request is linked.
                            if (objbookmasterdata != null && objbookmasterdata.VCCRequestMasterId != null && objbookmasterdata.VCCRequestMasterId != 0)
                            {
                                tw.WriteString("1");
                            }
                            else
                            {
                                tw.WriteString("0");
                            }
                            tw.WriteEndElement();

                            #endregion

                            #region Pax Total

                            tw.WriteStartElement("Total");
                            // With the visa module active, the pax total excludes the deposit.
                            // Example: 500 − 100 = 400.
                            if (items.BookingType.ToUpper() == "VISA" && VisaIsActive == 1)
                            {
                                // pax.Total must have a value here. A missing deposit counts as 0.
                                tw.WriteString(Math.Round(pax.Total.Value - pax.DepositAmt.GetValueOrDefault(), 2).ToString());
                            }
                            else if (Type == TalviNex.En_BackOfficeType.CFCI.ToString())
                            {
                                if (objbookmasterdata.BookingType == TalviNex.En_BookingType.DynamicPackage.ToString())
                                {
                                    if (objbookmasterdata.AdditionalFee != null)
                                    {
                                        // A dynamic package splits AdditionalFee per pax. Example:
                                        // 900 / 3 = 300.
                                        tw.WriteString(Math.Round((objbookmasterdata.AdditionalFee / objbookmasterdata.PaxCount).Value, 2).ToString());
                                    }
                                }
                                else if (objbookmasterdata.PackagebookingId != null && objbookmasterdata.PackagebookingId != 0)
                                {
                                    if (items.AutoDiscount != null)
                                    {
                                        // Example: 200 + 20 + 10 + 25 − 10 = 245.
                                        decimal? perPaxDiscount = items.AutoDiscount / items.PaxCount;
                                        tw.WriteString(Math.Round((pax.BaseFare + (pax.Tax ?? 0) + (pax.MarkupFee ?? 0) + pax.GrossServiceFee - perPaxDiscount).Value, 2).ToString());
                                    }
                                    else
                                    {
                                        // Without AutoDiscount the markup fee is left out and the
                                        // total is written as an absolute value.
                                        tw.WriteString(Math.Round(Math.Abs((pax.BaseFare + (pax.Tax ?? 0) + pax.GrossServiceFee).Value), 2).ToString());
                                    }
                                }
                                else if (pax.Total != null)
                                {
                                    if (userType == TalviNex.En_RoleType.TC.ToString() && isInhouse != false)
                                    {
                                        tw.WriteString(Math.Round(pax.Total.Value, 2).ToString());
                                    }
                                    else
                                    {
                                        // Other users get the absolute total, so refunds show as
                                        // positive.
                                        tw.WriteString(Math.Round(Math.Abs(pax.Total.Value), 2).ToString());
                                    }
                                }
                            }
                            tw.WriteEndElement();

                            #endregion

                            #region Cust FC Amt

                            tw.WriteStartElement("Customer_FCAMT");
                            // Customer_FCAMT is always written as an empty element.
                            tw.WriteString("");
                            tw.WriteEndElement();

                            #endregion
                            #region  Discount Reason
                            tw.WriteStartElement("DiscountReason");
                            if (pax.DiscountReason != null)
                            {
                                // DiscountReason and TotalCarbonEmission are written as trimmed
                                // text.
                                tw.WriteString(pax.DiscountReason.ToString().Trim());
                            }
                            tw.WriteEndElement();
                            #endregion

                            #region TotalCarbonEmission

                            tw.WriteStartElement("TotalCarbonEmission");

                            if (pax.TotalCarbonEmission != null)
                            {
                                tw.WriteString(pax.TotalCarbonEmission.ToString().Trim());
                            }

                            tw.WriteEndElement();

                            #endregion

                            #region Visa Tag

                            // Visa pax details are written only with the module on. The type
                            // matches VISA in any case.
                            if (items.BookingType.ToUpper() == "VISA" && VisaIsActive == 1)
                            {

                                tw.WriteStartElement("Nationality");
                                if (pax.DocumentNationality != null)
                                {
                                    tw.WriteString(pax.DocumentNationality.ToString());
                                }
                                tw.WriteEndElement();


                                tw.WriteStartElement("PassportNo");
                                if (pax.DocumentNumber != null)
                                {
                                    tw.WriteString(pax.DocumentNumber.ToString());
                                }
                                tw.WriteEndElement();

                                tw.WriteStartElement("Status");
                                if (pax.gdrfad_status != null)
                                {
                                    // The stored status code is mapped to its system status text.
                                    tw.WriteString(VisaStatusMasterBL.FetchSystemStatusbyStatusCode(pax.gdrfad_status));
                                }
                                tw.WriteEndElement();

                                tw.WriteStartElement("VisaNumber");
                                if (pax.VisaCurrentFileNo != null)
                                {
                                    tw.WriteString(pax.VisaCurrentFileNo.ToString());
                                }
                                tw.WriteEndElement();

                                // VisaIssueDate and ImmigrationRVNo are always written empty.
                                tw.WriteStartElement("VisaIssueDate");
                                tw.WriteEndElement();



                                // BookingRefNo
                                tw.WriteStartElement("Visa_BookingRefNo");
                                // Without a ticket number, the pax id serves as the visa booking
                                // reference.
                                if (pax.TicketNo != null)
                                {
                                    tw.WriteString(pax.TicketNo.ToString());
                                }
                                else
                                {
                                    tw.WriteString(pax.PaxId.ToString());
                                }
                                tw.WriteEndElement();


                                // ImmigrationRVNo
                                tw.WriteStartElement("ImmigrationRVNo");
                                tw.WriteEndElement();


                                tw.WriteStartElement("Application");
                                if (pax.VisaApplicationNo != null)
                                {
                                    tw.WriteString(pax.VisaApplicationNo.ToString());
                                }
                                tw.WriteEndElement();

                                tw.WriteStartElement("CustomerDeposit");
                                if (pax.DepositAmt != null)
                                {
                                    // Deposit and visa insurance amounts are written unrounded.
                                    tw.WriteString(pax.DepositAmt.ToString());
                                }
                                tw.WriteEndElement();

                                tw.WriteStartElement("SupplierDeposit");
                                if (pax.Supplier_Deposit != null)
                                {
                                    tw.WriteString(pax.Supplier_Deposit.ToString());
                                }
                                tw.WriteEndElement();

                                tw.WriteStartElement("VisaParentRefNo");
                                if (pax.VisaParentRefNo != null)
                                {
                                    tw.WriteString(pax.VisaParentRefNo.ToString());
                                }
                                tw.WriteEndElement();

                                tw.WriteStartElement("Visa_InsuranceAmt");
                                if (pax.Visa_InsuranceAmt != null)
                                {
                                    tw.WriteString(pax.Visa_InsuranceAmt.ToString());
                                }
                                tw.WriteEndElement();

                                tw.WriteStartElement("DiscountDepositReason");
                                if (pax.VisaDeposit_Remark != null)
                                {
                                    tw.WriteString(pax.VisaDeposit_Remark.ToString());
                                }
                                tw.WriteEndElement();

                            }

                            #endregion

                            #region UDID Details

                            if (qcData != null && qcData.Count() > 0)
                            {


                                // Pairs are numbered UDIDPair1, UDIDPair2 and so on. The same
                                // booking-level data repeats for every pax.
                                tw.WriteStartElement("UDID");
                                // QCI restarts at 1 for every pax.
                                int QCI = 1;
                                foreach (var QCItems in qcData)
                                {
                                    tw.WriteStartElement("UDIDPair" + QCI.ToString());
                                    tw.WriteStartElement("UDIDName");
                                    // CaptionName and CaptionValue must be non-null, because
                                    // ToString is called on them.
                                    tw.WriteString(QCItems.CaptionName.ToString());
                                    tw.WriteEndElement();

                                    tw.WriteStartElement("UDIDValue");
                                    tw.WriteString(QCItems.CaptionValue.ToString());
                                    tw.WriteEndElement();
                                    tw.WriteEndElement();

                                    QCI = QCI + 1;
                                }

                                tw.WriteEndElement();



                            }

                            #endregion


                            tw.WriteEndElement();
                        }

                        #endregion
                    }

                    #region PaymentDetails

                    // Closes BookingDetails. The segments that follow are written inside the
                    // current BookingMaster.
                    tw.WriteEndElement();

                    #region Payment 
                    // Segments are filtered by the row's BookingId, the same way as the pax.
                    tw.WriteStartElement("BookingSegments");
                    foreach (var data in segmentDetails.Where(c => c.BookingId == items.BookingId))
                    {
                        tw.WriteStartElement("BookingSegment");
                        tw.WriteStartElement("BookingSegmentID");
                        tw.WriteString(data.BookingSegmentID.ToString());
                        tw.WriteEndElement();

                        tw.WriteStartElement("BookingId");
                        if (data.BookingId.ToString() != null)
                        {
                            tw.WriteString(data.BookingId.ToString());
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("Airline");
                        if (data.Airline.ToString() != null)
                        {
                            tw.WriteString(data.Airline.ToString());
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("FlightNo");
                        if (data.FlightNo.ToString() != null)
                        {
                            tw.WriteString(data.FlightNo.ToString());
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("DeptCode");
                        if (data.DeptCode.ToString() != null)
                        {
                            tw.WriteString(data.DeptCode.ToString());
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("ArrivalCode");
                        if (data.ArrivalCode != null)
                        {
                            // ArrivalCode, Classcode, the dates, ClassName and CarbonEmission are
                            // tested for null and left empty when absent.
                            tw.WriteString(data.ArrivalCode.ToString());
                        }
                        tw.WriteEndElement();
                        tw.WriteStartElement("Classcode");
                        if (data.Classcode != null)
                        {
                            tw.WriteString(data.Classcode.ToString());
                        }
                        tw.WriteEndElement();
                        tw.WriteStartElement("DeptDateTime");

                        if (data.DeptDateTime != null)
                        {
                            tw.WriteString(data.DeptDateTime.Value.ToString("d-M-yyyy HH:mm:ss"));
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("ArrivalDatetime");
                        if (data.ArrivalDatetime != null)
                        {
                            tw.WriteString(data.ArrivalDatetime.Value.ToString("d-M-yyyy HH:mm:ss"));
                        }

                        tw.WriteEndElement();

                        tw.WriteStartElement("ClassName");
                        if (data.ClassName != null)
                        {
                            tw.WriteString(data.ClassName.ToString());
                        }
                        tw.WriteEndElement();

                        tw.WriteStartElement("CarbonEmission");
                        if (data.CarbonEmission != null)
                        {
                            tw.WriteString(data.CarbonEmission.ToString());
                        }
                        tw.WriteEndElement();

                        tw.WriteEndElement();
                    }
                    // Closes BookingSegments. The next call closes the row's BookingMaster.
                    tw.WriteEndElement();
                    tw.WriteEndElement();
                    #endregion

                    #endregion

                    #endregion
                }


                // Closes BookingMasters after all rows. An empty dt gives only the root element.
                tw.WriteEndElement();




                // Closing ends any still-open elements and flushes the text into sw.
                tw.Close();






                // The returned text starts with the declaration written by WriteStartDocument.
                return sw.ToString();


                #endregion

                #endregion

            }
            catch (Exception ex)
            {
                #region Error

                // The error output is appended to whatever XML was already written, then the
                // document is ended and returned.
                if (dt != null && dt.Count > 0)
                {
                    // When rows exist, a new BookingMaster is opened for the error, nested inside
                    // whatever element was open when the failure happened.
                    tw.WriteStartElement("BookingMaster");

                    tw.WriteStartElement("BookingId");
                    // Reports the first booking id from dt, not the row that failed.
                    tw.WriteString(dt[0].BookingId.ToString());
                    tw.WriteEndElement();
                }


                // ErrorMessage and BookingMaster are left open here. WriteEndDocument closes them
                // along with the root and any other open element.
                tw.WriteStartElement("ErrorMessage");
                tw.WriteStartElement("Messages");
                tw.WriteString(ex.Message);
                tw.WriteEndElement();

                tw.WriteEndDocument();

                tw.Close();

                // The writer is closed before the text is read, so sw holds the complete document.
                return sw.ToString();



                #endregion

            }
        }

        /// <summary>
        /// The back-office (SIR) XML of a package's booking, in the format of BackOffice_Provider,
        /// written to wwwroot/SIRExport/&lt;booking id&gt;.xml and returned.
        /// </summary>
        public static string SIRExportXMLForPackages(int BookingId)
        {
            // A missing booking or a null sub-agency id gives 0.
            int subAgencyId = BookingBL.Fetch_By_BookingId(BookingId)?.SubAgencyId ?? 0;
            // Iswebservice is true, so the single-booking fetch is used. No Stax transaction
            // number is passed.
            string xml = CreateXml(BookingId, Shared.Value("BackOffice_Provider"), subAgencyId, true, Shared.Value("BackOffice_XMLExport_URL"));
            string folder = Path.Combine(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath, "wwwroot", "SIRExport");
            // Directory.CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(folder);
            // The file is named after the booking id and replaced on every export. Error XML is
            // saved the same way, since CreateXml returns it as text.
            File.WriteAllText(Path.Combine(folder, BookingId + ".xml"), xml);
            return xml;
        }
        #endregion

    }
}
