namespace TalviNex
{
    public enum En_DocumentName
    {
        /// <summary>
        /// ServiceVoucher is 0.
        /// </summary>
        ServiceVoucher, SalesSlip, Itinerary, TravelRequest
    }  
}
