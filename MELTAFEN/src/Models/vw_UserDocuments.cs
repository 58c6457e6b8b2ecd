/*
 * Holds one user document: its id (never null), number, type and expiry date, plus the owner's
 * corporate id, email, first and last name.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_UserDocuments
    {
        public int? CorporateId { get; set; }
        public DateTime? DocumentExpDate { get; set; }
        public int DocumentID { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentType { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
}
