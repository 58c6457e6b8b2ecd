/*
 * Re-exposes the base row's CityId and CountryId as plain ints, reading and writing straight
 * through to the base members without fields of its own.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class usp_GetCityCountryId_Result : global::MELTAFEN.Models.usp_GetCityCountryIdResult
    {
        #region Extensibility Method Definitions
        #endregion

        public int CityId
        {
            get { return base.CityId; }
            set { base.CityId = value; }
        }

        /// <summary>
        /// Reads 0 where the row's country id is NULL.
        /// </summary>
        public int CountryId
        {
            get { return base.CountryId ?? 0; }
            // Assigning an int here can never store null in the base value.
            set { base.CountryId = value; }
        }

    }
}
