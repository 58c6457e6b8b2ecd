/*
 * Holds one PG redirect: a required SearchId, an order number, an email, a type and an optional
 * request time.
 */
using System;

namespace MELTAFEN.Models
{
    public class PG_RedirectRecord
    {
        public int PGRedirectID { get; set; }
        public int SearchId { get; set; }
        public string PG_OrderNo { get; set; }
        public string PG_PaxEmailAddress { get; set; }
        public string PG_Type { get; set; }
        public DateTime? PG_RequestCallTime { get; set; }
    }
}
