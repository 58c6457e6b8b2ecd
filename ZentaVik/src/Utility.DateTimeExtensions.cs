using System;

namespace ZentaVik
{
    public static partial class Utility
    {
        /// <summary>
        /// DateTimeUtil.GetDateTime as an extension, the form the search filters call it in.
        /// </summary>
        public static string GetDateTime(this DateTime value)
        {
            return DateTimeUtil.GetDateTime(value);
        }
    }
}
