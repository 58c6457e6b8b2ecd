/*
 * Three setting keys, numbered 0 to 2 in listed order.
 */
using System;
using System.Collections.Generic;

namespace TalviNex
{
    public enum En_WebMasterKey
    {
        MISC_MaxChildrenAllow,
        MISC_MaxAdultAllow,
        LOH_IsActive
    }
}
