/*
 * Two plain data holders for the Users area. ActiveSession records one session: its user, the
 * module and page last visited, and when that was. ApprovalProcessModel describes an approval
 * process. For each of three levels (first, intermediate and final) it keeps a time value, an
 * action code and an email flag. It also holds a grid of boolean switches. Neither class has
 * behavior; callers set and read the values.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.Users
{
    /// <summary>
    /// A user is identified twice, by UserName and by UserId. Nothing in this class keeps the two
    /// in step.
    /// </summary>
    public class ActiveSession
    {
        public string SessionId { get; set; }
        public string UserName { get; set; }
        public string Module { get; set; }
        public string CurrentPage { get; set; }
        public string CurrentPageURL { get; set; }
        /// <summary>
        /// DateTime is not nullable, so a session that was never stamped reads as
        /// DateTime.MinValue, not null.
        /// </summary>
        public DateTime LastAccessOn { get; set; }
        public string ExtNo { get; set; }
        /// <summary>
        /// An unset UserId reads as 0.
        /// </summary>
        public int UserId { get; set; }
    }
    public class ApprovalProcessModel
    {
        public int ApprovalProcessId { get; set; }
        public int CorporateId { get; set; }
        public string ApprovalProcessName { get; set; }
        public string ApprovalProcessFlow { get; set; }       
        /// <summary>
        /// Type is an int and is never null. The Required check alone therefore passes even when
        /// Type is left at its default of 0.
        /// </summary>
        [Required]
        public int Type { get; set; }
        /// <summary>
        /// Each level has three fields: a float time, an int action code and a bool email flag. The
        /// intermediate and final levels below repeat this pattern.
        /// </summary>
        public float FirstLevelAprlTime { get; set; }
        public int ViolatingFirstLevelAprlAction { get; set; }
        public bool ViolatingFirstLevelAprlemail { get; set; }
        public float IntermediateLevelAprlTime { get; set; }
        public int ViolatingIntermediateLevelAprlAction { get; set; }
        public bool ViolatingIntermediateLevelAprlEmail { get; set; }
        public float FinalLevelAprlTime { get; set; }
        public int ViolatingFinalLevelAprlAction { get; set; }
        public bool ViolatingFinalLevelAprlEmail { get; set; }
        /// <summary>
        /// The switches below form eight groups of seven. The groups are Issue_TA, Reject_TA,
        /// Reject_Final, Reject_First, Reject_Intermediate, Approved_Final, Approved_First and
        /// Approved_intermediate. Each group ends in the same seven suffixes: CreateBooking,
        /// AllTravelers, FirstTravelers, CorporateConsultant, AllUser, Final and First.
        /// </summary>
        public Boolean TR_Issue_TA_CreateBooking { get; set; }
        public Boolean TR_Issue_TA_AllTravelers { get; set; }
        public Boolean TR_Issue_TA_FirstTravelers { get; set; }
        public Boolean TR_Issue_TA_CorporateConsultant { get; set; }
        public Boolean TR_Issue_TA_AllUser { get; set; }
        public Boolean TR_Issue_TA_Final { get; set; }
        public Boolean TR_Issue_TA_First { get; set; }
        public Boolean TR_Reject_TA_CreateBooking { get; set; }
        public Boolean TR_Reject_TA_AllTravelers { get; set; }
        public Boolean TR_Reject_TA_FirstTravelers { get; set; }
        public Boolean TR_Reject_TA_CorporateConsultant { get; set; }
        public Boolean TR_Reject_TA_AllUser { get; set; }
        public Boolean TR_Reject_TA_Final { get; set; }
        public Boolean TR_Reject_TA_First { get; set; }
        public Boolean TR_Reject_Final_CreateBooking { get; set; }
        public Boolean TR_Reject_Final_AllTravelers { get; set; }
        public Boolean TR_Reject_Final_FirstTravelers { get; set; }
        public Boolean TR_Reject_Final_CorporateConsultant { get; set; }
        public Boolean TR_Reject_Final_AllUser { get; set; }
        public Boolean TR_Reject_Final_Final { get; set; }
        public Boolean TR_Reject_Final_First { get; set; }
        public Boolean TR_Reject_First_CreateBooking { get; set; }
        public Boolean TR_Reject_First_AllTravelers { get; set; }
        public Boolean TR_Reject_First_FirstTravelers { get; set; }
        public Boolean TR_Reject_First_CorporateConsultant { get; set; }
        public Boolean TR_Reject_First_AllUser { get; set; }
        public Boolean TR_Reject_First_Final { get; set; }
        public Boolean TR_Reject_First_First { get; set; }
        public Boolean TR_Reject_Intermediate_CreateBooking { get; set; }
        public Boolean TR_Reject_Intermediate_AllTravelers { get; set; }
        public Boolean TR_Reject_Intermediate_FirstTravelers { get; set; }
        public Boolean TR_Reject_Intermediate_CorporateConsultant { get; set; }
        public Boolean TR_Reject_Intermediate_AllUser { get; set; }
        public Boolean TR_Reject_Intermediate_Final { get; set; }
        public Boolean TR_Reject_Intermediate_First { get; set; }
        public Boolean TR_Approved_Final_CreateBooking { get; set; }
        public Boolean TR_Approved_Final_AllTravelers { get; set; }
        public Boolean TR_Approved_Final_FirstTravelers { get; set; }
        public Boolean TR_Approved_Final_CorporateConsultant { get; set; }
        public Boolean TR_Approved_Final_AllUser { get; set; }
        public Boolean TR_Approved_Final_Final { get; set; }
        public Boolean TR_Approved_Final_First { get; set; }
        public Boolean TR_Approved_First_CreateBooking { get; set; }
        public Boolean TR_Approved_First_AllTravelers { get; set; }
        public Boolean TR_Approved_First_FirstTravelers { get; set; }
        public Boolean TR_Approved_First_CorporateConsultant { get; set; }
        public Boolean TR_Approved_First_AllUser { get; set; }
        public Boolean TR_Approved_First_Final { get; set; }
        public Boolean TR_Approved_First_First { get; set; }
        /// <summary>
        /// This group spells intermediate in lower case, unlike the Reject_Intermediate group. Any
        /// code that matches these properties by exact name must use that spelling.
        /// </summary>
        public Boolean TR_Approved_intermediate_CreateBooking { get; set; }
        public Boolean TR_Approved_intermediate_AllTravelers { get; set; }
        public Boolean TR_Approved_intermediate_FirstTravelers { get; set; }
        public Boolean TR_Approved_intermediate_CorporateConsultant { get; set; }
        public Boolean TR_Approved_intermediate_AllUser { get; set; }
        public Boolean TR_Approved_intermediate_Final { get; set; }
        public Boolean TR_Approved_intermediate_First { get; set; }
    }
}
