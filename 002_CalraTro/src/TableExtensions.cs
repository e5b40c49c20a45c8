/*
 * Registers SQL update statements on a data table that repoint rows of a linked table when a
 * record's key changes. LinkedTable reads a lambda comparing the two record types. It builds an
 * UPDATE template whose SET and WHERE columns come from member names on the linked side. It then
 * appends a delegate that fills that template from an old and a new record. The literal helpers
 * turn ids and constants into SQL text, and the delegates are stored in the table's LinkedUpdates
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Globalization;
using Mitevex.Core.DataModel;

namespace CalraTro
{
    public static class TableExtensions
    {
        /// <summary>
        /// The lambda's last parameter gives the linked table's name through its type. The body
        /// must be a single equality, or an AndAlso whose left side is an equality and whose right
        /// side compares to another member or to a constant. Any other node type throws
        /// ArgumentException.
        /// </summary>
        public static Table<T> LinkedTable<T,U>(this Table<T> table, Expression<Func<T,U,bool>> match)
            where T : IDataModel
        {
            var newTarget = match.Parameters.Last();
            var relation = match.Body as BinaryExpression;
            var expressions = new List<MemberExpression>();
            var lastExpressions = new List<BinaryExpression>();
            Func<T, object> secondKey = null;
            if (relation.NodeType == ExpressionType.AndAlso)
            {
                // Only the right operand of each comparison is used, and only for its member name;
                // the first member becomes the SET column.
                expressions.Add((MemberExpression) ((BinaryExpression) relation.Left).Right);
                var second  = ((BinaryExpression) relation.Right).Right as MemberExpression;
                if (second != null)
                {
                    expressions.Add(second);
                    // The left operand of the second comparison gives the old value for slot {2}
                    // when the table has no secondary key function.
                    secondKey = Expression.Lambda<Func<T, object>>(Expression.Convert(((BinaryExpression) relation.Right).Left, typeof(object)), match.Parameters.First()).Compile();
                }
                else
                {
                    // A comparison to a constant adds a fixed filter to the WHERE text instead of
                    // a placeholder.
                    lastExpressions.Add((BinaryExpression)relation.Right);
                }
            }
            else if (relation.NodeType == ExpressionType.Equal)
            {
                expressions.Add((MemberExpression)relation.Right);
            }
            else
            {
                throw new System.ArgumentException("match express");
            }

            var where = BuildWhereClause(expressions);
            where += BuildWhereClause(lastExpressions);

            // Example: (a, b) => a.Id == b.ParentId gives UPDATE B SET ParentId = {0} WHERE
            // ParentId = {1}.
            var statement = string.Format("UPDATE {0} SET {1} = {{0}} WHERE{2}", newTarget.Type.Name, expressions[0].Member.Name, where)
                .Replace("{{", "{")
                .Replace("}}", "}");

            // Given the old and new record, {0} receives the new id and {1} the old one, so
            // matching linked rows move from the old key to the new.
            Func<T,T,string> linkedUpdate = (o, n) =>
                {
                    if (expressions.Count > 1)
                    {
                        // Slot {2} exists only when the second comparison named a member. It is
                        // filled from the old record's secondary key, else from the match's own
                        // member.
                        return string.Format(statement, SqlLiteral(table.Id(n)), SqlLiteral(table.Id(o)), SqlLiteral(table.Secondary != null ? table.Secondary(o) : secondKey(o)));
                    }
                    return string.Format(statement, SqlLiteral(table.Id(n)), SqlLiteral(table.Id(o)));
                };
            // The table is returned so further links can be chained onto it.
            table.LinkedUpdates.Add(linkedUpdate);

            return table;
        }

        /// <summary>
        /// Strings are quoted with embedded quotes doubled. Other values use Convert.ToString
        /// with the invariant culture.
        /// </summary>
        private static string SqlLiteral(object value)
        {
            var text = value as string;
            if (text != null)
            {
                return "'" + text.Replace("'", "''") + "'";
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static string BuildWhereClause(List<MemberExpression> expressions)
        {
            // Placeholders are numbered from 1 because {0} is the SET value, so members ParentId
            // and Kind give " ParentId = {1} and Kind = {2}". The leading space separates this
            // text from WHERE.
            var sql = " ";
            var j = "";
            var i = 1;
            foreach (MemberExpression exp in expressions)
            {

                sql += string.Format("{0}{1} = {{{2}}}", j, exp.Member.Name, i);
                j = " and ";
                i++;
            }
            return sql;
        }

        private static string BuildWhereClause(List<BinaryExpression> expressions)
        {
            var sql = "";
            // Every filter starts with " and " because it is appended after the member clause.
            var j = " and ";

            foreach (var exp in expressions)
            {
                var lhs = (MemberExpression)exp.Left;
                ConstantExpression rhs;
                // A constant whose type differs from the member arrives wrapped in a Convert node,
                // so its operand is read instead. A right side that is not a constant throws
                // InvalidCastException.
                var rhsE = exp.Right as UnaryExpression;
                if (rhsE != null)
                {
                    rhs = (ConstantExpression)rhsE.Operand;
                }
                else
                {
                    rhs = (ConstantExpression) exp.Right;
                }
            
                if (rhs.Type == typeof(string))
                {
                    sql += string.Format("{0}{1} = '{2}'", j, lhs.Member.Name, Convert.ToString(rhs.Value).Replace("'", "''"));
                }
                else
                {
                    // Booleans become 1 or 0, so a constant true compared with Active yields " and
                    // Active = 1".
                    sql += string.Format("{0}{1} = {2}", j, lhs.Member.Name,
                        rhs.Value is bool ? ((bool)rhs.Value ? "1" : "0") : Convert.ToString(rhs.Value, CultureInfo.InvariantCulture));
                }
                j = " and ";
            }
            return sql;
        }
    }
}
