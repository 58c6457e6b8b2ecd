/*
 * Records an extra person attached to a booking: identity, document, contact and relationship
 * details, optional hotel room and service links, and who reported the entry and when. All values
 * are plain stored properties, and the Booking reference is a virtual BookMaster set independently
 * of BookingId.
 */
using System;

#nullable disable

namespace MELTAFEN.Models
{
    public class BookTROtherPaxDetails
    {
        public int BookTROtherPaxId { get; set; }
        public int? BookingId { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Gender { get; set; }
        public int? CivilID { get; set; }
        public string DocumentNumber { get; set; }
        public string RelationShip { get; set; }
        public DateTime? DOB { get; set; }
        public string DocumentNationality { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string CostCentreName { get; set; }
        public bool IsTakaFulPush { get; set; }
        public int? HotelRoomNo { get; set; }
        public int? ServiceId { get; set; }
        public int? ServiceItemId { get; set; }
        public int? ReportedBy { get; set; }
        public DateTime? ReportedDate { get; set; }
        /// <summary>
        /// Stored apart from FirstName and LastName; nothing here fills it from them.
        /// </summary>
        public string FullName { get; set; }

        public virtual BookMaster Booking { get; set; }
    }
}
