/*
 * Declares an empty body; every member used on it comes from the base type.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class Usp_Hotel_SearchLocation_List_Result : global::MELTAFEN.Models.Usp_Hotel_SearchLocation_ListResult
    {
        #region Extensibility Method Definitions
        #endregion

    }
}
