/*
 * Describes one hotel entry of search results: its identity and chain, location and coordinates,
 * images and amenities, starting and per-night prices, fees, discounts and coupon values, policy
 * and preference flags, and rate bases. All members are stored auto-properties and nothing is
 * computed. The copy constructor builds a second result whose collections can be edited without
 * changing the source's.
 */
using System;
using System.Collections.Generic;
using TalviNex.SabreWebservices;

namespace TalviNex.Hotel
{
    public class Hotel_Search_Result
    {
        public string ServiceType { get; set; }
        public string HotelPhone { get; set; }
        public bool IsHotelQuote { get; set; }
        public bool Refundable { get; set; }
        public string HotelCode { get; set; }
        public string Meal { get; set; }
        public decimal PriceFrom { get; set; }
        public bool Is_InPolicy { get; set; }
        public short HotelCategory { get; set; }
        public string HotelName { get; set; }
        public string HotelDescription { get; set; }
        public string HotelChainCode { get; set; }
        public string HotelChainName { get; set; }
        public string ManualSupplier { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        /// <summary>
        /// Distance is a double while Latitude and Longitude are strings, so a distance computed
        /// from the coordinates needs them parsed first; nothing here computes it.
        /// </summary>
        public double Distance { get; set; }
        public string Thumb_Image { get; set; }
        public List<ImageData> ImageCollection { get; set; }
        public Dictionary<string, string> AmenitiesList { get; set; }
        public Dictionary<string, string> AmenitiesWithImageList { get; set; }
        public string RoomTypeName { get; set; }
        public string PropertyType { get; set; }
        public string Address { get; set; }
        public string Location { get; set; }
        public string FirstLocation { get; set; }
        public string HotelCityCode { get; set; }
        public string HotelCountryCode { get; set; }
        public string HotelDestinationCode { get; set; }
        public int PreferedNo { get; set; }
        public bool Is_OutPolicy { get; set; }
        /// <summary>
        /// NightPriceWithTax, NightPriceWithoutTax and PriceFrom are independent decimals, and no
        /// property derives one from the others.
        /// </summary>
        public decimal NightPriceWithTax { get; set; }
        public decimal NightPriceWithoutTax { get; set; }
        public bool Is_DisableSFinResellHotel { get; set; }
        public int HotelcityId { get; set; }
        public int HotelcountryId { get; set; }
        public string CouponCode { get; set; }
        public decimal CouponAmount { get; set; }
        /// <summary>
        /// isCouponCodeapplied is a flag separate from CouponCode and CouponAmount, so setting a
        /// code does not set it.
        /// </summary>
        public bool isCouponCodeapplied { get; set; }
        public decimal GrossServiceFee { get; set; }
        public decimal OrginalGrossServiceFee { get; set; }
        public decimal MarkupFee { get; set; }
        public decimal AdditionalFee { get; set; }
        public decimal AutoDiscount { get; set; }
        public string CurrencyCode { get; set; }
        /// <summary>
        /// The nullable ids keep null distinct from 0, unlike ApprovalRuleId, which reads 0 when
        /// unset.
        /// </summary>
        public int? GiataHotelId { get; set; }
        public int? ParentGiataHotelId { get; set; }
        public decimal GiataPrice { get; set; }
        public int ApprovalRuleId { get; set; }
        public decimal AgencyFee { get; set; }
        public decimal ManualDiscount { get; set; }
        public decimal SubAgentFee { get; set; }
        public decimal SereviceFee { get; set; }
        public decimal OrignalPrice { get; set; }
        public List<RateBasis> RateBasisList { get; set; }
        public string SequenceNo { get; set; }
        public int? DmcHotelId { get; set; }
        public List<string> Images { get; set; }
        /// <summary>
        /// ImageData is both this property's name and its element type, and C# resolves the name
        /// inside List&lt;ImageData&gt; to the type. ImageCollection is a second list of the same
        /// type.
        /// </summary>
        public List<ImageData> ImageData { get; set; }
        public int? FavouriteTripId { get; set; }
        public bool IsFavourite { get; set; }
        public decimal OrignalSereviceFee { get; set; }
        public bool Is_Preferred { get; set; }
        public int? QuotationDetailId { get; set; }

        /// <summary>
        /// Kept because the copy constructor would otherwise remove the implicit parameterless
        /// constructor that object initializers rely on.
        /// </summary>
        public Hotel_Search_Result()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public Hotel_Search_Result(Hotel_Search_Result obj)
        {
            // A null source leaves every property at its default: strings and collections null,
            // numbers 0 and flags false.
            if (obj == null)
            {
                return;
            }
            ServiceType = obj.ServiceType;
            HotelPhone = obj.HotelPhone;
            IsHotelQuote = obj.IsHotelQuote;
            Refundable = obj.Refundable;
            HotelCode = obj.HotelCode;
            Meal = obj.Meal;
            PriceFrom = obj.PriceFrom;
            Is_InPolicy = obj.Is_InPolicy;
            HotelCategory = obj.HotelCategory;
            HotelName = obj.HotelName;
            HotelDescription = obj.HotelDescription;
            HotelChainCode = obj.HotelChainCode;
            HotelChainName = obj.HotelChainName;
            ManualSupplier = obj.ManualSupplier;
            Latitude = obj.Latitude;
            Longitude = obj.Longitude;
            Distance = obj.Distance;
            Thumb_Image = obj.Thumb_Image;
            // new List<T> throws on a null source, hence the null test. A copy of a five-image
            // collection is a new five-item list, so removing an image from it leaves the source
            // with five.
            ImageCollection = obj.ImageCollection == null ? null : new List<ImageData>(obj.ImageCollection);
            // The amenity dictionaries are copied into new dictionaries that compare keys with the
            // default string comparer, whatever comparer the source dictionary was built with.
            AmenitiesList = obj.AmenitiesList == null ? null : new Dictionary<string, string>(obj.AmenitiesList);
            AmenitiesWithImageList = obj.AmenitiesWithImageList == null ? null : new Dictionary<string, string>(obj.AmenitiesWithImageList);
            RoomTypeName = obj.RoomTypeName;
            PropertyType = obj.PropertyType;
            Address = obj.Address;
            Location = obj.Location;
            FirstLocation = obj.FirstLocation;
            HotelCityCode = obj.HotelCityCode;
            HotelCountryCode = obj.HotelCountryCode;
            HotelDestinationCode = obj.HotelDestinationCode;
            PreferedNo = obj.PreferedNo;
            Is_OutPolicy = obj.Is_OutPolicy;
            NightPriceWithTax = obj.NightPriceWithTax;
            NightPriceWithoutTax = obj.NightPriceWithoutTax;
            Is_DisableSFinResellHotel = obj.Is_DisableSFinResellHotel;
            HotelcityId = obj.HotelcityId;
            HotelcountryId = obj.HotelcountryId;
            CouponCode = obj.CouponCode;
            CouponAmount = obj.CouponAmount;
            isCouponCodeapplied = obj.isCouponCodeapplied;
            GrossServiceFee = obj.GrossServiceFee;
            OrginalGrossServiceFee = obj.OrginalGrossServiceFee;
            MarkupFee = obj.MarkupFee;
            AdditionalFee = obj.AdditionalFee;
            AutoDiscount = obj.AutoDiscount;
            CurrencyCode = obj.CurrencyCode;
            GiataHotelId = obj.GiataHotelId;
            ParentGiataHotelId = obj.ParentGiataHotelId;
            GiataPrice = obj.GiataPrice;
            ApprovalRuleId = obj.ApprovalRuleId;
            AgencyFee = obj.AgencyFee;
            ManualDiscount = obj.ManualDiscount;
            SubAgentFee = obj.SubAgentFee;
            SereviceFee = obj.SereviceFee;
            OrignalPrice = obj.OrignalPrice;
            // RateBasisList, Images and ImageData follow the same null-checked new-list copy. A
            // property added to the class needs a matching line here, or copies keep it at its
            // default.
            RateBasisList = obj.RateBasisList == null ? null : new List<RateBasis>(obj.RateBasisList);
            SequenceNo = obj.SequenceNo;
            DmcHotelId = obj.DmcHotelId;
            Images = obj.Images == null ? null : new List<string>(obj.Images);
            ImageData = obj.ImageData == null ? null : new List<ImageData>(obj.ImageData);
            FavouriteTripId = obj.FavouriteTripId;
            IsFavourite = obj.IsFavourite;
            OrignalSereviceFee = obj.OrignalSereviceFee;
            Is_Preferred = obj.Is_Preferred;
            QuotationDetailId = obj.QuotationDetailId;
        }
    }
}
