/*
 * Holds one security token string and nothing else, with no logic.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class SabreSession
    {
        public string SecurityToken { get; set; }
    }
}
