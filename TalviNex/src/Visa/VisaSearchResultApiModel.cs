/*
 * Generic search envelope holding a success flag, a status code, untyped errors and warnings, and
 * a response stored as a string-keyed dictionary of arbitrary values.
 */
using System.Collections.Generic;

namespace TalviNex.Visa
{
    public class VisaSearchResultApiModel
    {
        public bool IsSuccess { get; set; }
        public int StatusCode { get; set; }
        public List<object> Errors { get; set; }
        public List<object> Warning { get; set; }
        public Dictionary<string, object> Response { get; set; }
    }
}
