namespace TalviNex
{
    public enum En_BookingType
    {
        /// <summary>
        /// Implicit values; None is 14 and BackOffice is 15, so new members go at the end.
        /// </summary>
        Flight, Insurance, Hotel, MeetGreet, Package, DynamicPackage, ManualService, BookingInsurance, Visa, Tour, PaymentRequest, PaymentGateWay, TopUp, Activities,None, BackOffice,
        Bus,
        AppProduct,
        ServiceFee,
        MeetingGreeting
    }

    /// <summary>
    /// BookOnly is 0 and Issue is 1.
    /// </summary>
    public enum En_BookingTypeQC
    {
        BookOnly,
        Issue
    }
}
