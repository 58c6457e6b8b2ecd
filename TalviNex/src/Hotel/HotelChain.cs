/*
 * Holds one chain's integer id and three string names or codes, with no validation.
 */
namespace TalviNex.Hotel
{
    public class HotelChain
    {
        public int ChainId { get; set; }
        public string ChainName { get; set; }
        public string ChainCode { get; set; }
        public string SabreChainCode { get; set; }
    }
}
