/*
 * Property-only data types with no logic. QueMessageMenuData bundles a PCC and QueNo with two
 * lists: one of QueMessageTable summary rows and one of QueDetailsTable rows.
 */
using System.Collections.Generic;

namespace TalviNex.QueModel
{
    public class QueModel
    {
        public int QueID { get; set; }
        public string GDSName { get; set; }
        public int QueNumber { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
        public bool FilterbyRights { get; set; }
    }
    public class QueMessageMenuData
    {
        public string PCC { get; set; }
        public string QueNo { get; set; }
        /// <summary>
        /// Neither list is initialised here, so both stay null until a caller assigns them.
        /// </summary>
        public List<QueMessageTable> lstQueMessageTable { get; set; }
        public List<QueDetailsTable> lstQueDetailsTable { get; set; }
    }
    public class QueMessageTable
    {
        public string QueNo { get; set; }
        public string Description { get; set; }
        public int PNRCount { get; set; }
    }
    public class QueDetailsTable
    {
        public int SrNo { get; set; }
        public string PNRNo { get; set; }
        /// <summary>
        /// Both dates are plain strings, so their format is whatever the caller writes.
        /// </summary>
        public string QueDate { get; set; }
        public string BookDate { get; set; }
    }
}
