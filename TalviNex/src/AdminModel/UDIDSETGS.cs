using System;
using System.Collections.Generic;

namespace TalviNex.AdminModel
{
    /// <summary>The UDIDs of a company (0: none signed in) on one side, as the booking page lists them.</summary>
    public class UDIDSETGS
    {
        public List<UDIDSETG> Data { get; set; }

        public UDIDSETGS(int CompanyId, int CommenType)
        {
            Data = UDIDSETModel.GetUDIDSETs_FromCo(CompanyId, CommenType).UDIDSETs;
        }
    }
}
