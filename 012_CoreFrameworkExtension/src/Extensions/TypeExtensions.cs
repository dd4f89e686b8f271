/*
 * HasAttribute looks only at attributes declared on the type itself, not at those inherited from
 * base types. IsAssignableTo reverses IsAssignableFrom, so typeof(string).IsAssignableTo<object>()
 * is true.
 */
using System;

namespace Core.Framework.Extension.Extensions
{
    public static class TypeExtensions
    {
        public static bool HasAttribute<T>(this Type type)
        {
            return type.GetCustomAttributes(typeof(T), false).Length > 0;
        }

        public static bool IsAssignableTo<T>(this Type @this)
        {
            if (@this == null) throw new ArgumentNullException(nameof(@this));
            return typeof(T).IsAssignableFrom(@this);
        }

        public static bool IsAssignableTo(this Type @this, Type otherType)
        {
            if (@this == null) throw new ArgumentNullException(nameof(@this));
            return otherType.IsAssignableFrom(@this);
        }
    }
}
