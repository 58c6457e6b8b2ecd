using System;
using System.Collections.Generic;

namespace TalviNex
{
    /// <summary>
    /// One jqGrid search rule: column, operator text and value.
    /// </summary>
    public class Rule
    {
        public string field { get; set; }
        public string op { get; set; }
        public string data { get; set; }
    }
}
