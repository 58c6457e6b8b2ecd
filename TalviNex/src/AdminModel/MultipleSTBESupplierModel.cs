/*
 * Stores one STBE supplier connection: authentication key, user name and password, search and
 * booking URLs, active and recursion-call flags, and create and modify audit fields.
 */
namespace TalviNex.AdminModel
{
    public class MultipleSTBESupplierModel
    {
        public int STP_ID { get; set; }
        public string STP_AuthenticationKey { get; set; }
        public string STP_BookFlighturl { get; set; }
        public bool STP_IsActive { get; set; }
        public bool STP_RecursionsCallAllow { get; set; }
        public string STP_Password { get; set; }
        public string STP_SearchFlighturl { get; set; }
        public string STP_UserName { get; set; }
        public string ModifyBy { get; set; }
        /// <summary>
        /// The audit times here are strings, not DateTime values.
        /// </summary>
        public string ModifyOn { get; set; }
        public string ModifyIP { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string CreateIP { get; set; }
    }
}
