/*
 * Wraps a single nullable active-since date.
 */
using System;

namespace MELTAFEN.Models
{
    public class spGetAgencyActiveSinceDateResult
    {
        public Nullable<System.DateTime> Activedate { get; set; }
    }
}
