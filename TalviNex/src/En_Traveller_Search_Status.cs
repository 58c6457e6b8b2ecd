/*
 * Single member Success with value 0, also the type's default.
 */
using System;
using System.Collections.Generic;

namespace TalviNex
{
    public enum En_Traveller_Search_Status
    {
        Success
    }
}
