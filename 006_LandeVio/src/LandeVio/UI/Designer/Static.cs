using System;
using System.Linq.Expressions;

namespace LandeVio.UI.Designer
{
    /// <summary>
    /// Member names taken from expressions, e.g. Static&lt;UIElement&gt;.PropertyName(p => p.Clip).
    /// </summary>
    public static class Static<T>
    {
        public static string PropertyName<TValue>(Expression<Func<T, TValue>> expression)
        {
            var body = expression.Body;
            var unary = body as UnaryExpression;
            if (unary != null)
            {
                body = unary.Operand;
            }

            var member = body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression must name a property.", "expression");
            }
            return member.Member.Name;
        }
    }
}
