/*
 * Defines the CsvHelper column layout for visa booking rows of type spVisaGetBookingsResult.
 * Unlike the fixed header strings of the booking maps above, each header here comes from a call to
 * Resources.GetResourceString with a key, so the text depends on that lookup rather than on this
 * code. The lookups run in the constructor, once per instance, so headers reflect whatever the
 * lookup returns when the map is created. Column order follows the order of the Map calls.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;
using TalviNex;

namespace ZendeFen.Classes.Export
{
    /// <summary>
    /// Maps properties of spVisaGetBookingsResult, a different row type from the
    /// spGetBookings_Result maps, so only properties on that type can be mapped here.
    /// </summary>
    public class CSV_DSR_Visa_GetBookings : CsvClassMap<spVisaGetBookingsResult>
    {
        /// <summary>
        /// Each of the 46 Map calls performs one resource lookup for its header, so building an
        /// instance costs 46 lookups.
        /// </summary>
        public CSV_DSR_Visa_GetBookings()
        {
            // The two status columns are mapped first, so they lead the file.
            Map(s => s.SystemStatus).Name(Resources.GetResourceString("Visa.DSR.SystemStatus", true, "B2B"));
            // The key here, "Visa.DSR.VMSStatus", does not follow the property name
            // SupplierStatus. To find a column's header, look up the key, not the property.
            Map(s => s.SupplierStatus).Name(Resources.GetResourceString("Visa.DSR.VMSStatus", true, "B2B"));
            Map(s => s.TicketType).Name(Resources.GetResourceString("Visa.DSR.TicketType", true, "B2B"));
            // Maps IssueDateOnly rather than an IssueDate property.
            Map(s => s.IssueDateOnly).Name(Resources.GetResourceString("Visa.DSR.DocumentIssueDate", true, "B2B"));
            Map(s => s.CustomerBranch).Name(Resources.GetResourceString("Visa.DSR.CustomerBranch", true, "B2B"));
            // The key comes from the "Common.BK" prefix instead of "Visa.DSR", so this header's
            // text is shared with whatever else reads that key.
            Map(s => s.DocumentNumber).Name(Resources.GetResourceString("Common.BK.AddDocumentNumber", true, "B2B"));
            Map(s => s.MasterPNRNo).Name(Resources.GetResourceString("Visa.DSR.SuperPNR", true, "B2B"));
            // PassportNumber is headed by the key "Visa.DSR.DocumentNo", another case where key
            // and property names differ.
            Map(s => s.PassportNumber).Name(Resources.GetResourceString("Visa.DSR.DocumentNo", true, "B2B"));
            Map(s => s.PaxDetail).Name(Resources.GetResourceString("Visa.DSR.PaxDetail", true, "B2B"));
            Map(s => s.Visa_GuarantorName).Name(Resources.GetResourceString("Visa.DSR.Visa_GuarantorName", true, "B2B"));
            Map(s => s.PreviousNationalityName).Name(Resources.GetResourceString("Visa.DSR.PreviousNationality", true, "B2B"));
            Map(s => s.VMS_FileNO).Name(Resources.GetResourceString("Visa.DSR.VMS_FileNO", true, "B2B"));
            Map(s => s.ParentVMSFileNO).Name(Resources.GetResourceString("Visa.DSR.ParentVMSFileNO", true, "B2B"));
            Map(s => s.Visa_ApplicationNo).Name(Resources.GetResourceString("Visa.DSR.Visa_ApplicationNo", true, "B2B"));
            Map(s => s.ImmigrationRVNo).Name(Resources.GetResourceString("Visa.DSR.ImmigrationRVNo", true, "B2B"));
            // Deposit keys carry an "LR" segment that the property names lack. Keys must match the
            // resource store exactly as written here.
            Map(s => s.DepositIIMID).Name(Resources.GetResourceString("Visa.DSR.LRDepositIIMID", true, "B2B"));
            Map(s => s.DepositTrackingNo).Name(Resources.GetResourceString("Visa.DSR.LRDepositTrackingNo", true, "B2B"));
            Map(s => s.LPO_Number).Name(Resources.GetResourceString("Visa.DSR.LPO_Number", true, "B2B"));
            Map(s => s.VerifiedBy).Name(Resources.GetResourceString("Visa.DSR.VerifedBy", true, "B2B"));
            Map(s => s.IsVisaVerified).Name(Resources.GetResourceString("Visa.DSR.IsVisaVerified", true, "B2B"));
            // This is the only lookup in this map that passes "B2C" as the third argument, and its
            // key, "Visa.VisaVerificationType", also lacks the ".DSR" segment.
            Map(s => s.VisaVerificationType).Name(Resources.GetResourceString("Visa.VisaVerificationType", true, "B2C"));
            Map(s => s.VisaFileNo).Name(Resources.GetResourceString("Visa.DSR.VisaFileNo", true, "B2B"));
            Map(s => s.VisaReceiveDate).Name(Resources.GetResourceString("Visa.DSR.VisaReceiveDate", true, "B2B"));
            Map(s => s.ValidityDays).Name(Resources.GetResourceString("Visa.DSR.ValidityDays", true, "B2B"));
            Map(s => s.VisaEnteredDate).Name(Resources.GetResourceString("Visa.DSR.VisaEnteredDate", true, "B2B"));
            Map(s => s.OverstayDays).Name(Resources.GetResourceString("Visa.DSR.OverstayDays", true, "B2B"));
            Map(s => s.VisaExpiryDate).Name(Resources.GetResourceString("Visa.DSR.VisaExpiryDate", true, "B2B"));
            Map(s => s.VisaExitedDate).Name(Resources.GetResourceString("Visa.DSR.VisaExitedDate", true, "B2B"));
            Map(s => s.supplier).Name(Resources.GetResourceString("Visa.DSR.Supplier", true, "B2B"));
            Map(s => s.Client).Name(Resources.GetResourceString("Visa.DSR.Client", true, "B2B"));
            Map(s => s.BookingType).Name(Resources.GetResourceString("Visa.DSR.BookingType", true, "B2B"));
            Map(s => s.VisaGroupType).Name(Resources.GetResourceString("Visa.DSR.VisaGroupType", true, "B2B"));
            Map(s => s.BookingDetail).Name(Resources.GetResourceString("Visa.DSR.BookingDetail", true, "B2B"));
            Map(s => s.Amount).Name(Resources.GetResourceString("Visa.DSR.Amount", true, "B2B"));
            Map(s => s.IssuedBy).Name(Resources.GetResourceString("Visa.DSR.IssuedBy", true, "B2B"));
            Map(s => s.Visa_GuarantorEmailAddress).Name(Resources.GetResourceString("Visa.DSR.Visa_GuarantorEmailAddress", true, "B2B"));
            Map(s => s.Visa_GuarantorContactNumber).Name(Resources.GetResourceString("Visa.DSR.Visa_GuarantorContactNumber", true, "B2B"));
            Map(s => s.PassengerEmail).Name(Resources.GetResourceString("Visa.DSR.PaxEmail", true, "B2B"));
            Map(s => s.PassengerPhone).Name(Resources.GetResourceString("Visa.DSR.PaxPhone", true, "B2B"));
            Map(s => s.TravelDate).Name(Resources.GetResourceString("Visa.DSR.TravelDate", true, "B2B"));
            Map(s => s.CouponCode).Name(Resources.GetResourceString("Visa.DSR.CouponCode", true, "B2B"));
            Map(s => s.VisaDeposit_Remark).Name(Resources.GetResourceString("Visa.DSR.VisaDeposit_Remark", true, "B2B"));
            Map(s => s.Is_VisaInsurance_Book).Name(Resources.GetResourceString("Visa.DSR.Is_VisaInsurance_Book", true, "B2B"));
            Map(s => s.TransNo).Name(Resources.GetResourceString("Visa.DSR.TransNo", true, "B2B"));
            Map(s => s.SearchId).Name(Resources.GetResourceString("Visa.DSR.SearchID", true, "B2B"));
            // StaxTransactionNo is mapped last, so it is the final column of the visa export.
            Map(s => s.StaxTransactionNo).Name(Resources.GetResourceString("Visa.DSR.StaxTransactionNo", true, "B2B"));
        }
    }
}
