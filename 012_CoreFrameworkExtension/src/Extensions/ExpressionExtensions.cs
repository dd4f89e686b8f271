/*
 * Builds and compiles lambdas from member-access expressions such as x => x.Name, producing member
 * names, getter delegates, setter delegates, or the same lambda with its result boxed to object.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Core.Framework.Extension.Extensions {
    public static class ExpressionExtensions {
        public static Expression<Func<TInput, object>> ToObjectExpression<TInput, TOutput>(this Expression<Func<TInput, TOutput>> expression) {
            // The body is converted to object and the original parameters are reused, so the new
            // lambda keeps the same input.
            Expression converted = Expression.Convert(expression.Body, typeof(object));
            return Expression.Lambda<Func<TInput, object>>(converted, expression.Parameters);
        }

        public static string GetName<TContainer, TProperty>(this Expression<Func<TContainer, TProperty>> expression) {
            // The body must be a plain member access; for a value-type property passed through
            // ToObjectExpression, the body is a Convert node and this cast throws
            // InvalidCastException.
            return ((MemberExpression) expression.Body).Member.Name;
        }

        public static Func<TContainer, TProperty> InitializeGetter<TContainer, TProperty>(this Expression<Func<TContainer, TProperty>> getterExpression) {
            // Each call compiles anew, so keep the returned delegate rather than calling this
            // repeatedly.
            return getterExpression.Compile();
        }

        public static Action<TContainer, TProperty> InitializeSetter<TContainer, TProperty>(this Expression<Func<TContainer, TProperty>> getter) {
            MemberInfo memberInfo = ((MemberExpression) getter.Body).Member;

            if (!(memberInfo is PropertyInfo propertyInfo)) {
                throw new ArgumentException("The expression is not a property", "getter");
            }

            // Non-public setters are included, so a property with a private setter still gets a
            // working setter delegate.
            MethodInfo setter = propertyInfo.GetSetMethod(true);
            ParameterExpression containerParameterExpression = Expression.Parameter(typeof(TContainer), "container");
            ParameterExpression propertyParameterExpression = Expression.Parameter(typeof(TProperty), "property");
            MethodCallExpression methodCallExpression = Expression.Call(containerParameterExpression, setter, propertyParameterExpression);
            return Expression.Lambda<Action<TContainer, TProperty>>(methodCallExpression, containerParameterExpression, propertyParameterExpression).Compile();
        }
    }
}
