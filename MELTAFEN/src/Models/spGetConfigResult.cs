/*
 * Configuration entry holding a key name, value, action and description. Its flags cover
 * encryption, overwrite protection and display to others.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetConfigResult
    {
        public bool? DisplayForOther { get; set; }
        public bool? Is_Encrypt { get; set; }
        public string Val { get; set; }
        public string KeyName { get; set; }
        public string Action { get; set; }
        public string description { get; set; }
        public bool? DoNotOverWrite { get; set; }
    }
}
