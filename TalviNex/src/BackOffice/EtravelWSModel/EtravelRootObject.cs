/*
 * Holds the header of one booking record with its air ticket, hotel voucher and miscellaneous
 * voucher lists. The class holds only data, so rules about content are kept by whatever code fills
 * or reads it. Unset value members default to zero or DateTime.MinValue, while unset strings and
 * lists stay null.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.BackOffice.EtravelWSModel
{
    /// <summary>
    /// Get Detail for Indivisual Booking
    /// </summary>
    public class EtravelRootObject
    {
        public string DocketNumber { get; set; }

        /// <summary>
        /// Nullable, so an absent date stays null instead of reading as DateTime.MinValue the way
        /// an unset LPODate does.
        /// </summary>
        public DateTime? Date { get; set; }

        public string TransactionStatus { get; set; }

        public string LeadPaxName { get; set; }

        public string CorporateCode { get; set; }

        public string LPONumber { get; set; }

        public DateTime LPODate { get; set; }

        public string InvoiceNumber { get; set; }

        /// <summary>
        /// InvoiceDate and CreatedOn are strings, so their format is neither parsed nor checked
        /// here.
        /// </summary>
        public string InvoiceDate { get; set; }

        public string InvoiceCurrency { get; set; }

        public decimal InvoiceCurrencyExRate { get; set; }

        public string SalesBranch { get; set; }

        public string TransactionReference { get; set; }

        public string ClientReference { get; set; }

        public string CreatedOn { get; set; }

        public string Status { get; set; }

        public string Remark { get; set; }

        public string HeaderDetail1 { get; set; }

        public string HeaderDetail2 { get; set; }

        public string HeaderDetail3 { get; set; }

        public string HeaderDetail4 { get; set; }

        public string HeaderDetail5 { get; set; }

        public List <ListOfAirTicketDetail> ListOfAirTicketDetails { get; set; }

        public List <ListOfHotelVoucherDetail> ListOfHotelVoucherDetails { get; set; }

        public List<ListOfMiscVoucherDetail> ListOfMiscVoucherDetails { get; set; }

    }


}
