using System;
using System.Collections.Generic;

namespace TalviNex.Quotation
{
    /// <summary>
    /// Custom class Quotation_HotelRoomDetails
    /// </summary>
    [Serializable]
    public partial class Quotation_HotelRoomDetails
    {
        /// <summary>
        /// Gets or sets the HotelRoomDetails.
        /// </summary>
        /// <value>
        /// The HotelRoomDetails.
        /// </value>
        public List<Quotation_RoomDetail> lstHotelRoomDetails { get; set; }
    }

    /// <summary>
    /// Custom class Quotation_RoomDetail
    /// </summary>
    [Serializable]
    public partial class Quotation_RoomDetail
    {
        /// <summary>
        /// Gets or sets the RoomNo.
        /// </summary>
        /// <value>
        /// The RoomNo.
        /// </value>
        public int RoomNo { get; set; }
        /// <summary>
        /// Gets or sets the RoomType.
        /// </summary>
        /// <value>
        /// The RoomType.
        /// </value>
        public string RoomType { get; set; }
        /// <summary>
        /// Gets or sets the Meals.
        /// </summary>
        /// <value>
        /// The Meals.
        /// </value>
        public string Meals { get; set; }
        /// <summary>
        /// Gets or sets the Transfer.
        /// </summary>
        /// <value>
        /// The Transfer.
        /// </value>
        public string Transfer { get; set; }
        /// <summary>
        /// Gets or sets the Price.
        /// </summary>
        /// <value>
        /// The Price.
        /// </value>
        public decimal Price { get; set; }
        /// <summary>
        /// Gets or sets the Rules.
        /// </summary>
        /// <value>
        /// The Rules.
        /// </value>
        public string Rules { get; set; }

        /// <summary>
        /// NoOfAdult and NoOfChild are counted per room, and nothing here ties them to RoomType or
        /// caps them. A room with zero of both is still a valid object.
        /// </summary>
        public int NoOfAdult { get; set; }

        /// <summary>
        /// Child count is a plain int with no range check, so a negative or zero value passes
        /// through unless the caller validates it.
        /// </summary>
        public int NoOfChild { get; set; }
    }
}
