/*
 * Adds a public Result string to its base type; as an auto-property it reads null until assigned.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class usp_GetHotelCityCountryCode_Result : global::MELTAFEN.Models.usp_GetHotelCityCountryCodeResult
    {
        #region Extensibility Method Definitions
        #endregion

        public string Result
        {
            get;
            set;
        }
        
    }
}
