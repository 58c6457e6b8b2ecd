/*
 * Reads one company's UDID set rows of one CommenType from DynamicUDIDMaster with a raw SQL query.
 * It returns them inside a model whose list is never null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;

namespace TalviNex.AdminModel
{
    /// <summary>A company's UDID set of one side (CommenType), read from DynamicUDIDMaster.</summary>
    public class UDIDSETModel
    {
        /// <summary>
        /// Starts as an empty list, so a model built without a query still has a usable list.
        /// </summary>
        public List<UDIDSETG> UDIDSETs { get; set; } = new List<UDIDSETG>();

        public static UDIDSETModel GetUDIDSETs_FromCo(int CompanyId, int CommenType)
        {
            using (STPEntities db = new STPEntities())
            {
                // The {0} and {1} placeholders are sent as query parameters, with CompanyId passed
                // as text. The Code and Value aliases must match UDIDSETG's property names for the
                // rows to map. ToList runs the query before the context is disposed, and no
                // matching rows gives an empty list.
                return new UDIDSETModel
                {
                    UDIDSETs = db.Database.SqlQueryRaw<UDIDSETG>(
                        "SELECT UDID AS Code, CONVERT(varchar(max), UDIDSETValue) AS Value, IsNonCore, CommenType FROM DynamicUDIDMaster WHERE Corporate = {0} AND CommenType = {1}",
                        CompanyId.ToString(), CommenType).ToList()
                };
            }
        }
    }
}
