/*
 * Places a Nationality string under a named group by its int GroupID.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class NationalityGroup
    {
        public int GroupID { get; set; }
        public string GroupName { get; set; }
        public string Nationality { get; set; }
    }
}
