/*
 * Carries a package option's dated quantity figures; every field is nullable, and nothing here
 * derives the available count from the added and used counts.
 */
namespace MELTAFEN.Models
{
    public class Sp_GetAllPackageServiceOption_RecordResult
    {
        public int? ServiceId { get; set; }
        public int? OptionId { get; set; }
        public string PackageName { get; set; }
        public string ProviderOptionName { get; set; }
        public System.DateTime? QuantityDate { get; set; }
        public int? QuantityAdded { get; set; }
        public int? QuantityUsed { get; set; }
        public int? QuantityAvailable { get; set; }
    }
}
