/*
 * Eight configuration keys, from user name through agency id, numbered 0 to 7 in listed order.
 */
using System;
using System.Collections.Generic;

namespace TalviNex
{
    public enum En_OmanAir_Configuration
    {
        OmanAir_UserName,
        OmanAir_Password,
        OmanAir_PseudoCity,
        OmanAir_AgencyName,
        OmanAir_AgencyPassword,
        OmanAir_TraceID,
        OmanAir_TCName,
        OmanAir_AgencyID
    }
}
