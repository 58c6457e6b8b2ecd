/*
 * Holds one package type: its id, its name and a nullable active flag.
 */
namespace MELTAFEN.Models
{
    public class PackageTypes
    {
        public int PackageTypeId { get; set; }
        public string PackageTypeName { get; set; }
        public bool? IsActive { get; set; }
    }
}
