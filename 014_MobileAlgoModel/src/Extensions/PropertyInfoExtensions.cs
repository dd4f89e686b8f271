/*
 * Reads the first attribute of type T on a property, or null when the property has none.
 */
using System.Linq;
using System.Reflection;

namespace Mobile.AlgoModel.Extensions
{
	public static class PropertyInfoExtensions
	{
		public static T TryGetAttribute<T>(this PropertyInfo propertyInfo)
		{
			return (T) propertyInfo
				.GetCustomAttributes(typeof (T), false)
				.FirstOrDefault();
		}
	}
}
