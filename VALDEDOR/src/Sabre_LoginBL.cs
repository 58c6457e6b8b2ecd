/*
 * Reads settings rows: the single WS_Details record and the full Config table, each in its own
 * context.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR
{
    public static class Sabre_LoginBL
    {
        public static WS_Details FetchDefault()
        {
            using (STPEntities ent = new STPEntities())
            {
                // SingleOrDefault gives null when the table is empty and throws if it holds more
                // than one row.
                return ent.WS_Details.SingleOrDefault();
            }
        }
        public static List<Config> FetchGTADefault()
        {
            using (STPEntities ent = new STPEntities())
            {
                return ent.Config.Select(o=>o).ToList();
            }
        }
    }
}
