// Stands in for EF6's System.Data.Entity.SqlServer.SqlFunctions (StringConvert only), whose
// methods throw outside an EF6 query. Here it does what SQL Server's STR(x) does, so it works
// where EF Core evaluates it on the client.
using System;
using System.Globalization;

namespace System.Data.Entity.SqlServer
{
    public static class SqlFunctions
    {
        /// <summary>STR(number): rounded to a whole number, right-aligned in 10 characters, "**********" if longer.</summary>
        public static string StringConvert(double? number)
        {
            if (number == null) return null;
            string s = Math.Round(number.Value, MidpointRounding.AwayFromZero).ToString("0", CultureInfo.InvariantCulture);
            return s.Length > 10 ? new string('*', 10) : s.PadLeft(10);
        }
    }
}
