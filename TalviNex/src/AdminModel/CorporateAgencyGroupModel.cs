/*
 * Plain holder for a named group with arrays of selected corporate and subagency values.
 */
using System;

namespace TalviNex.AdminModel
{
    public class CorporateAgencyGroupModel
    {
        public int GroupID { get; set; }
        public string GroupName { get; set; }
        public string[] Selected_Corporate { get; set; }
        public string[] SubAgency { get; set; }
    }
}
