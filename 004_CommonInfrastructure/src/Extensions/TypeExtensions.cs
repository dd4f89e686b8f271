/*
 * Tests whether an object can be assigned to a type, returning false for null.
 */
using System;
using System.Reflection;

namespace Common.Infrastructure.Extensions
{
	public static class TypeExtensions
	{
		public static bool IsInstanceOfType(this Type type, object obj)
		{
			return obj != null && type.GetTypeInfo().IsAssignableFrom(obj.GetType().GetTypeInfo());
		}
	}
}
