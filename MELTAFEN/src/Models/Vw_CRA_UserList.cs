/*
 * View row that gives a user name and a nullable cid.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Vw_CRA_UserList
    {
        public string Name { get; set; }
        public int? cid { get; set; }
    }
}
