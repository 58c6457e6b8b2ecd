/*
 * Groups one room type's names, codes and per-supplier tokens with the list of RateBasis rate
 * options offered for it. The copy constructor copies each property from another RoomType and
 * gives the copy its own RateBasisList. The RateBasis objects in that list and the three
 * dictionaries stay shared with the source.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalviNex.Hotel
{
    /// <summary>
    /// Marked [Serializable] like RateBasis, whose instances it holds in RateBasisList.
    /// </summary>
    [Serializable]
    public class RoomType
    {
        public Int16 RunNo { get; set; }
        public string RoomTypeName { get; set; }
        public bool Combineroom { get; set; }
        public string RoomTypeCode { get; set; }
        public string irix_RoompackageCode { get; set; }
        public string TBO_RoomTypeCode { get; set; }//For TBO
        public string RatePlanCode { get; set; }
        public string RoomPurchaseToken { get; set; }
        public string RateCommentCode { get; set; }
        public bool Twin { get; set; }
        public int SmokingPreference { get; set; }
        /// <summary>
        /// A string property that shares its name with the Supplements class. Inside RoomType the
        /// bare name Supplements resolves to this property, so code here must write the class as
        /// TalviNex.Hotel.Supplements.
        /// </summary>
        public string Supplements { get; set; }
        /// <summary>
        /// The three dictionaries start as null; this class never creates them.
        /// </summary>
        public Dictionary<string, string> RoomTypeAmenitiesList { get; set; }
        public Dictionary<string, string> RoomTypeAmenitiesWithImageList { get; set; }
        public Dictionary<string, string> RoomTypeSpecialOfferList { get; set; }
        /// <summary>
        /// Null until assigned. The copy constructor gives a copy its own list only when the source
        /// list is non-null.
        /// </summary>
        public List<RateBasis> RateBasisList { get; set; }
        public string PackageID { get; set; }//For RIZ
        public string WTS_BookingString { get; set; }//For WTS
        public bool Commissionable { get; set; }//For Stuba
        public bool HotelManual_AllowOnHoldBooking { get; set; }//For Manual list on Hold then book            
        public int occupancyRefId { get; set; }//For Stuba
        public string Multiresien_RoomTypeCode { get; set; }//For Multiresien 
        public string IrixHotel_packageToken { get; set; }//For Irix Hotel
        public string IrixHotel_offerId { get; set; }//For Irix Hotel
        public string IrixHotel_RoomTypeCode { get; set; }//For Irix Hotel
        public string RezLive_TotalRate { get; set; }//For RezLive Hotel
        public string IrixHotel_ServiceId { get; set; }
        public string Hotelaat_RoomTypeCode { get; set; }//For Hotelaat Hotel
        public string Hotelaat_offerId { get; set; }//For Hotelaat Hotel
        public string Hotelaat_packageToken { get; set; }//For Hotelaat Hotel
        public string Hotelaat_ServiceId { get; set; }//For Hotelaat Hotel
        public bool PackageSelected { get; set; }//For Hotelaat Hotel
        public string HotelRack_TokenId { get; set; }//For HotelRack Hotel
        public string WithinEarth_Code { get; set; }//For WithinEarth Hotel
        public string GRN_GroupCode { get; set; }//For GRN Hotel
        public string GRN_RateKey { get; set; }//For GRN Hotel
        public string Almosafer_SearchId { get; set; }//For Almosafer Hotel
        public string Ibyta_TokenId { get; set; }//For Ibyta Hotel
        public string MultiSupplier { get; set; }//For MultiSupplier 
        public string MultiSupplierHotelCode { get; set; }//For MultiSupplier Hotel Code
        #region Constructor
        /// <summary>
        /// Leaves strings, dictionaries and RateBasisList null, numbers at zero and flags false.
        /// </summary>
        public RoomType()
        {
        }
        /// <summary>
        /// Reads ObjRoomType at once, so a null argument throws NullReferenceException. String and
        /// value properties are copied by assignment and need no cloning.
        /// </summary>
        public RoomType(RoomType ObjRoomType)
        {
            RunNo = ObjRoomType.RunNo;
            RoomTypeName = ObjRoomType.RoomTypeName;
            RoomTypeCode = ObjRoomType.RoomTypeCode;
            irix_RoompackageCode = ObjRoomType.irix_RoompackageCode;
            TBO_RoomTypeCode = ObjRoomType.TBO_RoomTypeCode;
            RatePlanCode = ObjRoomType.RatePlanCode;
            RoomPurchaseToken = ObjRoomType.RoomPurchaseToken;
            RateCommentCode = ObjRoomType.RateCommentCode;
            Twin = ObjRoomType.Twin;
            SmokingPreference = ObjRoomType.SmokingPreference;
            Supplements = ObjRoomType.Supplements;
            RoomTypeAmenitiesList = ObjRoomType.RoomTypeAmenitiesList;
            RoomTypeAmenitiesWithImageList = ObjRoomType.RoomTypeAmenitiesWithImageList;
            RoomTypeSpecialOfferList = ObjRoomType.RoomTypeSpecialOfferList;
            RezLive_TotalRate = ObjRoomType.RezLive_TotalRate;
            Hotelaat_RoomTypeCode = ObjRoomType.Hotelaat_RoomTypeCode;
            Hotelaat_offerId = ObjRoomType.Hotelaat_offerId;
            Hotelaat_packageToken = ObjRoomType.Hotelaat_packageToken;
            Hotelaat_ServiceId = ObjRoomType.Hotelaat_ServiceId;
            PackageSelected = ObjRoomType.PackageSelected;
            HotelRack_TokenId = ObjRoomType.HotelRack_TokenId;
            WithinEarth_Code = ObjRoomType.WithinEarth_Code;
            GRN_GroupCode = ObjRoomType.GRN_GroupCode;
            GRN_RateKey = ObjRoomType.GRN_RateKey;
            Almosafer_SearchId = ObjRoomType.Almosafer_SearchId;
            Ibyta_TokenId = ObjRoomType.Ibyta_TokenId;
            Combineroom = ObjRoomType.Combineroom;
            MultiSupplier = ObjRoomType.MultiSupplier;
            MultiSupplierHotelCode = ObjRoomType.MultiSupplierHotelCode;
            // Building a new list lets a copy add, remove or reorder rates without touching the
            // source's list. A null source list leaves this one null.
            if (ObjRoomType.RateBasisList != null)
            {
                List<RateBasis> LObjRateBasis = new List<RateBasis>();
                for (int i = 0; i < ObjRoomType.RateBasisList.Count(); i++)
                {
                    // Adds the same RateBasis instance rather than a new one, so changing a price
                    // on a rate reached through the copy also changes it in the source.
                    LObjRateBasis.Add(ObjRoomType.RateBasisList[i]);
                }
                RateBasisList = LObjRateBasis;
            }
            // The supplier-specific identifiers from here on are copied after the rate list. Each
            // assignment is independent, so their order carries no dependency.
            PackageID = ObjRoomType.PackageID;
            WTS_BookingString = ObjRoomType.WTS_BookingString;
            Commissionable = ObjRoomType.Commissionable;
            HotelManual_AllowOnHoldBooking = ObjRoomType.HotelManual_AllowOnHoldBooking;
            occupancyRefId = ObjRoomType.occupancyRefId;
            Multiresien_RoomTypeCode = ObjRoomType.Multiresien_RoomTypeCode;
            IrixHotel_packageToken = ObjRoomType.IrixHotel_packageToken;
            IrixHotel_offerId = ObjRoomType.IrixHotel_offerId;
            IrixHotel_RoomTypeCode = ObjRoomType.IrixHotel_RoomTypeCode;
            IrixHotel_ServiceId = ObjRoomType.IrixHotel_ServiceId;
        }
        #endregion
    }
}
