/*
 * Six user codes, TAA through SA, numbered 0 to 5.
 */
using System;
using System.Collections.Generic;

namespace TalviNex
{
    public enum En_UserType
    {
        TAA,
        CRC,
        CRT,
        TAC,
        TAM,
        SA
    }
}
