/*
 * Holds one insured passenger's name, price, reference and sold flag, with the end and sales dates
 * kept as unparsed strings.
 */
namespace TalviNex.BookingInsurance
{
    public class BookingInsurancePassengerDetails
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public decimal ProductPrice { get; set; }
        public string InsuranceEndDate { get; set; }

        public string ReferenceId { get; set; }
        public string SalesDate { get; set; }

        public bool sold { get; set; }
    }
}
