/*
 * Returns the name of the member that a lambda body accesses; for example, x => x.Name gives
 * "Name".
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel
{
    using System;
    using System.Linq.Expressions;
    // ReSharper disable UnusedMember.Global
    public static class ExpressionExtensions
    {
        public static string GetPropertyName<TObj, TProp>(this Expression<Func<TObj, TProp>> expression)
        {
            // Any body that is not a member access, such as a method call, throws
            // InvalidCastException.
            return ((MemberExpression)expression.Body).Member.Name;
        }
    }
    // ReSharper restore UnusedMember.Global
}
