using System;

namespace TalviNex
{
    /// <summary>
    /// Text value carried by an enum member; StringEnum reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
