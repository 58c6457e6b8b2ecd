/*
 * Pairs an OfferItemID with a PTC string; the copy constructor copies both, leaving no shared
 * mutable state.
 */
namespace TalviNex.SabreWebservices
{
    public class Babylon_OfferItemID
    {
        public string OfferItemID { get; set; }
        public string PTC { get; set; }
        public Babylon_OfferItemID()
        { }
        public Babylon_OfferItemID(Babylon_OfferItemID source)
        {
            OfferItemID = source.OfferItemID;
            PTC = source.PTC;
        }
    }
}
