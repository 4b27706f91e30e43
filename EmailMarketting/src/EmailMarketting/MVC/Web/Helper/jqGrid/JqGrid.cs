/*
 * Turns a jqGrid request into LINQ expression trees on an IQueryable. SetupGrid creates one lambda
 * parameter and asks BuildCondition for one boolean expression per rule. BuildCondition resolves
 * the column through GetMember, which SetupGrid also uses for the sort column. SetupGrid then
 * folds the conditions into a single Where and adds an OrderBy or OrderByDescending call.
 * ToJqGridData counts, pages and materializes whatever query it is given, so its totals and rows
 * reflect the search and sort only when that query has already gone through SetupGrid.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using EmailMarketting.MVC.Web.Models.Grid;

namespace EmailMarketting.MVC.Web.Helper.jqGrid
{
    /// <summary>
    /// Applies a jqGrid request (search rules, sort, page) to a query. Everything is built as
    /// expression trees, so a LINQ to SQL query is still filtered and sorted by the database.
    /// </summary>
    public static class JqGrid
    {
        /// <summary>
        /// Adds the grid's search rules (ops eq, ne, lt, le, gt, ge, cn, bw, ew on the property
        /// named by field; unknown fields, ops or unconvertible values are skipped) and its sort.
        /// </summary>
        public static IQueryable<T> SetupGrid<T>(GridSettings grid, IQueryable<T> query)
        {
            // Every rule condition and the sort key are built on this one parameter instance,
            // because a lambda binds only the exact ParameterExpression object it is given.
            ParameterExpression p = Expression.Parameter(typeof(T), "p");
            if (grid.IsSearch && grid.Where != null && grid.Where.rules != null)
            {
                // Any groupOp other than "OR" in some casing, including null, combines the rules
                // with AND.
                bool or = "OR".Equals(grid.Where.groupOp, StringComparison.OrdinalIgnoreCase);
                Expression body = null;
                foreach (Rule rule in grid.Where.rules)
                {
                    Expression condition = BuildCondition(p, rule);
                    if (condition == null)
                        continue;
                    // Skipped rules leave no trace. For example, rules A, B and C with B naming an
                    // unknown field and groupOp "OR" give A OrElse C.
                    body = body == null ? condition : or ? Expression.OrElse(body, condition) : Expression.AndAlso(body, condition);
                }
                // When every rule was skipped, no Where is added and all rows stay in.
                if (body != null)
                    query = query.Where(Expression.Lambda<Func<T, bool>>(body, p));
            }

            // An empty or unresolvable sort column leaves the query's order untouched.
            Expression sortMember = string.IsNullOrEmpty(grid.SortColumn) ? null : GetMember(p, grid.SortColumn.Trim());
            if (sortMember != null)
            {
                // Any sord value other than "desc" in some casing sorts ascending.
                string method = "desc".Equals(grid.SortOrder, StringComparison.OrdinalIgnoreCase) ? "OrderByDescending" : "OrderBy";
                // Calls Queryable.OrderBy<T, TKey> by name, with the member's own type as TKey. A
                // DateTime column therefore sorts as a date, and the call stays inside the
                // expression tree for the provider to translate.
                query = query.Provider.CreateQuery<T>(Expression.Call(typeof(Queryable), method,
                    new[] { typeof(T), sortMember.Type }, query.Expression, Expression.Quote(Expression.Lambda(sortMember, p))));
            }
            return query;
        }

        /// <summary>
        /// One page (pageIndex is 1-based) in the shape jqGrid's JSON reader expects.
        /// </summary>
        public static object ToJqGridData<T>(this IQueryable<T> query, int pageIndex, int pageSize)
        {
            // The count runs on the unpaged query, so records is the filtered total and not the
            // page size.
            int records = query.Count();
            // Rounds up. For example, 25 records at 10 per page give (25 + 9) / 10 = 3 pages.
            int total = pageSize > 0 ? (records + pageSize - 1) / pageSize : 0;
            // Page 1 skips 0 rows. Page 2 at size 10 skips 10 and returns rows 11 to 20. ToList
            // executes the query here.
            var rows = query.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            // The anonymous property names total, page, records and rows become the JSON keys the
            // grid reads.
            return new { total = total, page = pageIndex, records = records, rows = rows };
        }

        // The property at a path such as "Email" or "ChienDichMail.ID"; null when none matches.
        private static Expression GetMember(Expression p, string path)
        {
            // Walks a dotted path one property at a time, starting from the lambda parameter.
            Expression member = p;
            foreach (string name in path.Split('.'))
            {
                // An exact-case match is tried first, then a case-insensitive public instance
                // match, so "email" still finds a property named Email.
                PropertyInfo property = member.Type.GetProperty(name)
                    ?? member.Type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                    return null;
                member = Expression.Property(member, property);
            }
            return member;
        }

        /// <summary>
        /// Returns null, which makes the caller skip the rule, when the field is empty or
        /// unresolvable, the value does not convert or the op is unknown.
        /// </summary>
        private static Expression BuildCondition(ParameterExpression p, Rule rule)
        {
            Expression member = string.IsNullOrEmpty(rule.field) ? null : GetMember(p, rule.field);
            if (member == null)
                return null;
            // Missing data counts as an empty string, so "cn" with no data matches every row that
            // has a value.
            string data = rule.data ?? string.Empty;

            if (rule.op == "cn" || rule.op == "bw" || rule.op == "ew")
            {
                // Text match; a non-string column is matched on its text form.
                Expression text = member;
                // hasValue keeps the string method from running on a null value. For a string it
                // is a null test, for a nullable type it is HasValue, and for any other type it is
                // true.
                Expression hasValue;
                if (member.Type == typeof(string))
                    hasValue = Expression.NotEqual(member, Expression.Constant(null, typeof(string)));
                else if (Nullable.GetUnderlyingType(member.Type) != null)
                {
                    hasValue = Expression.Property(member, "HasValue");
                    text = Expression.Call(Expression.Property(member, "Value"), "ToString", null);
                }
                else
                {
                    hasValue = Expression.Constant(true);
                    text = Expression.Call(member, "ToString", null);
                }
                // "cn" maps to Contains, "bw" to StartsWith and "ew" to EndsWith, each taking one
                // string argument.
                string method = rule.op == "cn" ? "Contains" : rule.op == "bw" ? "StartsWith" : "EndsWith";
                return Expression.AndAlso(hasValue, Expression.Call(text,
                    typeof(string).GetMethod(method, new[] { typeof(string) }), Expression.Constant(data)));
            }

            Expression left = member;
            Expression value;
            if (member.Type == typeof(string))
            {
                value = Expression.Constant(data, typeof(string));
                // For strings only eq and ne compare directly. For example, "gt" with data "m"
                // keeps rows where string.Compare(member, "m") > 0.
                if (rule.op != "eq" && rule.op != "ne")
                {
                    // Strings are ordered with string.Compare(member, data) against 0.
                    left = Expression.Call(typeof(string).GetMethod("Compare", new[] { typeof(string), typeof(string) }), member, value);
                    value = Expression.Constant(0);
                }
            }
            else
            {
                // A nullable column is converted to its underlying type, for example int? to int.
                Type type = Nullable.GetUnderlyingType(member.Type) ?? member.Type;
                object converted;
                try
                {
                    // Enums are parsed by name or number, ignoring case. Guids are read from their
                    // text form, and other types go through ChangeType with the current culture,
                    // so decimal separators follow the server's culture. Any exception drops the
                    // rule.
                    converted = type.IsEnum ? Enum.Parse(type, data, true)
                        : type == typeof(Guid) ? new Guid(data)
                        : Convert.ChangeType(data, type, CultureInfo.CurrentCulture);
                }
                catch (Exception)
                {
                    return null;
                }
                // The constant is typed as the member's own type (int? rather than int), so both
                // operands of the comparison have the same type.
                value = Expression.Constant(converted, member.Type);
            }

            switch (rule.op)
            {
                case "eq": return Expression.Equal(left, value);
                case "ne": return Expression.NotEqual(left, value);
                case "lt": return Expression.LessThan(left, value);
                case "le": return Expression.LessThanOrEqual(left, value);
                case "gt": return Expression.GreaterThan(left, value);
                case "ge": return Expression.GreaterThanOrEqual(left, value);
                // Any op outside the six comparisons returns null, so the rule is skipped.
                default: return null;
            }
        }
    }
}
