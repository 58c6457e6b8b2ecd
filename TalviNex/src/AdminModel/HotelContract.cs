/*
 * Holds one room contract for a hotel: the room, an optional date range, a quantity, a type and
 * booking flags. It also carries audit fields and two dropdown lists for an edit form.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.AdminModel
{
    public class HotelContract
    {
        public int RoomContractId { get; set; }

        [Required]
        public int Hotel_Id { get; set; }

        /// <summary>
        /// Being nullable, HotelRoomId and Quantity fail [Required] when left empty, since that
        /// check rejects null.
        /// </summary>
        [Required]
        public int? HotelRoomId { get; set; }

        public DateTime? FromDate { get; set; }

        public DateTime? ToDate { get; set; }

        [Required]
        public int? Quantity { get; set; }

        [Required]
        public string Type { get; set; }

        public bool IsAllowOnHoldBooking { get; set; }

        public bool IsAllowOnlyAllDateBooking { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedOn { get; set; }

        public string ModifiedBy { get; set; }

        public DateTime? ModifiedOn { get; set; }


        /// <summary>
        /// Option lists for the hotel and room dropdowns, built from the MVC SelectListItem type.
        /// </summary>
        public IEnumerable<SelectListItem> Hotellst { get; set; }
        public IEnumerable<SelectListItem> HotelRoomlst { get; set; }

    }
}
