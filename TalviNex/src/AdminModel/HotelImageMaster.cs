/*
 * Records one image path and description for a hotel, tied to a room by id and tagged with a type.
 */
using System;

namespace TalviNex.AdminModel
{
    public class HotelImageMaster
    {


        public int HotelImageId { get; set; }


        public string Type { get; set; }


        public int HotelId { get; set; }


        public int RoomId { get; set; }

        public string ImagePath { get; set; }

        public string Description { get; set; }

    }
}
