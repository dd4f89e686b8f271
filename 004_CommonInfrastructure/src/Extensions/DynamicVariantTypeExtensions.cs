/*
 * Provides null-tolerant helpers for reading child nodes of a DynamicVariantType.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Mapper;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Extensions
{
	public static class DynamicVariantTypeExtensions
	{
		public static IEnumerable<DynamicVariantType> GetEnumerableProperty(this DynamicVariantType memento, string propertyName)
		{
			// A null memento, or a value that is not a storage sequence, yields an empty array,
			// and items that are not DynamicVariantType are dropped.
			var subValues = memento?[propertyName] as IEnumerable<IObjectStorage>;
			return (subValues ?? Enumerable.Empty<IObjectStorage>())
				.Select(value => value as DynamicVariantType)
				.ExceptNull()
				.ToArray();
		}

		public static DynamicVariantType GetChild(this DynamicVariantType source, string itemName)
		{
			return source?[itemName] as DynamicVariantType;
		}
	}
}
