/*
 * Holds one row of a per-company spend breakdown across flights, hotels, MeetGreet and insurance.
 * For each it carries a count, a cost and an average, plus insurance days and the average cost per
 * day. Every member is nullable, so empty cells bind as null. Column attributes name the result
 * columns whose names hold spaces.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;
public class RPT_Corporate_BreakDownResult
    {
        public String? Company { get; set; }

        [Column("Flight Trip Taken")]
        public int? FlightTripTaken { get; set; }

        [Column("Flight Cost")]
        public decimal? FlightCost { get; set; }

        [Column("Flight Average Trip Cost")]
        public decimal? FlightAverageTripCost { get; set; }

        [Column("Hotel Actual Nights")]
        public int? HotelActualNights { get; set; }

        [Column("Hotel Total Amount")]
        public decimal? HotelTotalAmount { get; set; }

        [Column("Hotel Average Cost")]
        public decimal? HotelAverageCost { get; set; }

        [Column("MeetGreet Booked")]
        public int? MeetGreetBooked { get; set; }

        [Column("MeetGreet Cost")]
        public decimal? MeetGreetCost { get; set; }

        [Column("MeetGreet Average Cost")]
        public decimal? MeetGreetAverageCost { get; set; }

        [Column("Insurance Booked")]
        public int? InsuranceBooked { get; set; }

        [Column("Insurance Cost")]
        public decimal? InsuranceCost { get; set; }

        /// <summary>
        /// Counts and nights are nullable ints, while the averages are nullable decimals. Averages
        /// can therefore keep fractions: 7 days over 2 bookings is held as 3.5.
        /// </summary>
        [Column("Insurance No of Days")]
        public int? InsuranceNoofDays { get; set; }

        [Column("Insurance Average No of Days")]
        public decimal? InsuranceAverageNoofDays { get; set; }

        [Column("Insurance Average Cost Per Day")]
        public decimal? InsuranceAverageCostPerDay { get; set; }
    }
