// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Globalization;

namespace MvvmCross.Binding.ExtensionMethods
{
    public static class MvxPropertyTypeExtensions
    {
        /// <summary>
        /// Turns a value into one a property of this type accepts where a plain conversion exists:
        /// null into the default of a value type, anything into its text for a string, names and
        /// numbers into enums, and numbers, booleans and texts into each other. Any other value is
        /// given back as it is.
        /// </summary>
        public static object MakeSafeValue(this Type propertyType, object value)
        {
            var type = Nullable.GetUnderlyingType(propertyType) ?? propertyType;
            if (value == null)
            {
                return propertyType.IsValueType && type == propertyType ? Activator.CreateInstance(propertyType) : null;
            }

            if (propertyType.IsInstanceOfType(value) || type.IsInstanceOfType(value))
            {
                return value;
            }

            if (type == typeof(string))
            {
                return value.ToString();
            }

            try
            {
                if (type.IsEnum)
                {
                    return value is string name ? Enum.Parse(type, name, true) : Enum.ToObject(type, value);
                }

                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
                {
                    return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
                }
            }
            catch (Exception exception) when (exception is FormatException || exception is InvalidCastException || exception is OverflowException || exception is ArgumentException)
            {
                return propertyType.IsValueType ? Activator.CreateInstance(type) : null;
            }

            return value;
        }
    }
}
