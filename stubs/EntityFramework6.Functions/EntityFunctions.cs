// Stands in for EF6's System.Data.Entity.Core.Objects.EntityFunctions (TruncateTime only), whose
// methods throw outside an EF6 query. Here it drops the time of day, as the SQL it maps to does.
using System;

namespace System.Data.Entity.Core.Objects
{
    public static class EntityFunctions
    {
        public static DateTime? TruncateTime(DateTime? dateValue) => dateValue?.Date;
    }
}
