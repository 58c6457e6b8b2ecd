/*
 * Runs raw SQL through EF Core on any DbContext, either as a query mapped onto T or as a plain
 * command. Each method uses reflection to check whether T has public properties. If it does, the
 * SQL is read through db.Set<T>().FromSqlRaw, which needs T in the model. If it has none, the SQL
 * is only executed and null is returned instead of a list.
 */
using System.Linq;
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;

namespace MELTAFEN.Data
{
    public static class DbContextExtensions
    {
        public async static Task<List<T>> SqlQueryAsync<T>(this DbContext db, string sql, object[] parameters = null, CancellationToken cancellationToken = default(CancellationToken)) where T : class
        {
            // A null argument becomes an empty array, so the raw-SQL calls never receive null.
            if (parameters == null)
                parameters = new object[0];

            PropertyInfo[] PropertyInfos = typeof(T).GetProperties();

            if (PropertyInfos.Any())
                return await db.Set<T>().FromSqlRaw(sql, parameters).ToListAsync(cancellationToken);
            else
            {
                await db.Database.ExecuteSqlRawAsync(sql, parameters, cancellationToken);
                // Callers must handle null here, because no rows are read in this branch.
                return null;
            }
        }
        /// <summary>
        /// Form taking the SqlParameters one by one.
        /// </summary>
        public static Task<List<T>> SqlQueryAsync<T>(this DbContext db, string sql, params object[] parameters) where T : class
        {
            // Forwards the params array with no cancellation.
            return db.SqlQueryAsync<T>(sql, parameters, default(CancellationToken));
        }
        public static List<T> SqlQuery<T>(this DbContext db, string sql, object[] parameters = null, CancellationToken cancellationToken = default(CancellationToken)) where T : class
        {
            if (parameters == null)
                parameters = new object[0];

            PropertyInfo[] PropertyInfos = typeof(T).GetProperties();

            if (PropertyInfos.Any())
                return db.Set<T>().FromSqlRaw(sql, parameters).ToList();
            else
            {
                db.Database.ExecuteSqlRaw(sql, parameters);
                return null;
            }
        }
    }
};
