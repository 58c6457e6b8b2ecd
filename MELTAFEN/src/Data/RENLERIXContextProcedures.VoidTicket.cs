/*
 * Calls the dbo.VoidTicket stored procedure with a booking passenger id, the voiding user and a
 * void amount. It returns the affected-row count reported by ExecuteSqlRawAsync. The procedure's
 * return code is captured in an Int output parameter bound to @returnValue. After execution that
 * code is copied into the caller's OutputParameter, if one was passed, and a DBNull there becomes
 * 0.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using System;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        public virtual async Task<int> VoidTicketAsync(int? bookpaxid, int? Voidby, decimal? VoidSF, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Null arguments are sent as DBNull, so the procedure receives SQL NULL.
                    ParameterName = "bookpaxid",
                    Value = bookpaxid ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Voidby",
                    Value = Voidby ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "VoidSF",
                    Precision = 18,
                    Scale = 2,
                    Value = VoidSF ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Decimal,
                },
                parameterreturnValue,
            };
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[VoidTicket] @bookpaxid, @Voidby, @VoidSF", sqlParameters, cancellationToken);

            // The output value can be read only after the command has run. If returnValue was not
            // supplied, this step is skipped.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
    }
}
