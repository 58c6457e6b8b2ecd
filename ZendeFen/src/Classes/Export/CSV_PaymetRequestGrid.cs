/*
 * Maps sp_PaymetRequestGridResult rows to CSV columns with CsvHelper. Each Map call selects a
 * property and Name sets its lowercase-style header. Columns come out in the order listed.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    public class CSV_PaymetRequestGrid : CsvClassMap<sp_PaymetRequestGridResult>
    {
        public CSV_PaymetRequestGrid()
        {
            // The headers here are in sentence case, unlike the title-case headers of the other
            // export maps.
            Map(s => s.PaymentRequestID).Name("Payment request id");
            Map(s => s.Username).Name("User name");
            Map(s => s.CompanyName).Name("Company name");
            Map(s => s.PGReceiptNo).Name("PG receiptNo");
            Map(s => s.PaxName).Name("Pax name");
            Map(s => s.Email).Name("Email");
            Map(s => s.Phone).Name("Phone");
            Map(s => s.PaymentRequestDate).Name("Payment request date");
            Map(s => s.PaymentExpiryDate).Name("Payment expiry date");
            // The header "Payment recive date" copies the property's spelling.
            Map(s => s.PaymentRecivedate).Name("Payment recive date");
            Map(s => s.PaymentStatus).Name("Payment status");
            Map(s => s.PaymentAmount).Name("Payment amount");
            Map(s => s.Description).Name("Description");
            Map(s => s.DocumentNos).Name("Document nos");
        }
    }
}
