/*
 * Single level Waiting with value 0, the default for unset fields.
 */
using System;
using System.Collections.Generic;

namespace TalviNex
{
    public enum En_Error_Level
    {
        Waiting
    }
}
