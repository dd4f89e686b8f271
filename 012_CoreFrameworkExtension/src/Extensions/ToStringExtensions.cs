/*
 * Returns the object's text, or nullValue when the object is null or its ToString returns null.
 */
namespace Core.Framework.Extension.Extensions
{
    public static class ToStringExtensions
    {
        public static string ToStringOrNullValue(this object obj, string nullValue = "<NULL>")
        {
            return obj?.ToString() ?? nullValue;
        }
    }
}
