namespace TalviNex
{
    /// <summary>
    /// StringValue gives the text shown for each visa duration; the numbers are fixed explicitly.
    /// </summary>
    public enum En_ApplyForNoOfDays
    {
        /// <summary>
        /// 30 Days Visit Visa
        /// </summary>
        [StringValue("30 Days Visit Visa")]
        Days_30 = 0,
        /// <summary>
        ///  60 Days Visit Visa
        /// </summary>
        [StringValue("60 Days Visit Visa")]
        Days_60=1,
        /// <summary>
        ///  30 Days Visit Visa Emergency Service
        /// </summary>
        [StringValue("30 Days Visit Visa Emergency Service")]
        Days_30E =2,
        /// <summary>
        /// 2 Year Work Visa
        /// </summary>
        [StringValue("2 Year Work Visa")]
        Years_2 = 3
    }
}
