using System;

namespace TalviNex
{
    /// <summary>
    /// The service fees one leg collects, per kind of matching service rule (country, city,
    /// airline, fare class); the rule updaters write into the fields by reference.
    /// </summary>
    [Serializable]
    public class ServiceRulePrices
    {
        public ServiceRuleFee CountryRule = new ServiceRuleFee();
        public ServiceRuleFee CityRule = new ServiceRuleFee();
        public ServiceRuleFee AirlinesRule = new ServiceRuleFee();
        public ServiceRuleFee FareClassRule = new ServiceRuleFee();
    }
}
