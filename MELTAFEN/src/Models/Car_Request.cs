/*
 * Captures one car rental request: pick-up and drop-off places and times, car preferences, driver
 * details split into phone parts, the requester's IP address and an optional user.
 */
using System;

#nullable disable

namespace MELTAFEN.Models
{
    public class Car_Request
    {
        public int CarRequestId { get; set; }
        public string IPAddress { get; set; }
        public int? UserId { get; set; }
        public string PickUpLocation { get; set; }
        /// <summary>
        /// PickUpOn and DropOffOn are non-nullable, so an unset value reads DateTime.MinValue;
        /// nothing here checks that DropOffOn comes after PickUpOn.
        /// </summary>
        public DateTime PickUpOn { get; set; }
        public string DropOffLocation { get; set; }
        public DateTime DropOffOn { get; set; }
        public string PreferedCarCompanies { get; set; }
        public string CarClass { get; set; }
        public string CarType { get; set; }
        public string TransmissionType { get; set; }
        public string Title { get; set; }
        public string Gender { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime DOB { get; set; }
        public string Email { get; set; }
        public string Phone_CountryCode { get; set; }
        public string Phone_AreaCode { get; set; }
        public string Phone_PhoneNumber { get; set; }

        public virtual User User { get; set; }
    }
}
