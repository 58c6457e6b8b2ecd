using System.Linq;

namespace TalviNex
{
    public enum En_Air_ServiceRuleTypes
    {
        /// <summary>
        /// All is 0; the types from Country onward are numbered in declaration order.
        /// </summary>
        All,
        Country, City, Airlines, ValidatingAirlines, FareClass, FareBasis, SourceCountry, ViaCountry, SourceCity, ViaCity, CouponCode, DealCode, 
        /// <summary>
        /// for visa service charge
        /// </summary>
        VisaType,
        /// <summary>
        /// for visa type with country
        /// </summary>
        VisaTypeWithCountry,
        /// <summary>
        /// for visa type list visa code
        /// </summary>
        VisaTypeListVisaCode,
        /// <summary>
        ///  Gdfraa Status Code For visa
        /// </summary>
        gdfra_Status,
        /// <summary>
        /// for brandlist
        /// </summary>
        Brandlst,
        /// <summary>
        /// for visa service charge
        /// </summary>
        Suppliers,
        /// <summary>
        /// for HAJJ SuperVisa service
        /// </summary>
        AirportName,
        /// <summary>
        /// Values are implicit, so new members belong at the end to keep stored numbers.
        /// </summary>
        VisaDocumentType,
        /// <summary>
        /// Branch follows VisaDocumentType; inserting before it would renumber DisplaySupplierName.
        /// </summary>
        Branch,
        /// <summary>
        /// DisplaySupplierName for Get Supplier Name Other Then Source from database
        /// </summary>
        DisplaySupplierName,
        General,
        Route,
        Site,
        Nationality,
        Domestic,
        International,
        FareRule,
        FareClassRule,
        AIRLINES,
        Airline,
        ValidatingAirline,
        pricealertSuplier,
        SKY_AirportList,
        Visa,
        Brand,
        VisaTypeForVisaCode,
        gdfra_VisaDocumentTypes,
        MultiSupplier,
        FareBasisCode
    }  
}
