/*
 * Six group codes, WLK through CRA, numbered 0 to 5.
 */
using System;
using System.Collections.Generic;

namespace TalviNex
{
    public enum En_PortalAccess_UserGroupType
    {
        WLK,
        SAC,
        CRT,
        SAA,
        CRC,
        CRA
    }
}
