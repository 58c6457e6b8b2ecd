using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TalviNex
{
    /// <summary>
    /// The jqGrid "filters" value: a group operator and its rules.
    /// </summary>
    public class Filter
    {
        public string groupOp { get; set; }
        public Rule[] rules { get; set; }

        /// <summary>
        /// Reads the filters JSON; an empty value gives no filter.
        /// </summary>
        public static Filter Create(string jsonData)
        {
            if (string.IsNullOrEmpty(jsonData))
            {
                return null;
            }
            return JsonConvert.DeserializeObject<Filter>(jsonData);
        }
    }
}
