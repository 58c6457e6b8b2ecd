/*
 * One row of spGetSearchByService: a booking type and its search count, returned as text.
 */
namespace ELVALIO
{
    public partial class spGetSearchByService_Result
    {
        public string BookingType { get; set; }
        public string SearchCount { get; set; }
    }
}
