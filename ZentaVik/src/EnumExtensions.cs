using System;
using System.ComponentModel;

namespace ZentaVik
{
    /// <summary>
    /// The .GetEnumDescription() the callers use on enum members.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// The member's [Description] text; its name when it has none.
        /// </summary>
        public static string GetEnumDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }
    }
}
