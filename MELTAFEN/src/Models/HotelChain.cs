/*
 * Holds one hotel chain: the int ChainId, two name strings, and the code strings DotwChainCode and
 * SabreChainCode.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class HotelChain
    {
        public int ChainId { get; set; }
        public string ChainName { get; set; }
        public string DotwChainCode { get; set; }
        public string SabreChainCode { get; set; }
        public string ChainNameArb { get; set; }
    }
}
