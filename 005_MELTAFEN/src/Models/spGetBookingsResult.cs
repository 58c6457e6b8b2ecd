#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetBookingsResult
    {
        public string GDFRA_Status { get; set; }
        public long? MasterPNRNo { get; set; }
        public string StaxTransactionNo { get; set; }
        public string Transactions { get; set; }
        public string VCCReferenceNo { get; set; }
        public int? VCCRequestMasterId { get; set; }
        public string VisaEmailStatus { get; set; }
    }
}
