/*
 * Holds quote counts by state plus totalquote; nothing here checks that the four counts add up to
 * totalquote.
 */
using System;

namespace MELTAFEN.Models
{
    public class spDashquotecountResult
    {
        public Nullable<int> Confirmedquote { get; set; }
        public Nullable<int> Lostquote { get; set; }
        public Nullable<int> Negotiatedquote { get; set; }
        public Nullable<int> Openquote { get; set; }
        public Nullable<int> totalquote { get; set; }
    }
}
