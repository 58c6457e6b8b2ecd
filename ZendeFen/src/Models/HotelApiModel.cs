/*
 * Defines the request and response models of a hotel API as nested types, serialized with
 * Newtonsoft attributes that leave a property out of the JSON when it is null. A search returns
 * hotels that each carry a string search id, a source code and a hotel code. The room-detail
 * request keys on that same trio and returns a hierarchy of rooms, room options and rate bases.
 * The cancellation-rule and booking requests then name one rate by repeating its room number, room
 * option, room type name, rate basis name and net price. Every response wraps its payload with
 * IsSuccess, StatusCode and untyped Errors and Warning lists.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using static ZendeFen.Models.InsuranceApiModel;
using TalviNex.TripPlanner;

namespace ZendeFen.Models
{
    /// <summary>
    /// Serves only as a container: it has no fields, so callers reach the models as
    /// HotelApiModel.HotelSearchReqModel and so on.
    /// </summary>
    public class HotelApiModel
    {
        public HotelApiModel()
        {

        }

        /// <summary>
        /// Search request for a destination city and a date range; nothing here checks that
        /// CheckOutDate falls after CheckInDate.
        /// </summary>
        public class HotelSearchReqModel
        {
            public string DestinationCity { get; set; }
            public System.DateTime CheckInDate { get; set; }
            public System.DateTime CheckOutDate { get; set; }
            public string CountryofResidence { get; set; }
            public string CountryOfNationality { get; set; }

            public List<Room> Room { get; set; }

            /// <summary>
            /// HotelDetails lists source code and hotel code pairs, the same two keys each search
            /// result carries.
            /// </summary>
            public List<HotelDetail> HotelDetails { get; set; }
            public string locale { get; set; }

        }

        public class HotelDetail
        {
            public string SourceCode { get; set; }
            public string HotelCode { get; set; }

        }
        public class Room
        {
            public short NumberOfAdult { get; set; }
            public short NumberOfChild { get; set; }
            /// <summary>
            /// Counts are short, so they range up to 32767; AgeOfChild is a separate list, and no
            /// code here keeps its length equal to NumberOfChild.
            /// </summary>
            public List<short> AgeOfChild { get; set; }

        }

        public class HotelSearchResultModel
        {
            public bool IsSuccess { get; set; }
            public int StatusCode { get; set; }

            /// <summary>
            /// Errors and Warning are lists of object, so any JSON element shape is accepted; with
            /// Newtonsoft, nested objects arrive as JObject values.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public List<object> Errors { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public List<object> Warning { get; set; }
            /// <summary>
            /// This list has no ignore-null attribute, so whether a null list is written depends on
            /// the serializer's settings.
            /// </summary>
            public List<HotelApiModel.HotelSearchResult> HotelSearchResult { get; set; }

        }

        public class HotelSearchResult
        {
            /// <summary>
            /// Searchid is a string here, while HotelRoomDetailReqModel.SearchID and
            /// CancelationRuleReqModel.SearchID are int, so carrying it forward needs a parse,
            /// which fails on non-numeric text.
            /// </summary>
            public string Searchid { get; set; }
            public string SourceCode { get; set; }
            public string HotelCode { get; set; }
            public bool Refundable { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Meal { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Price { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string CurrencyCode { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string PriceIndicator { get; set; }
            public HotelDetailsModel HotelDetails { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string DeepLinkUrl { get; set; }

            /// <summary>
            /// bool and decimal can never be null, so the ignore-null attribute never drops
            /// IsInPolicy or RequestedCurrencyRate; when they are unset, false and 0 are written.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public bool IsInPolicy { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string RequestedCurrency { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public decimal RequestedCurrencyRate { get; set; }
        }

        /// <summary>
        /// Descriptive hotel data nested in each search result; every property except HotelCategory
        /// is omitted from the JSON when null.
        /// </summary>
        public class HotelDetailsModel
        {
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string HotelName { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string HotelDescription { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string HotelChainCode { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string HotelChainName { get; set; }
            /// <summary>
            /// HotelCategory is a short here but a string in BookHotelRoomDetail and
            /// HotelExternalSearchRequest, so moving it between them needs a conversion.
            /// </summary>
            public short HotelCategory { get; set; }

            /// <summary>
            /// Coordinates are kept as strings, so any distance calculation has to parse them
            /// first.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Latitude { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Longitude { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string ThumbImage { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public List<ImageData> ImageCollection { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public Dictionary<string,string> AmenitiesList { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public Dictionary<string, string> AmenitiesWithImageList { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string RoomTypeName { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string PropertyType { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Address { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Location { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string FirstLocation { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string HotelCityCode { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string HotelCountryCode { get; set; }
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string HotelDestinationCode { get; set; }

        }

        public class ImageData
        {
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string URL { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Alt { get; set; }
        }

        /// <summary>
        /// Asks for the rooms of one hotel by SearchID, SourceCode and HotelCode; LanguageId is
        /// nullable and has no ignore-null attribute, so a null value follows the serializer
        /// settings.
        /// </summary>
        public class HotelRoomDetailReqModel
        {
            public int SearchID { get; set; }
            public string SourceCode { get; set; }
            public string HotelCode { get; set; }
            public int? LanguageId { get; set; }

        }

        public class HotelRoomDetailResultModel
        {
            public bool IsSuccess { get; set; }
            public int StatusCode { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public List<object> Errors { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public List<object> Warning { get; set; }

            public HotelRoomDetailResult RoomDetailResult { get; set; }
        }

        /// <summary>
        /// Repeats the hotel's search result next to its rooms; the nesting runs room number, then
        /// room options, then rate bases with their day prices and cancellation rules.
        /// </summary>
        public class HotelRoomDetailResult
        {
            public HotelSearchResult HotelSearchResult { get; set; }
            public List<RoomDetail> RoomList { get; set; }

        }

        public class RoomDetail
        {
            public short RoomNo { get; set; }
            public List<RoomType> RoomTypeList { get; set; }

        }
        public class RoomType
        {
            public short RoomOption { get; set; }
            public string RoomTypeName { get; set; }
            public List<RateBasis> RateBasisList { get; set; }

        }

        public class RateBasis
        {
            /// <summary>
            /// DayPriceList and CancellationRule_List are public fields, not properties; Newtonsoft
            /// serializes public fields too, so by default they appear in the JSON under these
            /// exact names.
            /// </summary>
            public List<DayPrice> DayPriceList;
            public List<CancellationRule> CancellationRule_List;
            public short RateBasisId { get; set; }
            public string RateBasisName { get; set; }
            /// <summary>
            /// No code here checks NetPrice against the sum of DayPriceList.
            /// </summary>
            public decimal NetPrice { get; set; }
            public string TariffNotes { get; set; }
        }

        public class CancellationRule
        {
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string FromDate { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string ToDate { get; set; }

            /// <summary>
            /// Charge is a decimal, so the ignore-null attribute never omits it; CancellationPolicy
            /// below holds the same date range with Charge as a string.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public decimal Charge { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Description { get; set; }
            public bool IsCancellationRestricted { get; set; }
        }

        public class DayPrice
        {
            /// <summary>
            /// Date is text, not DateTime, so its format is whatever the producer writes.
            /// </summary>
            public string Date { get; set; }
            public decimal DatePrice { get; set; }

        }

        /// <summary>
        /// Has the same fields as HotelSearchReqModel, but names a single hotel through SourceCode
        /// and HotelCode instead of a HotelDetails list.
        /// </summary>
        public class HotelSearchRoomDetailReqModel
        {
            public string DestinationCity { get; set; }
            public System.DateTime CheckInDate { get; set; }
            public System.DateTime CheckOutDate { get; set; }
            public string CountryofResidence { get; set; }
            public string CountryOfNationality { get; set; }

            public List<Room> Room { get; set; }

            public string SourceCode { get; set; }
            public string HotelCode { get; set; }
            public string locale { get; set; }

        }

        /// <summary>
        /// Names one rate from the room-detail result by its room number, option, type name, rate
        /// basis name and net price; RoomOption is a string here but a short on RoomType, so
        /// copying it needs a conversion.
        /// </summary>
        public class CancelationRuleReqModel
        {
            public int SearchID { get; set; }
            public string SourceCode { get; set; }
            public string HotelCode { get; set; }
            public short RoomNo { get; set; }
            public string RoomOption { get; set; }
            public string RoomTypeName { get; set; }
            public string RateBasisName { get; set; }
            public decimal NetPrice { get; set; }
        }

        /// <summary>
        /// Holds the cancellation and amendment windows for one room and rate basis; both lists and
        /// PassengerNameChange are dropped from the JSON when null.
        /// </summary>
        public class CancelationRoomRuleResult
        {
            public short RoomNo { get; set; }
            public string RoomTypeName { get; set; }
            public string RateBasisName { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string PassengerNameChange { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public List<CancellationPolicy> CancellationPolicy { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public List<AmendmentPolicy> AmendmentPolicy { get; set; }

        }
        public class CancellationPolicy
        {
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string FromDate { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string ToDate { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Charge { get; set; }
            /// <summary>
            /// PercentPrice is a double while Charge is a string; no code here keeps the two
            /// consistent.
            /// </summary>
            public double PercentPrice { get; set; }
        }

        public class AmendmentPolicy
        {
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string FromDate { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string ToDate { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Charge { get; set; }

        }

        public class CancelationResultModel
        {
            public bool IsSuccess { get; set; }
            public int StatusCode { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public List<object> Errors { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public List<object> Warning { get; set; }

            public List<CancelationRoomRuleResult> CancelationRuleResult { get; set; }
        }

        /// <summary>
        /// HotelDetail reuses the room-detail request to point at the searched hotel, and each
        /// SelectedRoom names one rate together with its passengers.
        /// </summary>
        public class BookHotelReqModel
        {
            public HotelRoomDetailReqModel HotelDetail { get; set; }
            public List<SelectedRoom> SelectedRoom { get; set; }
            public PaymentInformationApiModel PaymentInformation { get; set; }
        }

        /// <summary>
        /// Every string field is dropped from the JSON when null; the two DateTime fields cannot be
        /// null and hold DateTime.MinValue when unset.
        /// </summary>
        public class PassengersModel
        {
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Type { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Title { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string FirstName { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string LastName { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Email { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string PhoneCountryCode { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string PhoneNumber { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Address { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string City { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string PostalCode { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string PassPortNumber { get; set; }
            public System.DateTime DocumentExpireDate { get; set; }
            public System.DateTime DocumentIssueDate { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string DocumentType { get; set; }
        }

        /// <summary>
        /// Identifies the chosen rate the same way CancelationRuleReqModel does, again with
        /// RoomOption as a string, and attaches the passengers for that room.
        /// </summary>
        public class SelectedRoom
        {
            public short RoomNo { get; set; }
            public string RoomTypeName { get; set; }
            public string RoomOption { get; set; }
            public string RateBasisName { get; set; }
            public decimal NetPrice { get; set; }
            public List<PassengersModel> PassengersDetail { get; set; }
        }

        public class BookHotelResult
        {
            public BookingDetails BookingDetails { get; set; }
            public List<BookHotelRoomDetail> RoomList { get; set; }
        }

        /// <summary>
        /// Confirmation data is held almost entirely as strings, including the dates, night count
        /// and passenger count, so their formats are set by whoever fills them in.
        /// </summary>
        public class BookHotelRoomDetail
        {
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string HotelName { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Location { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Address { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string HotelChainName { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string ConfirmationNo { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string CheckInDate { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string CheckOutDate { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string NoOfNights { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string RoomTypeName { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string PaxCount { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string RoomBasis { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public List<string> PaxName { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Status { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string HotelConfirmNumber { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string HotelPhone { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string PaymentGurantee { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string HotelCategory { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string TariffNotes { get; set; }
            public BookHotelPrice Price { get; set; }
        }

        /// <summary>
        /// Nothing here derives NetPrice from BaseFare, ServiceFee, Discount and VAT, so each field
        /// holds whatever the producer sets.
        /// </summary>
        public class BookHotelPrice
        {
            public decimal BaseFare { get; set; }
            public decimal ServiceFee { get; set; }
            public decimal Discount { get; set; }
            public decimal VATPercentage { get; set; }
            public decimal VATAmount { get; set; }
            public decimal NetPrice { get; set; }
        }

        public class BookingDetails
        {
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string BookingID { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string SuperPNRNo { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string BookingDate { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string SourceCode { get; set; }

            /// <summary>
            /// Refundable is a bool, so it is always written despite the ignore-null attribute.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public bool Refundable { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string MainPaxName { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string JourneyName { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Meal { get; set; }
            public decimal GrandTotalPrice { get; set; }
            public string CurrencyCode { get; set; }
        }

        public class BookHotelResultModel
        {
            public bool IsSuccess { get; set; }
            public int StatusCode { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public List<object> Errors { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public List<object> Warning { get; set; }

            public BookHotelResult BookHotelResult { get; set; }

            /// <summary>
            /// This top-level RoomList holds RoomDetail items and is omitted when null, unlike
            /// BookHotelResult.RoomList, which holds BookHotelRoomDetail items.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public List<RoomDetail> RoomList { get; set; }

            public TripPlanner TripPlanner { get; set; }
        }

        /// <summary>
        /// BookingID and ConfirmationNo are always written; ConfirmationKey is dropped when null.
        /// </summary>
        public class CancelHotelReqModel
        {
            public int BookingID { get; set; }
            public string ConfirmationNo { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string ConfirmationKey { get; set; }

        }

        public class CancelHotelResultModel
        {
            public bool IsSuccess { get; set; }
            public int StatusCode { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public List<object> Errors { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public List<object> Warning { get; set; }

            /// <summary>
            /// The cancel result is an untyped string-keyed map; with Newtonsoft, nested JSON
            /// objects and arrays arrive as JObject and JArray values.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public Dictionary<string, object> CancelHotelResult { get; set; }
        }

        public class CommonReqFilterModel
        {
            public int LanguageId { get; set; }
        }

        /// <summary>
        /// Has the same shape as the other responses but no ignore-null attributes, so null Errors,
        /// Warning or Response follow the serializer settings.
        /// </summary>
        public class HotelCommonResultApiModel
        {
            public bool IsSuccess { get; set; }
            public int StatusCode { get; set; }

            public List<object> Errors { get; set; }

            public List<object> Warning { get; set; }

            public Dictionary<string, object> Response { get; set; }
        }
    }
}
