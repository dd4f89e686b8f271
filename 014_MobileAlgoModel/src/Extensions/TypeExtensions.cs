/*
 * Reads the first attribute of type T declared on the type itself, or null.
 */
using System;
using System.Linq;

namespace Mobile.AlgoModel.Extensions
{
	public static class TypeExtensions
	{
		public static T TryGetAttribute<T>(this Type type)
		{
			return (T) type.GetCustomAttributes(typeof (T), false).FirstOrDefault();
		}
	}
}
