#nullable disable

namespace MELTAFEN.Models
{
    /// <summary>
    /// BookPaxDocumentDetails
    /// </summary>
    public class BookPaxDocumentDetails
    {
        /// <summary>
        /// book document Id
        /// </summary>
        public long BookDocumentId { get; set; }

        /// <summary>
        /// booking id
        /// </summary>
        public int? BookingId { get; set; }

        /// <summary>
        /// book pax detail id
        /// </summary>
        public int? BookPaxDetailId { get; set; }

        /// <summary>
        /// generic document Id
        /// </summary>
        public int? GenericDocumentId { get; set; }

        /// <summary>
        /// document name
        /// </summary>
        public string DocName { get; set; }

        /// <summary> 
        /// document url   
        /// </summary>
        public string DocumentURL { get; set; }

        /// <summary>
        /// Has no summary, unlike the other members. It holds the visa document type id.
        /// </summary>
        public int? VisaDocTypeID { get; set; }
    }
}
