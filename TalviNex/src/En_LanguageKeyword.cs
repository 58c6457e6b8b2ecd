/*
 * Single keyword B2C with value 0, also the type's default.
 */
using System;
using System.Collections.Generic;

namespace TalviNex
{
    public enum En_LanguageKeyword
    {
        B2C
    }
}
