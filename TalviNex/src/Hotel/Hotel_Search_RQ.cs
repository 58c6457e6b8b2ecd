/*
 * Carries one hotel search request together with the selected hotel, supplier, pricing, fee,
 * discount and booking fields that travel with it. These include destination and dates, room and
 * guest counts, and many prefixed destination-code strings and hotel-code lists. Every member is a
 * settable auto-property and nothing is computed, so each value is exactly what a caller last
 * stored. The copy constructor builds a second request from an existing one. After that, scalars
 * and string lists on one request can change without touching the other, while a few collections
 * remain shared.
 */
using System;
using System.Collections.Generic;
using TalviNex.Insurance;

namespace TalviNex.Hotel
{
    public class Hotel_Search_RQ
    {
        /// <summary>
        /// SearchId and the other plain int ids default to 0, which cannot be told apart from a
        /// real 0. Only PageId and TotalHotels are nullable.
        /// </summary>
        public int SearchId { get; set; }
        /// <summary>
        /// TotalGuests is stored separately from NumberOfAdult, NumberOfChildren and RoomDetail,
        /// and nothing here keeps them consistent. A caller that changes one must update the
        /// others.
        /// </summary>
        public int TotalGuests { get; set; }
        public int TripTypeId { get; set; }
        public string Destination { get; set; }
        public string CountryOfResidence_DOTWCode { get; set; }
        public string Nationality_DOTWCode { get; set; }
        public List<Room> RoomDetail { get; set; }
        /// <summary>
        /// Check-in and check-out are non-nullable, so an unset date reads as DateTime.MinValue
        /// rather than null. Night is a separate int that is never derived from them: dates on the
        /// 1st and the 4th give 3 nights only if the caller stores 3.
        /// </summary>
        public DateTime CheckInDate { get; set; }
        public DateTime CheckOutDate { get; set; }
        public string SearchFrom { get; set; }
        /// <summary>
        /// Each entry is a string-to-string dictionary, and a request may hold several of them or
        /// none. The list stays null until assigned.
        /// </summary>
        public List<Dictionary<string, string>> HotelCodeFilter { get; set; }
        public string SelectedSupplier { get; set; }
        public int Night { get; set; }
        /// <summary>
        /// Tbo_Version and Team_Version are free strings that nothing here ties to En_TBOVersion,
        /// whose ToString yields the names V7 and V2.
        /// </summary>
        public string Tbo_Version { get; set; }
        public string Team_Version { get; set; }
        public decimal GrossTotalTax { get; set; }
        public string CurrentServiceCode { get; set; }
        public string HCN_No { get; set; }
        public int NewBookingId { get; set; }
        public decimal RefundBookingServiceRate { get; set; }
        public string RefundBookingSupplier { get; set; }
        public string Selected_HotelCode { get; set; }
        public string CopyManualHotelID { get; set; }
        /// <summary>
        /// The budget bounds are strings, unlike the decimal minprice and maxprice, so any numeric
        /// comparison needs them parsed first.
        /// </summary>
        public string PriceBudget_From { get; set; }
        public string PriceBudget_To { get; set; }
        public string PreferedHotelChains { get; set; }
        public string Rating { get; set; }
        public List<MELTAFEN.Models.Sp_FetchResellHotel_Result> Manual_HotelDeal { get; set; }
        /// <summary>
        /// The Selected_ amounts and the other decimal fees below are plain stored values. No
        /// property recomputes a total from its parts, so a caller that changes a fee must also
        /// update any total built from it.
        /// </summary>
        public decimal Selected_NetTotal { get; set; }
        public decimal Selected_TotalAmount { get; set; }
        public decimal Selected_ServiceFee { get; set; }
        public decimal Selected_OrginalServiceFee { get; set; }
        public string InvoiceType { get; set; }
        public string HotelCityName { get; set; }
        /// <summary>
        /// minprice and maxprice each come with a description string, and nothing checks that
        /// minprice does not exceed maxprice.
        /// </summary>
        public decimal minprice { get; set; }
        public string minpricedescription { get; set; }
        public decimal maxprice { get; set; }
        public string maxpricedescription { get; set; }
        public bool SendMailForItinerary { get; set; }
        public bool IsTRRequest { get; set; }
        public decimal Selected_OrginalNetTotal { get; set; }
        public bool IsNoCreditLimitCheck { get; set; }
        public bool Is_UCCF_Supported { get; set; }
        public string SabreHotelPNRNo { get; set; }
        /// <summary>
        /// These counts are short, so they cannot hold values above 32767. Assigning a larger int
        /// needs an explicit cast, which wraps in an unchecked context: 40000 becomes -25536.
        /// </summary>
        public short NumberOfAdult { get; set; }
        public short NumberOfChildren { get; set; }
        public short Rooms { get; set; }
        public int Budget { get; set; }
        public string HotelName { get; set; }
        public string PreferredOnly { get; set; }
        public string HotelChains { get; set; }
        public string HotelAddress { get; set; }
        public string HotelPhoneNo { get; set; }
        public string HotelRoomType { get; set; }
        public string HotelRateBasis { get; set; }
        public decimal Cost { get; set; }
        public decimal VAT { get; set; }
        public string TerrifNote { get; set; }
        public string ManualPNRNo { get; set; }
        public string AvailableOnly { get; set; }
        public string QuotationNo { get; set; }
        public decimal Selected_PG_ServiceFee { get; set; }
        public decimal Selected_SubAgentFee { get; set; }
        public string ClientRefrence { get; set; }
        public decimal Selected_GrossServiceFee { get; set; }
        public decimal Selected_MarkupFee { get; set; }
        /// <summary>
        /// IsVCNGenrated and the other bool flags default to false, so an unset flag reads the same
        /// as an explicit false.
        /// </summary>
        public bool IsVCNGenrated { get; set; }
        public string Vcn_PublicToken { get; set; }
        public decimal RefundBookingPrice { get; set; }
        public bool IsAdditionalFeeAdded { get; set; }
        public decimal Selected_AdditionalFee { get; set; }
        public bool ISAdditionalFeeInServiceFee { get; set; }
        public decimal Selected_AutoDiscount { get; set; }
        public decimal Selected_ManualDiscount { get; set; }
        public decimal Selected_AgencyFee { get; set; }
        public decimal OfflineAllPaymentFee { get; set; }
        /// <summary>
        /// The *_DestinationCode strings from here on each hold one code under their own prefix.
        /// They are independent of DestinationCode and of each other, and all start null.
        /// </summary>
        public string DestinationCode { get; set; }
        public int PG_ReceiptId { get; set; }
        public long NewSuperPNRNo { get; set; }
        public string GTA_DestinationCode { get; set; }
        public string LOH_DestinationCode { get; set; }
        public string GTE_DestinationCode { get; set; }
        public string WTS_DestinationCode { get; set; }
        public string _24x7_DestinationCode { get; set; }
        public string ViaCom_DestinationCode { get; set; }
        public string TBO_DestinationCode { get; set; }
        public string HotelBeds_DestinationCode { get; set; }
        public string HooJooZat_DestinationCode { get; set; }
        public string Booking_DestinationCode { get; set; }
        public string Restel_DestinationCode { get; set; }
        public string Irix_DestinationCode { get; set; }
        public string RatesPro_DestinationCode { get; set; }
        public string DWT_DestinationCode { get; set; }
        public string TravelGateX_DestinationCode { get; set; }
        public string Multireisen_DestinationCode { get; set; }
        public string IrixHotel_DestinationCode { get; set; }
        public string DidaTravel_DestinationCode { get; set; }
        public string Expedia_DestinationCode { get; set; }
        public string RezLive_DestinationCode { get; set; }
        public string Selected_Sabre_RateSource { get; set; }
        public string Expedia_AffiliateReferenceId { get; set; }
        public bool IsDataEntry_Hotel { get; set; }
        public long TRNo { get; set; }
        public bool AllowLPO { get; set; }
        public decimal PG_Amount { get; set; }
        /// <summary>
        /// Hotel_Code is kept once per request, while each Hotel_Search_Result carries its own
        /// CouponCode and CouponAmount.
        /// </summary>
        public string Hotel_CouponCode { get; set; }
        /// <summary>
        /// The *_Hotel lists start null rather than empty, so readers must test for null before
        /// enumerating them.
        /// </summary>
        public List<string> TravelPort_Hotel { get; set; }
        public List<string> RateTiger_Hotel { get; set; }
        public List<string> Lemonde_Hotel { get; set; }
        public List<string> GRN_Hotel { get; set; }
        public List<string> Almosafer_Hotel { get; set; }
        public List<string> Ibyta_Hotel { get; set; }
        /// <summary>
        /// PageId and TotalHotels are nullable, so null stays distinct from a page or count of 0.
        /// </summary>
        public int? PageId { get; set; }
        public int? TotalHotels { get; set; }
        public List<string> TBO_Hotel { get; set; }
        public List<string> Tripathon_Hotel { get; set; }
        public List<string> RateHawk_Hotel { get; set; }
        /// <summary>
        /// Agent_Name and Agent_EmailId are plain strings, and nothing here checks their format.
        /// </summary>
        public string Agent_Name { get; set; }
        public string Agent_EmailId { get; set; }
        public string Restel_BookingReferenceNo { get; set; }
        public string Multireisen_BookingId { get; set; }
        public string IrixHotel_availabilityToken { get; set; }
        public string Hotelaat_availabilityToken { get; set; }
        public string Bondai_CountyISdCode { get; set; }
        /// <summary>
        /// IsOffline and the Offline* strings below are separate values; setting IsOffline neither
        /// fills nor clears them.
        /// </summary>
        public bool IsOffline { get; set; }
        public string IntRmrks { get; set; }
        public string ITrip_DestinationCode { get; set; }
        public string Hotelaat_DestinationCode { get; set; }
        public string Tripathon_DestinationCode { get; set; }
        public string Sbravetec_DestinationCode { get; set; }
        public string WithinEarth_DestinationCode { get; set; }
        public string Fly4AllHotel_DestinationCode { get; set; }
        public string TravelPortHotel_DestinationCode { get; set; }
        public string OfflineModule { get; set; }
        public string OfflineTripType { get; set; }
        public string OfflineTransactionType { get; set; }
        public bool IsXO { get; set; }
        public string ManualSupplier { get; set; }
        public string CityIataCode { get; set; }
        public string TotalEmission { get; set; }
        public string SupplierCurrency { get; set; }
        public List<string> HotelRack_Hotel { get; set; }
        public List<string> Sbravetec_Hotel { get; set; }
        public List<string> WithinEarth_Hotel { get; set; }
        public decimal Total { get; set; }
        public List<string> _24x7_Hotel { get; set; }
        public List<string> DidaTravel_Hotel { get; set; }
        /// <summary>
        /// StarRating and Rating are both strings stored separately, and neither is derived from
        /// the other.
        /// </summary>
        public string StarRating { get; set; }
        public string SelectedGiataId { get; set; }
        public string SelectedHotelCategory { get; set; }
        public string RateHawk_DestinationCode { get; set; }
        public string HotelRack_DestinationCode { get; set; }
        public string RateTiger_DestinationCode { get; set; }
        public string Lemonde_DestinationCode { get; set; }
        public string GRN_DestinationCode { get; set; }
        public string Almosafer_DestinationCode { get; set; }
        public string Ibyta_DestinationCode { get; set; }

        /// <summary>
        /// Declaring the copy constructor removes C#'s implicit parameterless constructor. This
        /// empty one keeps new Hotel_Search_RQ() and object initializers working, and it leaves
        /// every property at its default.
        /// </summary>
        public Hotel_Search_RQ()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists, the objects
        /// they hold are shared.
        /// </summary>
        public Hotel_Search_RQ(Hotel_Search_RQ obj)
        {
            // A null source returns early and gives the same all-default object as the
            // parameterless constructor, instead of throwing.
            if (obj == null)
            {
                return;
            }
            // Each line copies one property, so value types and strings become independent at
            // once, since a string cannot change in place. A property added to the class needs a
            // matching line here, or every copy leaves it at its default.
            SearchId = obj.SearchId;
            TotalGuests = obj.TotalGuests;
            TripTypeId = obj.TripTypeId;
            Destination = obj.Destination;
            CountryOfResidence_DOTWCode = obj.CountryOfResidence_DOTWCode;
            Nationality_DOTWCode = obj.Nationality_DOTWCode;
            // The null test is required because new List<T>(null) throws ArgumentNullException.
            // For a source with two rooms, the copy gets a new two-item list, so adding a third
            // room to the copy leaves the source at two.
            RoomDetail = obj.RoomDetail == null ? null : new List<Room>(obj.RoomDetail);
            CheckInDate = obj.CheckInDate;
            CheckOutDate = obj.CheckOutDate;
            SearchFrom = obj.SearchFrom;
            // Only the outer list is new. Each dictionary inside is the same instance as in the
            // source, so changing a key in one shows in both requests.
            HotelCodeFilter = obj.HotelCodeFilter == null ? null : new List<Dictionary<string, string>>(obj.HotelCodeFilter);
            SelectedSupplier = obj.SelectedSupplier;
            Night = obj.Night;
            Tbo_Version = obj.Tbo_Version;
            Team_Version = obj.Team_Version;
            GrossTotalTax = obj.GrossTotalTax;
            CurrentServiceCode = obj.CurrentServiceCode;
            HCN_No = obj.HCN_No;
            NewBookingId = obj.NewBookingId;
            RefundBookingServiceRate = obj.RefundBookingServiceRate;
            RefundBookingSupplier = obj.RefundBookingSupplier;
            Selected_HotelCode = obj.Selected_HotelCode;
            CopyManualHotelID = obj.CopyManualHotelID;
            PriceBudget_From = obj.PriceBudget_From;
            PriceBudget_To = obj.PriceBudget_To;
            PreferedHotelChains = obj.PreferedHotelChains;
            Rating = obj.Rating;
            // Manual_HotelDeal is assigned by reference rather than copied, so both requests share
            // one list instance. Adding to it through either request shows in both.
            Manual_HotelDeal = obj.Manual_HotelDeal;
            Selected_NetTotal = obj.Selected_NetTotal;
            Selected_TotalAmount = obj.Selected_TotalAmount;
            Selected_ServiceFee = obj.Selected_ServiceFee;
            Selected_OrginalServiceFee = obj.Selected_OrginalServiceFee;
            InvoiceType = obj.InvoiceType;
            HotelCityName = obj.HotelCityName;
            minprice = obj.minprice;
            minpricedescription = obj.minpricedescription;
            maxprice = obj.maxprice;
            maxpricedescription = obj.maxpricedescription;
            SendMailForItinerary = obj.SendMailForItinerary;
            IsTRRequest = obj.IsTRRequest;
            Selected_OrginalNetTotal = obj.Selected_OrginalNetTotal;
            IsNoCreditLimitCheck = obj.IsNoCreditLimitCheck;
            Is_UCCF_Supported = obj.Is_UCCF_Supported;
            SabreHotelPNRNo = obj.SabreHotelPNRNo;
            NumberOfAdult = obj.NumberOfAdult;
            NumberOfChildren = obj.NumberOfChildren;
            Rooms = obj.Rooms;
            Budget = obj.Budget;
            HotelName = obj.HotelName;
            PreferredOnly = obj.PreferredOnly;
            HotelChains = obj.HotelChains;
            HotelAddress = obj.HotelAddress;
            HotelPhoneNo = obj.HotelPhoneNo;
            HotelRoomType = obj.HotelRoomType;
            HotelRateBasis = obj.HotelRateBasis;
            Cost = obj.Cost;
            VAT = obj.VAT;
            TerrifNote = obj.TerrifNote;
            ManualPNRNo = obj.ManualPNRNo;
            AvailableOnly = obj.AvailableOnly;
            QuotationNo = obj.QuotationNo;
            Selected_PG_ServiceFee = obj.Selected_PG_ServiceFee;
            Selected_SubAgentFee = obj.Selected_SubAgentFee;
            ClientRefrence = obj.ClientRefrence;
            Selected_GrossServiceFee = obj.Selected_GrossServiceFee;
            Selected_MarkupFee = obj.Selected_MarkupFee;
            IsVCNGenrated = obj.IsVCNGenrated;
            Vcn_PublicToken = obj.Vcn_PublicToken;
            RefundBookingPrice = obj.RefundBookingPrice;
            IsAdditionalFeeAdded = obj.IsAdditionalFeeAdded;
            Selected_AdditionalFee = obj.Selected_AdditionalFee;
            ISAdditionalFeeInServiceFee = obj.ISAdditionalFeeInServiceFee;
            Selected_AutoDiscount = obj.Selected_AutoDiscount;
            Selected_ManualDiscount = obj.Selected_ManualDiscount;
            Selected_AgencyFee = obj.Selected_AgencyFee;
            OfflineAllPaymentFee = obj.OfflineAllPaymentFee;
            DestinationCode = obj.DestinationCode;
            PG_ReceiptId = obj.PG_ReceiptId;
            NewSuperPNRNo = obj.NewSuperPNRNo;
            GTA_DestinationCode = obj.GTA_DestinationCode;
            LOH_DestinationCode = obj.LOH_DestinationCode;
            GTE_DestinationCode = obj.GTE_DestinationCode;
            WTS_DestinationCode = obj.WTS_DestinationCode;
            _24x7_DestinationCode = obj._24x7_DestinationCode;
            ViaCom_DestinationCode = obj.ViaCom_DestinationCode;
            TBO_DestinationCode = obj.TBO_DestinationCode;
            HotelBeds_DestinationCode = obj.HotelBeds_DestinationCode;
            HooJooZat_DestinationCode = obj.HooJooZat_DestinationCode;
            Booking_DestinationCode = obj.Booking_DestinationCode;
            Restel_DestinationCode = obj.Restel_DestinationCode;
            Irix_DestinationCode = obj.Irix_DestinationCode;
            RatesPro_DestinationCode = obj.RatesPro_DestinationCode;
            DWT_DestinationCode = obj.DWT_DestinationCode;
            TravelGateX_DestinationCode = obj.TravelGateX_DestinationCode;
            Multireisen_DestinationCode = obj.Multireisen_DestinationCode;
            IrixHotel_DestinationCode = obj.IrixHotel_DestinationCode;
            DidaTravel_DestinationCode = obj.DidaTravel_DestinationCode;
            Expedia_DestinationCode = obj.Expedia_DestinationCode;
            RezLive_DestinationCode = obj.RezLive_DestinationCode;
            Selected_Sabre_RateSource = obj.Selected_Sabre_RateSource;
            Expedia_AffiliateReferenceId = obj.Expedia_AffiliateReferenceId;
            IsDataEntry_Hotel = obj.IsDataEntry_Hotel;
            TRNo = obj.TRNo;
            AllowLPO = obj.AllowLPO;
            PG_Amount = obj.PG_Amount;
            Hotel_CouponCode = obj.Hotel_CouponCode;
            // Each *_Hotel list gets the same null-or-new-list treatment, and as lists of strings
            // they end up fully independent. Removing one hotel code from the copy's list leaves
            // the source list's count unchanged.
            TravelPort_Hotel = obj.TravelPort_Hotel == null ? null : new List<string>(obj.TravelPort_Hotel);
            RateTiger_Hotel = obj.RateTiger_Hotel == null ? null : new List<string>(obj.RateTiger_Hotel);
            Lemonde_Hotel = obj.Lemonde_Hotel == null ? null : new List<string>(obj.Lemonde_Hotel);
            GRN_Hotel = obj.GRN_Hotel == null ? null : new List<string>(obj.GRN_Hotel);
            Almosafer_Hotel = obj.Almosafer_Hotel == null ? null : new List<string>(obj.Almosafer_Hotel);
            Ibyta_Hotel = obj.Ibyta_Hotel == null ? null : new List<string>(obj.Ibyta_Hotel);
            // These copy as nullable values, so a null in the source stays null instead of
            // becoming 0.
            PageId = obj.PageId;
            TotalHotels = obj.TotalHotels;
            TBO_Hotel = obj.TBO_Hotel == null ? null : new List<string>(obj.TBO_Hotel);
            Tripathon_Hotel = obj.Tripathon_Hotel == null ? null : new List<string>(obj.Tripathon_Hotel);
            RateHawk_Hotel = obj.RateHawk_Hotel == null ? null : new List<string>(obj.RateHawk_Hotel);
            Agent_Name = obj.Agent_Name;
            Agent_EmailId = obj.Agent_EmailId;
            Restel_BookingReferenceNo = obj.Restel_BookingReferenceNo;
            Multireisen_BookingId = obj.Multireisen_BookingId;
            IrixHotel_availabilityToken = obj.IrixHotel_availabilityToken;
            Hotelaat_availabilityToken = obj.Hotelaat_availabilityToken;
            Bondai_CountyISdCode = obj.Bondai_CountyISdCode;
            IsOffline = obj.IsOffline;
            IntRmrks = obj.IntRmrks;
            ITrip_DestinationCode = obj.ITrip_DestinationCode;
            Hotelaat_DestinationCode = obj.Hotelaat_DestinationCode;
            Tripathon_DestinationCode = obj.Tripathon_DestinationCode;
            Sbravetec_DestinationCode = obj.Sbravetec_DestinationCode;
            WithinEarth_DestinationCode = obj.WithinEarth_DestinationCode;
            Fly4AllHotel_DestinationCode = obj.Fly4AllHotel_DestinationCode;
            TravelPortHotel_DestinationCode = obj.TravelPortHotel_DestinationCode;
            OfflineModule = obj.OfflineModule;
            OfflineTripType = obj.OfflineTripType;
            OfflineTransactionType = obj.OfflineTransactionType;
            IsXO = obj.IsXO;
            ManualSupplier = obj.ManualSupplier;
            CityIataCode = obj.CityIataCode;
            TotalEmission = obj.TotalEmission;
            SupplierCurrency = obj.SupplierCurrency;
            // These later lists follow the same null-checked copy. Total, a plain decimal, is
            // copied between them in declaration order.
            HotelRack_Hotel = obj.HotelRack_Hotel == null ? null : new List<string>(obj.HotelRack_Hotel);
            Sbravetec_Hotel = obj.Sbravetec_Hotel == null ? null : new List<string>(obj.Sbravetec_Hotel);
            WithinEarth_Hotel = obj.WithinEarth_Hotel == null ? null : new List<string>(obj.WithinEarth_Hotel);
            Total = obj.Total;
            _24x7_Hotel = obj._24x7_Hotel == null ? null : new List<string>(obj._24x7_Hotel);
            DidaTravel_Hotel = obj.DidaTravel_Hotel == null ? null : new List<string>(obj.DidaTravel_Hotel);
            StarRating = obj.StarRating;
            SelectedGiataId = obj.SelectedGiataId;
            SelectedHotelCategory = obj.SelectedHotelCategory;
            RateHawk_DestinationCode = obj.RateHawk_DestinationCode;
            HotelRack_DestinationCode = obj.HotelRack_DestinationCode;
            RateTiger_DestinationCode = obj.RateTiger_DestinationCode;
            Lemonde_DestinationCode = obj.Lemonde_DestinationCode;
            GRN_DestinationCode = obj.GRN_DestinationCode;
            Almosafer_DestinationCode = obj.Almosafer_DestinationCode;
            Ibyta_DestinationCode = obj.Ibyta_DestinationCode;
        }
    }
}
