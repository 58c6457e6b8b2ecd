using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    /// <summary>
    /// Holds the two ids returned by the city and country lookup.
    /// </summary>
    public class usp_GetCityCountryId_Result : global::MELTAFEN.Models.usp_GetCityCountryIdResult
    {
        #region Extensibility Method Definitions
        #endregion

        /// <summary>
        /// Defaults to 0 when no row sets it.
        /// </summary>
        public int CityId
        {
            get;
            set;
        }

        public int CountryId
        {
            get;
            set;
        }

    }
}
