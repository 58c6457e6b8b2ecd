/*
 * Stores a typed constant with two text values, Value1 and Value2.
 */
using System;

#nullable disable

namespace MELTAFEN.Models
{
    public class Cms_Constant
    {
        public int Id { get; set; }
        public string Type { get; set; }
        public string Value1 { get; set; }
        public string Value2 { get; set; }
    }
}
