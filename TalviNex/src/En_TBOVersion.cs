/*
 * V7 is listed first, so V7 is 0 and V2 is 1.
 */
using System;
using System.Collections.Generic;

namespace TalviNex
{
    public enum En_TBOVersion
    {
        V7,
        V2
    }
}
