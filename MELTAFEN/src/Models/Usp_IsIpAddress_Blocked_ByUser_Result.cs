/*
 * Adds a public Result flag to its base type; as an auto-property it reads false until assigned.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class Usp_IsIpAddress_Blocked_ByUser_Result : global::MELTAFEN.Models.Usp_IsIpAddress_Blocked_ByUserResult
    {
        #region Extensibility Method Definitions
        #endregion

        public bool Result
        {
            get;
            set;
        }
        
    }
}
