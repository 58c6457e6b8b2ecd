/*
 * Seven group codes, SAC through TAM, numbered 0 to 6.
 */
using System;
using System.Collections.Generic;

namespace TalviNex
{
    public enum En_UserGroup
    {
        SAC,
        CRT,
        SAA,
        CRC,
        CRA,
        TAC,
        TAM
    }
}
