/*
 * Holds the form data for a travel agent registration and for a registered-user lookup, with
 * data-annotation attributes that MVC model validation checks when the object is bound.
 * TravelAgentRegistration keeps agency and contact details, login credentials, a hotel resale
 * offer and a flight resale offer in one flat object. When the whole object is validated, every
 * [Required] member in all of these groups must be filled. Requesteduser carries the identifier of
 * one registration plus two flags about it.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using MELTAFEN.Models;
using TalviNex.TripPlanner;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace ZendeFen.Models
{
    public class TravelAgentRegistration
    {
        [Required]
        public string RequestFor { get; set; }

        [Required]
        public string AgencyName { get; set; }

        [Required]
        public string AgencyEmail { get; set; }

        [Required]
        public string Title { get; set; }
        [Required]
        public string FirstName { get; set; }

        [Required]
        public string LastName { get; set; }

        /// <summary>
        /// These members carry no attributes, so they may be left null. The expiry date is a
        /// nullable DateTime, so a missing value stays null rather than DateTime.MinValue.
        /// </summary>
        public string CountryCode { get; set; }
        public string CityCode { get; set; }
        public string CompanyRegNo { get; set; }
        public DateTime? CompanyRegNoExpiryDate { get; set; }

        [Required]
        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]
        public string Email { get; set; }

        [Required]
        public string UserName { get; set; }

        /// <summary>
        /// Password and ConfirmPassword are each only required; no attribute here compares the two.
        /// </summary>
        [Required]
        public string Password { get; set; }

        [Required]
        public string ConfirmPassword { get; set; }

        /// <summary>
        /// Only digits pass, so "0501234567" is accepted while "+971 50" is rejected for its plus
        /// sign and space.
        /// </summary>
        [Required]
        [RegularExpression(@"^\d+$")]
        public string PhoneNumber { get; set; }

        [Required]
        public string Sell_HotelName { get; set; }

        [Required]
        public string Sell_HotelCity { get; set; }

        [Required]
        public string Sell_HotelRoomType { get; set; }

        public string Sell_HotelMealBasis { get; set; }

        /// <summary>
        /// The check-in and check-out dates are plain strings, so no date format is enforced here.
        /// </summary>
        [Required]
        public string Sell_HotelCheckInDate { get; set; }

        [Required]
        public string Sell_HotelCheckOutDate { get; set; }

        /// <summary>
        /// This is a nullable decimal, so [Required] can reject a missing price; a plain decimal
        /// would silently default to 0.
        /// </summary>
        [Required]
        public decimal? MinimumSellPrice { get; set; }

        public string Sell_OtherPricingCondition { get; set; }
        public string PricingType { get; set; }

        [Required]
        [RegularExpression(@"^\d+$")]
        public int? Sell_MaximumAdult { get; set; }
        public int? Sell_MaximumChild { get; set; }
        public int? Sell_MaxAgeofChildAllowded { get; set; }
        public string Resell_ServiceAttchment { get; set; }


        [Required]
        public string ResellFlight_NoofTickets { get; set; }

        [Required]
        public string ResellFlight_Airline { get; set; }

        [Required]
        public string ResellFlight_Class { get; set; }

        /// <summary>
        /// This defaults to false when the form does not post it.
        /// </summary>
        public bool ResellFlight_IsRoundtrip { get; set; } = false;

        [Required]
        public string ResellFlight_Source { get; set; }

        [Required]
        public string ResellFlight_Destination { get; set; }

        [Required]
        public string ResellFlight_DeptDate { get; set; }

        [Required]
        public string ResellFlight_DeptTime { get; set; }

        [Required]
        public string ResellFlight_ArrivalDate { get; set; }

        [Required]
        public string ResellFlight_ArrivalTime { get; set; }

        /// <summary>
        /// Only digits pass, so "0123" is accepted and "AB123" is rejected.
        /// </summary>
        [Required]
        [RegularExpression(@"^\d+$")]
        public string ResellFlight_FlightNo { get; set; }

        /// <summary>
        /// The return-leg members carry [Required] whatever ResellFlight_IsRoundtrip holds, so
        /// validation expects them even when that flag is false.
        /// </summary>
        [Required]
        public string ResellFlight_ReturnDeptDate { get; set; }

        [Required]
        public string ResellFlight_ReturnDeptTime { get; set; }

        [Required]
        public string ResellFlight_ReturnArrivalDate { get; set; }

        [Required]
        public string ResellFlight_ReturnArrivalTime { get; set; }

        [Required]
        public string ResellFlight_ReturnFlightNo { get; set; }

        /// <summary>
        /// Only letters and digits pass, so "30KG" is accepted and "30 KG" is not. There is no
        /// [Required], so null passes.
        /// </summary>
        [RegularExpression(@"^[a-zA-Z0-9]+$")]
        public string ResellFlight_Baggage { get; set; }
        public string ResellFlight_NoofStop { get; set; }

        [Required(ErrorMessage = "Please accept terms of services")]
        public bool AcceptTermsOfService { get; set; }
        public string Resellservicetype { get; set; }
        public string IATACode { get; set; }
        public string GDSCode { get; set; }
        public string BranchesNo { get; set; }
        public string GoogleCaptchaToken { get; set; }
        public string GoogleCaptchaAction { get; set; }

    }
    public class Requesteduser
    {
        public string UserGroup { get; set; }

        /// <summary>
        /// RegistrationId is the only required member of Requesteduser.
        /// </summary>
        [Required]
        public string RegistrationId { get; set; }
        public string DuplicateSubagencyname { get; set; }
        public bool IsCustomerExists { get; set; }
    }
}
