/*
 * Wraps a generic insurance response, with a success flag, status code, untyped error and warning
 * lists and a string-keyed payload, inside an otherwise empty container class.
 */
using System.Collections.Generic;

namespace ZendeFen.Models
{
    public class InsuranceApiModel
    {
        public InsuranceApiModel()
        {

        }

        public class InsuranceCommonResultApiModel
        {
            public bool IsSuccess { get; set; }
            public int StatusCode { get; set; }

            public List<object> Errors { get; set; }

            public List<object> Warning { get; set; }

            public Dictionary<string, object> Response { get; set; }
        }
    }
}
