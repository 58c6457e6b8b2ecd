/*
 * Describes one chosen seat: its key and label, cabin and equipment codes, several
 * supplier-specific amounts and codes, and maps linking it to offer items and passengers. The copy
 * constructor copies every property, but with mixed depth: Seat_OfferIteamMap gets a new
 * dictionary, PaxRefID a cloned array, and the other three collections are shared with the source.
 * A null source throws NullReferenceException.
 */
using TalviNex.Model;
using System.Collections.Generic;

#nullable disable

namespace TalviNex.SabreWebservices
{
    public class SelectedSeat
    {
        public string Key { get; set; }
        public string Seat { get; set; }
        public string compartmentDesignator { get; set; }
        public string Description { get; set; }
        public string propertyvalue { get; set; }
        public string EquipmentType { get; set; }
        public string Equipmenttype_Suffix { get; set; }
        public string SystemServiceType { get; set; }
        public string FZ_CodeType { get; set; }
        public string FZ_ChargeComment { get; set; }
        public decimal FZ_Amount { get; set; }
        public string FZ_CurrencyCode { get; set; }
        public Dictionary<string, string[]> Seat_OfferIteamMap { get; set; }
        public string[] PaxRefID { get; set; }
        public decimal Seat_Amount { get; set; }
        public string IssuanceReason { get; set; }
        public string SupplierCode { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal BaseFare { get; set; }
        public decimal VerteilSeat_Amount { get; set; }
        
        public Dictionary<string, string> BookingTravelerRef { get; set; }
        public List<OmanAirPassengerOfferItem> OmanAirPassengerOfferItem { get; set; }
        public List<VerteilNDC_PassengerOfferItem> VerteilNDCPassengerOfferItem { get; set; }
        public SelectedSeat()
        { }
        public SelectedSeat(SelectedSeat objSelectedSeat)
        {
            this.Key = objSelectedSeat.Key;
            this.Seat = objSelectedSeat.Seat;
            this.compartmentDesignator = objSelectedSeat.compartmentDesignator;
            this.Description = objSelectedSeat.Description;
            this.propertyvalue = objSelectedSeat.propertyvalue;
            this.EquipmentType = objSelectedSeat.EquipmentType;
            this.Equipmenttype_Suffix = objSelectedSeat.Equipmenttype_Suffix;
            this.SystemServiceType = objSelectedSeat.SystemServiceType;
            this.FZ_CodeType = objSelectedSeat.FZ_CodeType;
            this.FZ_ChargeComment = objSelectedSeat.FZ_ChargeComment;
            this.FZ_Amount = objSelectedSeat.FZ_Amount;
            this.FZ_CurrencyCode = objSelectedSeat.FZ_CurrencyCode;
            this.Seat_Amount = objSelectedSeat.Seat_Amount;
            this.SupplierCode = objSelectedSeat.SupplierCode;
            this.IssuanceReason = objSelectedSeat.IssuanceReason;
            // A new dictionary with the same keys, but each value array is the source's own, so
            // replacing an entry is isolated while changing an element inside an array affects
            // both.
            this.Seat_OfferIteamMap = objSelectedSeat.Seat_OfferIteamMap == null ? null : new Dictionary<string, string[]>(objSelectedSeat.Seat_OfferIteamMap);
            // Clone gives a new array of the same strings; the null-conditional keeps a null
            // source array null instead of throwing, and the cast restores the string[] type that
            // Clone returns as object.
            this.PaxRefID = (string[])objSelectedSeat.PaxRefID?.Clone();
            // BookingTravelerRef and the two offer-item lists below are assigned by reference, so
            // edits made to them through the copy show up in the source.
            this.BookingTravelerRef = objSelectedSeat.BookingTravelerRef;
            this.TotalAmount = objSelectedSeat.TotalAmount;
            this.BaseFare = objSelectedSeat.BaseFare;
            this.OmanAirPassengerOfferItem = objSelectedSeat.OmanAirPassengerOfferItem;
            this.VerteilNDCPassengerOfferItem = objSelectedSeat.VerteilNDCPassengerOfferItem;
            this.VerteilSeat_Amount = objSelectedSeat.VerteilSeat_Amount;
        }
    }
}
