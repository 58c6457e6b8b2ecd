using System;
using System.Reflection;

namespace TalviNex
{
    /// <summary>
    /// Maps between enum members and the text of their StringValue attribute.
    /// </summary>
    public static class StringEnum
    {
        public static string GetStringValue(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            StringValueAttribute attribute = field?.GetCustomAttribute<StringValueAttribute>();
            return attribute?.Value;
        }

        /// <summary>
        /// The member of enumType whose StringValue is stringValue (case-insensitive), or null.
        /// </summary>
        public static object Parse(Type enumType, string stringValue)
        {
            foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                StringValueAttribute attribute = field.GetCustomAttribute<StringValueAttribute>();
                if (attribute != null && string.Equals(attribute.Value, stringValue, StringComparison.OrdinalIgnoreCase))
                {
                    return Enum.Parse(enumType, field.Name);
                }
            }
            return null;
        }
    }
}
