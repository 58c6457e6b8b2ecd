/*
 * Serializable data classes for a hotel room-detail result: the outer result holds a hotel search
 * result, a list of rooms and nested results of its own type, and each room holds child and
 * room-type lists. Every class has an empty constructor and a copy constructor. The outer copy
 * constructor builds new objects for the hotel detail, each room and each nested result. The room
 * copy constructor builds new lists but reuses their elements, and it shares the child-age array.
 * Passing null to any copy constructor throws a NullReferenceException, because the source's
 * members are read without a check.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalviNex.Hotel
{
    [Serializable]
    public class ImageData
    {
        public string URL { get; set; }
        public string Alt { get; set; }
        public string Url1 { get; set; }
        public ImageData()
        {

        }
        /// <summary>
        /// Copies the three string properties; strings are immutable, so sharing their references
        /// gives an independent copy.
        /// </summary>
        public ImageData(ImageData ObjImageData)
        {

            URL = ObjImageData.URL;
            Alt = ObjImageData.Alt;
            Url1 = ObjImageData.Url1;


        }

    }

    /// <summary>
    /// Result for one hotel's rooms, which can nest further results of the same type.
    /// </summary>
    [Serializable()]
    public class Hotel_RoomDetail_Result

    {

        #region Property
        public Hotel_Search_Result HotelDetail { get; set; }
        public List<RoomDetail> RoomList { get; set; }

        public int HotelResultId { get; set; }
        public string Currentsupplier { get; set; }
        public string CurrentHotelCode { get; set; }

        /// <summary>
        /// Nested results of this same type; the copy constructor walks them recursively and stops
        /// at any instance whose list is null.
        /// </summary>
        public List<Hotel_RoomDetail_Result> hotel_RoomDetail_Results { get; set; }


        #endregion


        #region Constructor used to set default value

        public Hotel_RoomDetail_Result()
        {

        }

        #endregion

        #region Constructor used to set Hotel_RoomDetail_Result Class value
        /// <summary>
        /// Deep copy of the hotel detail, the rooms and the nested results, with the three scalar
        /// fields copied directly; each null source member is skipped and stays null in the copy.
        /// </summary>
        public Hotel_RoomDetail_Result(Hotel_RoomDetail_Result ObjHotel_RoomDetail_Result)
        {
            
            HotelResultId = ObjHotel_RoomDetail_Result.HotelResultId;
            Currentsupplier = ObjHotel_RoomDetail_Result.Currentsupplier;
            CurrentHotelCode = ObjHotel_RoomDetail_Result.CurrentHotelCode;
            if (ObjHotel_RoomDetail_Result.HotelDetail != null)
            {
                // Uses the copy constructor of Hotel_Search_Result, so the copy does not share the
                // hotel detail object with the source.
                HotelDetail = new Hotel_Search_Result(ObjHotel_RoomDetail_Result.HotelDetail);
            }

            if (ObjHotel_RoomDetail_Result.RoomList != null)
            {
                List<RoomDetail> temp_RoomDetail = new List<RoomDetail>();
                // Count() on a List reads its Count property; index access keeps the original room
                // order in the new list.
                for (int i = 0; i < ObjHotel_RoomDetail_Result.RoomList.Count(); i++)
                {
                    // Each room is copied through RoomDetail's copy constructor, so a source with
                    // 2 rooms yields a new list holding 2 new RoomDetail objects, and editing a
                    // room in the copy leaves the source unchanged.
                    temp_RoomDetail.Add(new RoomDetail(ObjHotel_RoomDetail_Result.RoomList[i]));
                }
                RoomList = temp_RoomDetail;
            }
            if (ObjHotel_RoomDetail_Result.hotel_RoomDetail_Results != null)
            {
                List<Hotel_RoomDetail_Result> temp_Hotel_RoomDetail_Result = new List<Hotel_RoomDetail_Result>();
                for (int i = 0; i < ObjHotel_RoomDetail_Result.hotel_RoomDetail_Results.Count(); i++)
                {
                    // Recursive call; each level copies its own rooms and hotel detail before
                    // descending into its nested list.
                    temp_Hotel_RoomDetail_Result.Add(new Hotel_RoomDetail_Result(ObjHotel_RoomDetail_Result.hotel_RoomDetail_Results[i]));
                }
                hotel_RoomDetail_Results = temp_Hotel_RoomDetail_Result;
            }
        }
        #endregion


        public string SetPolicyInHotelDetail { get; set; }
    }
    /// <summary>
    /// One requested room: occupancy, child ages, offered room types and supplier-specific
    /// references.
    /// </summary>
    [Serializable()]

    public class RoomDetail
    {
        #region Property
        public short RoomId { get; set; }

        public string Description { get; set; }

        public short NumberOfAdult { get; set; }

        public short NumberOfChild { get; set; }

        public bool IsTwinBed { get; set; }

        public int[] ChildAge { get; set; }
        public string irixpakagecode { get; set; }
        public string irixroomcode { get; set; }


        public List<ChildDetail> ChildList { get; set; }
        public List<RoomType> RoomTypeList { get; set; }

        public List<RoomType> TempRoomTypeList { get; set; }

        public bool checkTempRoomTypeList { get; set; }

        public int GTA_NoOfCots { get; set; }
        public int GTA_NoOfExtraBeds { get; set; }

        public string WebAPIValue { get; set; }

        public int PreRoomid { get; set; }

        public string PreParentRoomid { get; set; }

        public decimal PreRoomprice { get; set; }

        public string PreRoomDesc { get; set; }

        public string PreRoomValue { get; set; }

        public decimal PreRoomOriginalPrice { get; set; }

        public string IrixHotel_offerId { get; set; }
        public string IrixHotel_packageToken { get; set; }

        public string Expedia_BookingURL { get; set; }

        public string DidaTravel_ReferenceNo { get; set; }

        #endregion

        #region Constructor used to set default value

        public RoomDetail()
        {

        }

        #endregion  


        #region Constructor used to set RoomDetail Class value
        /// <summary>
        /// Copies the scalar fields directly and rebuilds the child and room-type lists; a null
        /// list in the source stays null.
        /// </summary>
        public RoomDetail(RoomDetail ObjRoomDetail)
        {

            RoomId = ObjRoomDetail.RoomId;
            Description = ObjRoomDetail.Description;
            NumberOfAdult = ObjRoomDetail.NumberOfAdult;
            NumberOfChild = ObjRoomDetail.NumberOfChild;
            IsTwinBed = ObjRoomDetail.IsTwinBed;
            // Only the array reference is copied, so a change to an element is seen through both
            // objects.
            ChildAge = ObjRoomDetail.ChildAge;
            irixpakagecode = ObjRoomDetail.irixpakagecode;
            irixroomcode = ObjRoomDetail.irixroomcode;
            // The new list holds the same ChildDetail objects, so adding or removing children in
            // the copy leaves the source alone, but changing a child's Age affects both.
            if (ObjRoomDetail.ChildList != null)
            {
                List<ChildDetail> temp_ChildDetail = new List<ChildDetail>();
                for (int i = 0; i < ObjRoomDetail.ChildList.Count(); i++)
                {
                    temp_ChildDetail.Add(ObjRoomDetail.ChildList[i]);
                }
                ChildList = temp_ChildDetail;
            }
            // As with children, the list is new but the RoomType elements are shared with the
            // source.
            if (ObjRoomDetail.RoomTypeList != null)
            {
                List<RoomType> temp_RoomType = new List<RoomType>();
                for (int i = 0; i < ObjRoomDetail.RoomTypeList.Count(); i++)
                {
                    temp_RoomType.Add(ObjRoomDetail.RoomTypeList[i]);
                }
                RoomTypeList = temp_RoomType;
            }


            GTA_NoOfCots = ObjRoomDetail.GTA_NoOfCots;
                GTA_NoOfExtraBeds = ObjRoomDetail.GTA_NoOfExtraBeds;

                WebAPIValue = ObjRoomDetail.WebAPIValue;

                PreRoomid = ObjRoomDetail.PreRoomid;
                PreParentRoomid = ObjRoomDetail.PreParentRoomid;

                PreRoomprice = ObjRoomDetail.PreRoomprice;
                PreRoomDesc = ObjRoomDetail.PreRoomDesc;
                PreRoomValue = ObjRoomDetail.PreRoomValue;
                PreRoomOriginalPrice = ObjRoomDetail.PreRoomOriginalPrice;


                IrixHotel_offerId = ObjRoomDetail.IrixHotel_offerId;
                IrixHotel_packageToken = ObjRoomDetail.IrixHotel_packageToken;

                Expedia_BookingURL = ObjRoomDetail.Expedia_BookingURL;
                DidaTravel_ReferenceNo = ObjRoomDetail.DidaTravel_ReferenceNo;
            
            



        }
        #endregion
    }


    [Serializable()]
    public class ChildDetail
    {
        #region Property
        public short Age { get; set; }

        #endregion

        #region Constructor used to set default value
        public ChildDetail()
        {

        }
        #endregion

        #region Constructor used to set ChildDetail Class value
        /// <summary>
        /// Copies the single Age value, giving a fully independent child.
        /// </summary>
        public ChildDetail(ChildDetail ObjChildDetail)
        {
            Age = ObjChildDetail.Age;


        }
        #endregion

    }
}
