namespace TalviNex
{
    public enum En_Hotel_FilterRuleTypes
    {
        /// <summary>
        /// Country is 0.
        /// </summary>
        Country, City, Airport, MandatoryCity, MandatoryAirport
    }
}
