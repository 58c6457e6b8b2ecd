/*
 * Defines plain classes that each hold one row of a query or stored procedure result: one settable
 * property per result column and no behaviour of their own. When Entity Framework Core, imported
 * here, reads rows into these types, it matches each column to the property of the same name. A
 * property's name, type and nullability therefore describe what the result must look like.
 * Nullable<T> properties accept NULL, while plain int, short, long, bool, DateTime and decimal
 * ones need a value in every row. A few decimal properties carry a Column attribute that fixes
 * their store type and precision.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;

namespace MELTAFEN.Models
{
    #region Query Result Entities
    /// <summary>
    /// Row of a manual template lookup. bookpax, UnsoldTickets, IsTemplateActive, ManualSearchId
    /// and MaxPax are non-nullable, so a NULL in any of those columns cannot be read into this
    /// type. SeatsLeft and TemplateTypeId may be NULL. Renaming a property that has no Column
    /// attribute breaks its match with the result column.
    /// </summary>
    public class sp_GetManualTemplateResult
    {
        public int bookpax { get; set; }
        public int UnsoldTickets { get; set; }
        /// <summary>
        /// SeatsLeft is nullable while UnsoldTickets is not, so a row can report unsold tickets yet
        /// carry no seats-left figure. Code reading it must handle HasValue being false.
        /// </summary>
        public Nullable<int> SeatsLeft { get; set; }
        public bool IsTemplateActive { get; set; }
        public string TemplateType { get; set; }
        public string BookingType { get; set; }
        public string PNRNo { get; set; }
        public string MasterPNRNo { get; set; }
        public Nullable<System.DateTime> SearchDate { get; set; }
        public Nullable<bool> IsPublish { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public int ManualSearchId { get; set; }
        public int MaxPax { get; set; }
        public string TemplateName { get; set; }
        public string OtherPurchaseEnterNo { get; set; }
        public string SplitPNREnterNo { get; set; }
        public string Supplier { get; set; }
        public Nullable<System.DateTime> DepartureDate1 { get; set; }
        public string displayname { get; set; }
        public string UtilizedPNR { get; set; }
        /// <summary>
        /// The attribute keeps the column name UtilizedAmount and pins the store type to
        /// decimal(13,5). That allows 13 digits in total with 5 after the point, leaving 8 before
        /// it, so the largest value is 99999999.99999.
        /// </summary>
        [Column("UtilizedAmount", TypeName = "decimal(13,5)")]
        public Nullable<decimal> UtilizedAmount { get; set; }
        /// <summary>
        /// TotalCost has the same decimal(13,5) store type. A value such as 123456789.5 has nine
        /// integer digits, one more than the eight the type leaves, and 1.123456 has one decimal
        /// digit more than the five it keeps.
        /// </summary>
        [Column("TotalCost", TypeName = "decimal(13,5)")]
        public Nullable<decimal> TotalCost { get; set; }
        public Nullable<bool> SplitPNR { get; set; }
        public Nullable<bool> Lock { get; set; }
        public string Segment { get; set; }
        public string AirLine_Hotel { get; set; }
        public string Client { get; set; }
        /// <summary>
        /// TemplateTypeId is a nullable int, while TemplateType above is text. They are separate
        /// columns, and nothing in this class ties one to the other.
        /// </summary>
        public int? TemplateTypeId { get; set; }
    }

    /// <summary>
    /// Row of packages under a category. Price, StrikePrice and StrikePercentage are strings while
    /// PriceBaseCurrency is a nullable decimal, so PriceBaseCurrency is the only price usable in
    /// arithmetic without parsing text first. Each of the four tab groups pairs a name and a
    /// description with a visibility flag.
    /// </summary>
    public class sp_GetPackagesByCategoryResult
    {
        public int ID { get; set; }
        public int CategoryId { get; set; }
        public int PackageId { get; set; }
        public Nullable<int> DestinationId { get; set; }
        public string Title { get; set; }
        public string ShortDescription { get; set; }
        public string FieldDescription { get; set; }
        public string Price { get; set; }
        public string StrikePrice { get; set; }
        public string Duration { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        public string Tab1Name { get; set; }
        public string Tab1Description { get; set; }
        /// <summary>
        /// The TabNIsVisible flags, like Visible, SpecialPkg and Featured, are plain bool. Every
        /// row must supply them, because a NULL in those columns cannot become false on its own.
        /// </summary>
        public bool Tab1IsVisible { get; set; }
        public string Tab2Name { get; set; }
        public string Tab2Description { get; set; }
        public bool Tab2IsVisible { get; set; }
        public string Tab3Name { get; set; }
        public string Tab3Description { get; set; }
        public bool Tab3IsVisible { get; set; }
        public string Tab4Name { get; set; }
        public string Tab4Description { get; set; }
        public bool Tab4IsVisible { get; set; }
        public string MetaTitle { get; set; }
        public string MetaDescription { get; set; }
        public string MetaTag { get; set; }
        public bool Visible { get; set; }
        public bool SpecialPkg { get; set; }
        public bool Featured { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> BookStartDate { get; set; }
        public Nullable<System.DateTime> BookEndDate { get; set; }
        public Nullable<int> StarRating { get; set; }
        public string Image { get; set; }
        public string Destination { get; set; }
        public int LanguageId { get; set; }
        public string KeyName { get; set; }
        public Nullable<int> TypeId { get; set; }
        /// <summary>
        /// PriceBaseCurrency has no Column attribute, so its store precision is not pinned here as
        /// it is on the decimal(13,5) cost properties above.
        /// </summary>
        public Nullable<decimal> PriceBaseCurrency { get; set; }
        public string StrikePercentage { get; set; }
        public string GuideLanguage { get; set; }
        public string NoOfPeople { get; set; }
    }

    /// <summary>
    /// Holds a single text column named OUTPUT. If the result names its column differently, the
    /// property stays unmatched.
    /// </summary>
    public class Sp_GetQuotationNoResult
    {
        public string OUTPUT { get; set; }
    }

    /// <summary>
    /// Row describing a resale flight of up to two legs, suffixed 1 and 2. The dates are
    /// non-nullable DateTime, so every row must carry values for both legs' dates, including rows
    /// whose RoundTrip is false. Times and durations arrive as text, not as TimeSpan.
    /// </summary>
    public class sp_GetResellFlightDetailsResult
    {
        public string TemplateName { get; set; }
        public int ManualSearchId { get; set; }
        public string Class { get; set; }
        public int FD { get; set; }
        public int MaxPax { get; set; }
        public string Baggage { get; set; }
        /// <summary>
        /// Strikethrough_Amount and BaseFare are non-nullable decimals with no Column attribute, so
        /// each row needs a value and their precision is left to the provider's default mapping.
        /// </summary>
        public decimal Strikethrough_Amount { get; set; }
        public bool IsDisableServiceFee { get; set; }
        public decimal BaseFare { get; set; }
        public string AirFromCity1 { get; set; }
        public string AirToCity1 { get; set; }
        public string AirFromCity2 { get; set; }
        public string AirToCity2 { get; set; }
        public DateTime DepartureDate1 { get; set; }
        public string DepartureTime1 { get; set; }
        public DateTime ArrivalDate1 { get; set; }
        public string ArrivalTime1 { get; set; }
        public DateTime DepartureDate2 { get; set; }
        public string DepartureTime2 { get; set; }
        public DateTime ArrivalDate2 { get; set; }
        public string ArrivalTime2 { get; set; }
        public string FlightNo1 { get; set; }
        public string FlightNo2 { get; set; }
        public string AirSegment1AirLine { get; set; }
        public string AirSegment2AirLine { get; set; }
        public string Duration1 { get; set; }
        public string Duration2 { get; set; }
        public bool RoundTrip { get; set; }
    }

    /// <summary>
    /// Supplier row in which IsActive and LicenseActive are text while Active is a nullable bool.
    /// Activity status therefore arrives in more than one form, and a check on one of these says
    /// nothing about the others. The Manualfor flags are plain bool and need a value in every row.
    /// </summary>
    public class Sp_GetSupplierListResult
    {
        public int SupplierId { get; set; }
        public string SupplierName { get; set; }
        public string ConfigName { get; set; }
        public string IsActive { get; set; }
        public string LicenseActive { get; set; }
        public string BackOfficeId { get; set; }
        public string BackOfficeType { get; set; }
        public Nullable<bool> Active { get; set; }
        public string SystemSupplier { get; set; }
        public string DisplayforManual { get; set; }
        public bool ManualforFlight { get; set; }
        public bool ManualforHotel { get; set; }
        public bool ManualforVisa { get; set; }
        public bool ManualforActivities { get; set; }
        public string ServiceCategory { get; set; }
        public string DomesticServiceCategory { get; set; }
        public bool ManualforA2A { get; set; }
    }

    /// <summary>
    /// Row of a visa document requirement. FromAge, ToAge and every flag are nullable, so a missing
    /// age bound reads as null rather than zero. Each flag can be true, false or have no value, and
    /// code testing it must decide how null counts.
    /// </summary>
    public class sp_GetVisaDocumentListResult
    {
        public int DocumentTypeMasterID { get; set; }
        public Nullable<int> DocumentCategoryId { get; set; }
        public string DocumentName { get; set; }
        public string DocumentType { get; set; }
        public Nullable<int> VisaGroupTypeId { get; set; }
        public string VisaGroupTypeName { get; set; }
        public Nullable<int> NationalityGroupId { get; set; }
        public string Nationalities { get; set; }
        public string DestinationCountryCode { get; set; }
        public Nullable<int> DocumentSequence { get; set; }
        public Nullable<int> GenericDocumentId { get; set; }
        public Nullable<int> FromAge { get; set; }
        public Nullable<int> ToAge { get; set; }
        public Nullable<bool> IsMandatoryBasedOnAge { get; set; }
        public Nullable<bool> IsOnlyForAdult { get; set; }
        public Nullable<bool> IsOnlyForChild { get; set; }
        public Nullable<bool> IsMandatoryForAdult { get; set; }
        public Nullable<bool> IsMandatoryForChild { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> IsOnlyAllowPDF { get; set; }
        public string SampleAttachment { get; set; }
    }

    /// <summary>
    /// Row of visa type details. VisaTypeId and MaxDays are required ints, while the costs, group
    /// type and child age limit may be NULL.
    /// </summary>
    public class sp_GetVisaTypeDetailsResult
    {
        public int VisaTypeId { get; set; }
        public Nullable<bool> Active { get; set; }
        public string VisaCode { get; set; }
        public string VisaType { get; set; }
        public string NationalityGroup { get; set; }
        public Nullable<int> VisaGroupType { get; set; }
        public string VisaGroupTypeName { get; set; }
        public string Duration { get; set; }
        public string EntryType { get; set; }
        /// <summary>
        /// AdultCost is pinned to decimal(13,2), which leaves 11 digits before the point and 2
        /// after, so a cost of 150.755 has one decimal digit more than the type keeps.
        /// </summary>
        [Column("AdultCost", TypeName = "decimal(13,2)")]
        public Nullable<decimal> AdultCost { get; set; }
        /// <summary>
        /// ChildCost uses the same decimal(13,2) type as AdultCost, so both costs share the same
        /// range and scale.
        /// </summary>
        [Column("ChildCost", TypeName = "decimal(13,2)")]
        public Nullable<decimal> ChildCost { get; set; }
        public Nullable<int> Visa_Child_Upper_Age { get; set; }
        /// <summary>
        /// MaxDays is a plain int, so unlike Visa_Child_Upper_Age above it, this column cannot be
        /// NULL in any row read into this type.
        /// </summary>
        public int MaxDays { get; set; }
        public string Supplier { get; set; }
        public string SupplierName { get; set; }
        public Nullable<bool> IsInternalType { get; set; }
    }

    /// <summary>
    /// Has no members, so an instance holds none of the values from any result columns.
    /// </summary>
    public class sp_insertTPResult { }

    /// <summary>
    /// Category row with an int key and four text fields. The properties map by name, so Categoryid
    /// and title are matched as spelled here.
    /// </summary>
    public class Sp_PackageCategoryResult
    {
        public int Categoryid { get; set; }
        public string title { get; set; }
        public string KeyName { get; set; }
        public string Description { get; set; }
        public string Image { get; set; }
    }

    /// <summary>
    /// Destination row with the same title and KeyName pair as the category row, keyed by a
    /// required int DestinationId.
    /// </summary>
    public class Sp_PackageDestinationResult
    {
        public int DestinationId { get; set; }
        public string title { get; set; }
        public string KeyName { get; set; }
    }

    /// <summary>
    /// Payment request row. The request and receive dates each appear twice, with and without the
    /// Only suffix, as separate nullable columns. Nothing here derives one from the other.
    /// PaymentAmount is a nullable decimal without a pinned precision.
    /// </summary>
    public class sp_PaymetRequestGridResult
    {
        public int PaymentRequestID { get; set; }
        public string Username { get; set; }
        public string CompanyName { get; set; }
        public string PGReceiptNo { get; set; }
        public string PaxName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public Nullable<System.DateTime> PaymentRequestDate { get; set; }
        public Nullable<System.DateTime> PaymentRequestDateOnly { get; set; }
        public Nullable<System.DateTime> PaymentExpiryDate { get; set; }
        public Nullable<int> CorporateID { get; set; }
        public Nullable<int> SubAgencyID { get; set; }
        public Nullable<System.DateTime> PaymentRecivedate { get; set; }
        public Nullable<System.DateTime> PaymentRecivedateOnly { get; set; }
        public string RequestGUID { get; set; }
        public string PaymentStatus { get; set; }
        public Nullable<decimal> PaymentAmount { get; set; }
        public string Description { get; set; }
        public string DocumentNos { get; set; }
        public Nullable<int> SearchID { get; set; }
        public string StaxSeriesNumber { get; set; }
        public string PG_ReferenceID { get; set; }
    }

    /// <summary>
    /// Three text columns. Dates is a string, so whatever range it shows arrives already formatted.
    /// </summary>
    public class SP_QuotationCBRFooterDetailResult
    {
        public string Title { get; set; }
        public string LastName { get; set; }
        public string Dates { get; set; }
    }

    /// <summary>
    /// CreatedOn here is a string rather than a DateTime as in most other rows, so ordering by it
    /// compares text, not time.
    /// </summary>
    public class Sp_QuotationDocResult
    {
        public int id { get; set; }
        public Nullable<int> Document_TypeId { get; set; }
        public string Type { get; set; }
        public string DocName { get; set; }
        public string CreatedOn { get; set; }
        public string DisplayName { get; set; }
    }

    /// <summary>
    /// QuotationHistoryId is a non-nullable long, so it holds 64-bit values and must be present in
    /// every row. QuotationId and UserId are nullable ints.
    /// </summary>
    public class SP_QuoteHistoryResult
    {
        public string UserName { get; set; }
        public long QuotationHistoryId { get; set; }
        public Nullable<int> QuotationId { get; set; }
        public Nullable<int> UserId { get; set; }
        public string PDFName { get; set; }
        public string EventName { get; set; }
        public string Remarks { get; set; }
        public string SendTo { get; set; }
        public string SentBy { get; set; }
        public Nullable<System.DateTime> SendDate { get; set; }
    }

    /// <summary>
    /// Hotel room row. CountryCode and CityCodeList are nullable ints here, while
    /// sp_SelectCityDetailsResult keeps CountryCode as text, so codes from the two rows need
    /// conversion before they can be compared. Longitude and Latitude are nullable doubles.
    /// </summary>
    public class Sp_Room_MaxAdultChildResult
    {
        public Nullable<int> HotelId { get; set; }
        public string HotelName { get; set; }
        public string RoomDisplayName { get; set; }
        public Nullable<int> CountryCode { get; set; }
        public Nullable<int> CityCodeList { get; set; }
        public Nullable<int> StarRating { get; set; }
        public string FullAddress { get; set; }
        public string Location { get; set; }
        public string Phone { get; set; }
        public string Description { get; set; }
        public string PropertyType { get; set; }
        public Nullable<int> RoomPricingId { get; set; }
        public Nullable<bool> IsRefundable { get; set; }
        public string MealPlan { get; set; }
        public Nullable<decimal> Amount { get; set; }
        public string Amentities { get; set; }
        public Nullable<double> Longitude { get; set; }
        public Nullable<double> Latitude { get; set; }
        public Nullable<bool> IsVisibleForPackage { get; set; }
    }

    /// <summary>
    /// Row from an A2A flight search. MaxPax, BookedSeat and SeatLeft are each nullable, so any of
    /// them can be missing on its own, while ManualSearchId and CorporateAgencyGroupId are
    /// required.
    /// </summary>
    public class sp_SearchA2AFlightResult
    {
        public int ManualSearchId { get; set; }
        public string DepartureLocation { get; set; }
        public string ArrivalLocation { get; set; }
        public Nullable<System.DateTime> DepartureDate { get; set; }
        public Nullable<int> ParentTemplateID { get; set; }
        public Nullable<System.DateTime> ReturnDate { get; set; }
        /// <summary>
        /// TotalAmount is pinned to decimal(38,5), leaving 33 digits before the point and 5 after,
        /// so its range is far wider than the decimal(13,5) costs of the manual template row.
        /// </summary>
        [Column("TotalAmount", TypeName = "decimal(38,5)")]
        public Nullable<decimal> TotalAmount { get; set; }
        public string TemplateType { get; set; }
        public string TemplateName { get; set; }
        public string PNRNo { get; set; }
        public Nullable<int> MaxPax { get; set; }
        public Nullable<int> BookedSeat { get; set; }
        public Nullable<int> SeatLeft { get; set; }
        public int CorporateAgencyGroupId { get; set; }
        public Nullable<int> ManualTemplateGroupID { get; set; }
    }

    /// <summary>
    /// Single text column named Coupon.
    /// </summary>
    public class Sp_SearchCouponCodeResult
    {
        public string Coupon { get; set; }
    }

    /// <summary>
    /// Dynamic package row. NoOfDays, NoOfNight, DepartureDays and Days are text, so counts must be
    /// parsed before use in arithmetic. PackageId and the four tab flags are required.
    /// </summary>
    public class SP_SearchDynamicPackageResult
    {
        public string PackageTitle { get; set; }
        public string PackageShortDescription { get; set; }
        public Nullable<int> DepartureLocationID { get; set; }
        public Nullable<int> DestinationId { get; set; }
        public string NoOfDays { get; set; }
        public string NoOfNight { get; set; }
        public string DepartureDays { get; set; }
        public Nullable<int> StarRating { get; set; }
        public Nullable<decimal> PriceBaseCurrency { get; set; }
        public Nullable<System.DateTime> FromDate { get; set; }
        public Nullable<System.DateTime> ToDate { get; set; }
        public string Days { get; set; }
        public int PackageId { get; set; }
        public bool Tab1IsVisible { get; set; }
        public string Tab1Name { get; set; }
        public string Tab1Description { get; set; }
        public bool Tab2IsVisible { get; set; }
        public string Tab2Name { get; set; }
        public string Tab2Description { get; set; }
        public bool Tab3IsVisible { get; set; }
        public string Tab3Name { get; set; }
        public string Tab3Description { get; set; }
        public bool Tab4IsVisible { get; set; }
        public string Tab4Name { get; set; }
        public string Tab4Description { get; set; }
        public Nullable<decimal> PackageProfit { get; set; }
    }

    /// <summary>
    /// Visitor search row whose TravelDate is a plain DateTime, so every row must carry a travel
    /// date. The other fields are text.
    /// </summary>
    public class sp_SearchVisitorResult
    {
        public string SAPTripID { get; set; }
        public string Passenger { get; set; }
        public string Travel_itinerary { get; set; }
        public DateTime TravelDate { get; set; }
        public string PNRNo { get; set; }
        public string TicketNo { get; set; }
        public string Status { get; set; }
        public string Bookedby { get; set; }
    }

    /// <summary>
    /// City row in which every field, codes included, is text.
    /// </summary>
    public class sp_SelectCityDetailsResult
    {
        public string CountryCode { get; set; }
        public string CountryName { get; set; }
        public string CityName { get; set; }
        public string CityCode { get; set; }
        public string SupplierCountryCode { get; set; }
        public string StateCode { get; set; }
    }

    /// <summary>
    /// Holds inserted and updated row counts. Both are nullable, so a NULL count reads as null
    /// rather than zero, and a caller summing them must decide how to treat it.
    /// </summary>
    public class sp_SupplierCityMappingResult
    {
        public Nullable<int> InsertedRow { get; set; }
        public Nullable<int> UpdatedRow { get; set; }
    }

    /// <summary>
    /// Same two nullable counters as sp_SupplierCityMappingResult, kept as a separate type.
    /// </summary>
    public class sp_SupplierCityMapping_oldResult
    {
        public Nullable<int> InsertedRow { get; set; }
        public Nullable<int> UpdatedRow { get; set; }
    }

    /// <summary>
    /// Same two nullable counters again, as a type of its own.
    /// </summary>
    public class SP_SupplierWiseLocationDetailResult
    {
        public Nullable<int> InsertedRow { get; set; }
        public Nullable<int> UpdatedRow { get; set; }
    }

    /// <summary>
    /// Same two nullable counters, as a type of its own.
    /// </summary>
    public class Sp_Supplier_PobedaResult
    {
        public Nullable<int> InsertedRow { get; set; }
        public Nullable<int> UpdatedRow { get; set; }
    }

    /// <summary>
    /// Same two nullable counters, as a type of its own.
    /// </summary>
    public class Sp_Supplier_Pobeda_V1Result
    {
        public Nullable<int> InsertedRow { get; set; }
        public Nullable<int> UpdatedRow { get; set; }
    }

    /// <summary>
    /// Supplier usage row. LookToBookRatio is text, while WsCall is a nullable int and Booking a
    /// required int. Any ratio recomputed from the numbers must handle WsCall being null or zero,
    /// as with 0 calls and 3 bookings.
    /// </summary>
    public class Sp_Supplier_UsageResult
    {
        public string Provider { get; set; }
        public Nullable<int> WsCall { get; set; }
        public int Booking { get; set; }
        public string LookToBookRatio { get; set; }
        public Nullable<int> TargetBooking { get; set; }
        public string NotificationEmail { get; set; }
    }

    /// <summary>
    /// Has no members, so an instance holds none of the values from any result columns.
    /// </summary>
    public class sp_Trigger_And_UserDefineTypes_CyraliaResult { }

    /// <summary>
    /// Has no members, so an instance holds none of the values from any result columns.
    /// </summary>
    public class Sp_TwoFactorDisableByCorporateIdResult { }

    /// <summary>
    /// Has no members, so an instance holds none of the values from any result columns.
    /// </summary>
    public class Sp_TwoFactorDisableBySubAgencyIdResult { }

    /// <summary>
    /// Has no members, so an instance holds none of the values from any result columns.
    /// </summary>
    public class Sp_UsageResult { }

    /// <summary>
    /// User profile row. UserTypeId is a short, so its column must stay within -32768 to 32767 and
    /// be present in every row. IsUsed is a required int rather than a bool.
    /// </summary>
    public class Sp_UserProfileGridResult
    {
        public Nullable<int> LanguageId { get; set; }
        public string CompanyName { get; set; }
        public int UserId { get; set; }
        public short UserTypeId { get; set; }
        public string UserTypeName { get; set; }
        public Nullable<int> CorporateId { get; set; }
        public Nullable<int> SubagencyID { get; set; }
        public string Title { get; set; }
        public string Gender { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string Email { get; set; }
        public Nullable<System.DateTime> DOB { get; set; }
        public string Phone { get; set; }
        public string MealPerf { get; set; }
        public string SeatPref { get; set; }
        public string FFCarrierCode { get; set; }
        public string FFNo { get; set; }
        public string ExtNo { get; set; }
        public string Mobile { get; set; }
        public Nullable<bool> Active { get; set; }
        public Nullable<long> FamilyMemberid { get; set; }
        public string FamilyMember { get; set; }
        public string Relationship { get; set; }
        public string CreatedBy { get; set; }
        public int IsUsed { get; set; }
        public Nullable<bool> IsSync { get; set; }
        public Nullable<System.DateTime> SyncDate { get; set; }
        public string GroupType { get; set; }
        public string AgencyName { get; set; }
        public string ProfileType { get; set; }
        public Nullable<bool> IsGuarantor { get; set; }
        public Nullable<int> BackOfficeProfileId { get; set; }
        public Nullable<int> CreatedCustomerBranchId { get; set; }
        public string BranchName { get; set; }
    }

    /// <summary>
    /// Single text column named Status.
    /// </summary>
    public class Sp_User_DeleteUsersResult
    {
        public string Status { get; set; }
    }

    /// <summary>
    /// Row of a visa booking. BookingId and PaxId are required ints. MasterPNRNo is a nullable long
    /// here but text in sp_GetManualTemplateResult, so values from the two rows need conversion
    /// before comparing. PaxCount is a nullable short.
    /// </summary>
    public class SP_VisaBotGetVisaBookingResult
    {
        public string Purpose { get; set; }
        public string Duration { get; set; }
        public string EntryType { get; set; }
        public string VisaCurrentFileNo { get; set; }
        public string VisaTargetFileNo { get; set; }
        public string VisaUIDNumber { get; set; }
        public string DocumentNumber { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Gender { get; set; }
        public Nullable<System.DateTime> DOB { get; set; }
        public Nullable<System.DateTime> DocumentIssueDate { get; set; }
        public Nullable<System.DateTime> DocumentExpireDate { get; set; }
        public string DocumentIssuePlace { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string MotherName { get; set; }
        public string Visa_PassportType { get; set; }
        public string Visa_MaritalStatus { get; set; }
        public string Visa_Religion { get; set; }
        public string Visa_Education { get; set; }
        public string Visa_Profession { get; set; }
        public string Visa_BirthCountry { get; set; }
        public string Visa_BirthPlace { get; set; }
        public string Visa_Emirate { get; set; }
        public string Visa_InsideCity { get; set; }
        public string Visa_InSideArea { get; set; }
        public string Visa_InSideStreet { get; set; }
        public string Visa_InSideBuildingVilla { get; set; }
        public string Visa_InSideFloor { get; set; }
        public string Visa_InSideFlatVillaNo { get; set; }
        public string Visa_OutSideCity { get; set; }
        public string Visa_OutSideAddress { get; set; }
        public string Visa_Attachment { get; set; }
        public string Visa_AttachmentPassport { get; set; }
        public string Visa_Destination { get; set; }
        public string IssueCountryName { get; set; }
        public string NationalityCountryName { get; set; }
        public string CountryOfResidence { get; set; }
        public string PreviousNationality { get; set; }
        public Nullable<System.DateTime> TravelDate { get; set; }
        public Nullable<System.DateTime> BookDate { get; set; }
        public int BookingId { get; set; }
        public Nullable<long> MasterPNRNo { get; set; }
        public int PaxId { get; set; }
        public Nullable<bool> IsAttachmentVerficied { get; set; }
        public string Visa_AttchmentExtra1 { get; set; }
        public string Visa_AttchmentExtra2 { get; set; }
        public string Visa_AttchmentExtra3 { get; set; }
        public string Visa_AttachmentHotelReservation { get; set; }
        public string Visa_AttachmentReturnAirTicket { get; set; }
        public string FatherName { get; set; }
        public string Visa_ChildDOBCert_Attachment { get; set; }
        public string Visa_ChildParentPassport_Attachment { get; set; }
        public string Type { get; set; }
        public string FirstNameAR { get; set; }
        public string MiddleNameAR { get; set; }
        public string LastNameAR { get; set; }
        public string FatherNameAR { get; set; }
        public string MotherNameAR { get; set; }
        public string BirthPlaceAR { get; set; }
        public string DocumentIssuePlaceAR { get; set; }
        public string Visa_Relationship { get; set; }
        public string ApplicationNo { get; set; }
        public Nullable<short> PaxCount { get; set; }
    }

    /// <summary>
    /// Visitor analysis row. BrandId and SearchId are required ints, while
    /// sp_WS_Usage_HistoryResult holds its SearchId as a nullable long. Joining the two rows on it
    /// therefore needs a conversion and a null check.
    /// </summary>
    public class sp_VisitorAnalysisResult
    {
        public int BrandId { get; set; }
        public string SessionId { get; set; }
        public Nullable<int> CorporateId { get; set; }
        public Nullable<int> SubAgencyId { get; set; }
        public int SearchId { get; set; }
        public string BookingType { get; set; }
        public Nullable<System.DateTime> CreatedDateTime { get; set; }
        public Nullable<System.DateTime> SearchDate { get; set; }
        public string SearchFrom { get; set; }
        public string Device { get; set; }
        public string Browser { get; set; }
        public string Location { get; set; }
        public string IPAddress { get; set; }
        public string Customer { get; set; }
        public string Type { get; set; }
        public string Journey { get; set; }
        public Nullable<System.DateTime> DepartureDate { get; set; }
        public Nullable<System.DateTime> ReturnDate { get; set; }
        public string BookingStatus { get; set; }
        public string PaxEmail { get; set; }
        public string PaxName { get; set; }
        public string PaxPhone { get; set; }
        public string PaymentRreferenceNo { get; set; }
        public string Airline { get; set; }
        public string ClassName { get; set; }
        public string PaymentGatewayName { get; set; }
        public string Supplier { get; set; }
    }

    /// <summary>
    /// Web service usage row. WS_Usage_Id is the only required number. ResponseTime is a nullable
    /// int with no unit stated in this class, and SearchId is a nullable long.
    /// </summary>
    public class sp_WS_Usage_HistoryResult
    {
        public string WS_ProviderName { get; set; }
        public string SessionId { get; set; }
        public string IPAddress { get; set; }
        public string ServiceName { get; set; }
        public string BookingType { get; set; }
        public string RequestFileName { get; set; }
        public string ResponseFileName { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public string UserName { get; set; }
        public string CompanyName { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public int WS_Usage_Id { get; set; }
        public Nullable<int> ResponseTime { get; set; }
        public string ResponseStatus { get; set; }
        public string ProviderSessionId { get; set; }
        public string SessionPoolId { get; set; }
        public Nullable<long> SearchId { get; set; }
    }
    #endregion
}
