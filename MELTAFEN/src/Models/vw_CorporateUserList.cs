/*
 * Pairs two nullable integer ids, CorpId and CorporateId, per row.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_CorporateUserList
    {
        public int? CorpId { get; set; }
        public int? CorporateId { get; set; }
    }
}
