/*
 * Serializable record holding a room id, price text and description.
 */
using System;

namespace TalviNex.Hotel
{
    [Serializable]
    public class PreRoom
    {
        public int Roomid { get; set; }
        public string Roomprice { get; set; }
        public string RoomDesc { get; set; }
    }
}
