/*
 * Turns column names supplied as strings into LINQ expression trees, so a query can be sorted,
 * filtered and paged by whichever column a grid request names. The query's own provider builds the
 * trees, so the same calls work against a database provider or, through AsQueryable, against
 * in-memory rows. GridCommonSettings is the usual entry point: it sorts, counts and then pages.
 * Where builds a typed comparison or a text match for one column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TalviNex
{
    /// <summary>
    /// Sorting, paging and searching of a query by the column names a jqGrid request carries.
    /// </summary>
    public static class LinqExtensions
    {
        /// <summary>
        /// Sorts by grid.SortColumn (when given), reports the row count before paging, and returns
        /// the page grid.PageIndex (1-based) of grid.PageSize rows.
        /// </summary>
        public static T[] GridCommonSettings<T>(this IQueryable<T> query, GridSettings grid, out int totalRecords)
        {
            // An empty or null SortColumn keeps the query's existing order, which may be none,
            // before paging.
            if (!string.IsNullOrEmpty(grid.SortColumn))
            {
                query = query.OrderBy(grid.SortColumn, grid.SortOrder);
            }
            // The total is counted after sorting but before Skip/Take, so it reports the full row
            // count for the pager. With a database provider, Count and ToArray each run the query.
            totalRecords = query.Count();
            // PageIndex is treated as 1-based and values below 1 become 1, so PageIndex 3 with
            // PageSize 10 skips 20 rows and returns rows 21 to 30, and PageIndex 0 returns the
            // first 10.
            int pageIndex = grid.PageIndex < 1 ? 1 : grid.PageIndex;
            return query.Skip((pageIndex - 1) * grid.PageSize).Take(grid.PageSize).ToArray();
        }

        /// <summary>
        /// The same over rows already in memory.
        /// </summary>
        public static T[] GridCommonSettings<T>(this IEnumerable<T> rows, GridSettings grid, out int totalRecords)
        {
            // AsQueryable runs the same expression-tree path over the in-memory sequence, so
            // sorting and paging behave the same as for a database query.
            return rows.AsQueryable().GridCommonSettings(grid, out totalRecords);
        }

        /// <summary>
        /// The rows as an indexable list of objects, so entries can be replaced by other shapes.
        /// </summary>
        public static List<dynamic> Casting<T>(this IQueryable<T> query)
        {
            // Runs the query at once and boxes each row to object, so callers can later swap
            // entries for other shapes in the returned list.
            return query.Cast<object>().ToList();
        }

        /// <summary>
        /// Builds p =&gt; p.sortColumn and calls Queryable.OrderBy or OrderByDescending with it,
        /// which replaces any earlier ordering. Expression.PropertyOrField throws ArgumentException
        /// when T has no member by that name.
        /// </summary>
        public static IQueryable<T> OrderBy<T>(this IQueryable<T> query, string sortColumn, string direction)
        {
            ParameterExpression parameter = Expression.Parameter(typeof(T), "p");
            MemberExpression property = Expression.PropertyOrField(parameter, sortColumn);
            LambdaExpression keySelector = Expression.Lambda(property, parameter);
            // Only "desc", in any letter case, sorts descending, so null, "asc" or any other text
            // sorts ascending.
            string method = string.Equals(direction, "desc", StringComparison.OrdinalIgnoreCase) ? "OrderByDescending" : "OrderBy";
            // The generic arguments are T and the member's own type, so an int column sorts
            // numerically and a string column sorts as text.
            MethodCallExpression call = Expression.Call(typeof(Queryable), method, new[] { typeof(T), property.Type }, query.Expression, Expression.Quote(keySelector));
            return query.Provider.CreateQuery<T>(call);
        }

        /// <summary>
        /// Keeps the rows whose column compares to value by the operation; value is converted to
        /// the column's type.
        /// </summary>
        public static IQueryable<T> Where<T>(this IQueryable<T> query, string column, object value, WhereOperation operation)
        {
            // A missing column name applies no filter and returns the query unchanged.
            if (string.IsNullOrEmpty(column))
            {
                return query;
            }
            ParameterExpression parameter = Expression.Parameter(typeof(T), "p");
            MemberExpression member = Expression.PropertyOrField(parameter, column);
            // For a Nullable column such as int?, conversion targets the underlying int, while the
            // constant below is still typed as int? so the comparison operands match.
            Type targetType = Nullable.GetUnderlyingType(member.Type) ?? member.Type;
            // String columns take value.ToString(), and other columns go through
            // Convert.ChangeType, so "30" against an int Age column becomes 30 and p => p.Age > 30
            // is built for GreaterThan.
            object converted = value == null ? null : (targetType == typeof(string) ? value.ToString() : Convert.ChangeType(value, targetType));
            ConstantExpression constant = Expression.Constant(converted, member.Type);
            Expression condition;
            switch (operation)
            {
                case WhereOperation.Equal:
                    condition = Expression.Equal(member, constant);
                    break;
                case WhereOperation.NotEqual:
                    condition = Expression.NotEqual(member, constant);
                    break;
                case WhereOperation.LessThan:
                    condition = Expression.LessThan(member, constant);
                    break;
                case WhereOperation.LessThanOrEqual:
                    condition = Expression.LessThanOrEqual(member, constant);
                    break;
                case WhereOperation.GreaterThan:
                    condition = Expression.GreaterThan(member, constant);
                    break;
                case WhereOperation.GreaterThanOrEqual:
                    condition = Expression.GreaterThanOrEqual(member, constant);
                    break;
                case WhereOperation.BeginsWith:
                    // The text operations compare against value's text, or against "" when value
                    // is null, so BeginsWith with a null value matches every non-null row.
                    condition = Expression.Call(AsText(member), typeof(string).GetMethod("StartsWith", new[] { typeof(string) }), Expression.Constant(value?.ToString() ?? ""));
                    break;
                case WhereOperation.EndsWith:
                    condition = Expression.Call(AsText(member), typeof(string).GetMethod("EndsWith", new[] { typeof(string) }), Expression.Constant(value?.ToString() ?? ""));
                    break;
                default:
                    // Any operation value not named above falls through to a Contains text match.
                    condition = Expression.Call(AsText(member), typeof(string).GetMethod("Contains", new[] { typeof(string) }), Expression.Constant(value?.ToString() ?? ""));
                    break;
            }
            // The null guard is added for string columns and for operations ordered at or after
            // BeginsWith in WhereOperation, so p.Name != null && p.Name.Contains(x) cannot call
            // Contains on a null member when run in memory.
            if (member.Type == typeof(string) && operation >= WhereOperation.BeginsWith)
            {
                condition = Expression.AndAlso(Expression.NotEqual(member, Expression.Constant(null, typeof(string))), condition);
            }
            return query.Where(Expression.Lambda<Func<T, bool>>(condition, parameter));
        }

        /// <summary>
        /// Passes string members through unchanged and calls the parameterless ToString on any
        /// other member type, so the text operations can also be applied to numeric or date
        /// columns.
        /// </summary>
        private static Expression AsText(MemberExpression member)
        {
            return member.Type == typeof(string) ? member : Expression.Call(member, member.Type.GetMethod("ToString", Type.EmptyTypes));
        }
    }
}
