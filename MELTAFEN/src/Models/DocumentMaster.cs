/*
 * Declares a single integer key, named id in lower case.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class DocumentMaster
    {
        public int id { get; set; }
    }
}
