/*
 * Returns the name of the member that a lambda such as x => x.Name reads.
 */
using System;
using System.Linq.Expressions;
public static class SymbolExtensions
{
    public static string GetPropertySymbol<T, R>(this T obj, Expression<Func<T, R>> expr)
    {
        return ((MemberExpression)expr.Body).Member.Name;
    }
}
