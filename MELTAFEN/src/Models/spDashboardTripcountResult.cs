/*
 * Holds two nullable counts, with hotel and without hotel, and derives no total from them.
 */
using System;

namespace MELTAFEN.Models
{
    public class spDashboardTripcountResult
    {
        public Nullable<int> withhotelcount { get; set; }
        public Nullable<int> withouthotelcount { get; set; }
    }
}
