/*
 * One row of spGetWSUsage: a provider name and its count, both as text.
 */
namespace ELVALIO
{
    public partial class spGetWSUsage_Result
    {
        public string ProviderName { get; set; }
        public string ProviderCount { get; set; }
    }
}
