/*
 * Reads an integer attribute from a TypedArray and returns it as the enum type T, using
 * defaultValue when the attribute is absent.
 */
using Android.Content.Res;

namespace Mobile.Droid.miriNex.Extensions
{
	public static class AttributeSetExtensions
	{
		public static T GetEnum<T>(this TypedArray attributes, int stylableId, T defaultValue)
		{
			var value = attributes.GetInt(stylableId, (int) (object) defaultValue);

			return (T) (object) value;
		}
	}
}
