namespace TalviNex
{
    public enum En_Air_FilterRuleTypes
    {
        /// <summary>
        /// Appending new rule types keeps the existing numbers unchanged.
        /// </summary>
        Country, City, Airport, Airlines, MandatoryCity, MandatoryAirport,MandatoryFromCity,FareBasis
    }  
}
