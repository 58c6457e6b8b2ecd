/*
 * Two reservation types: B2B is 0 and B2C is 1.
 */
using System;
using System.Collections.Generic;

namespace TalviNex
{
    public enum En_ReservationType
    {
        B2B,
        B2C
    }
}
