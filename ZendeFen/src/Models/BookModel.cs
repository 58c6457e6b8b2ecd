/*
 * Every part of the booking view sits in one object so the page can bind to it as a whole. Each
 * property is set on its own, and nothing here fills, checks or links them.
 */
using System.Collections.Generic;
using TalviNex.AdminModel;
using TalviNex.SabreWebservices;

namespace ZendeFen.Models
{
    /// <summary>The confirm-booking page: the search, quotes, payment, QC attributes, UDIDs and wallet.</summary>
    public class BookModel
    {
        public SearchReq strReq { get; set; }
        public bool IsMulRes { get; set; }
        public int travellerCount { get; set; }
        public GetBookingBagRs AncillaryGetBaggageRS { get; set; }
        public APPax Pax { get; set; }
        public AirPQ AirPQ { get; set; }
        public CardInfo CardInfo { get; set; }
        /// <summary>
        /// A list of WLCardPaymentModel is held alongside the single CardInfo, and each is set
        /// separately.
        /// </summary>
        public List<WLCardPaymentModel> CardInfo1 { get; set; }
        public VchrAndQC VchrAndQC { get; set; }
        public UDIDSETDefault UDIDSET { get; set; }
        public WalletModel wallet_model { get; set; }
        public List<PassportDetailsRaw> passportDetailsRaw { get; set; }
        /// <summary>
        /// Uses the same PassportDetailsRaw type as passportDetailsRaw, so both lists hold the same
        /// shape of record.
        /// </summary>
        public List<PassportDetailsRaw> dOBDetailsRaw { get; set; }
        public bool HidePrice { get; set; }
        public List<UDIDSETG> udIDSETGs { get; set; }
    }
}
