/*
 * Holds one dated quantity row with Total, AddedQty and UsedQty; nothing derives Total from the
 * other two.
 */
using System;

namespace MELTAFEN.Models
{
    public class spGetAllDateByCms_Package_InOutMasterResult
    {
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<int> Total { get; set; }
        public Nullable<int> AddedQty { get; set; }
        public Nullable<int> UsedQty { get; set; }
    }
}
