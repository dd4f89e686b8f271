// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Globalization;

namespace MvvmCross.Core.Platform
{
    /// <summary>
    /// Reads a string as a value of a simple type: strings, enums (by name) and the types
    /// <see cref="Convert.ChangeType(object, Type, IFormatProvider)"/> reads, in the invariant culture.
    /// </summary>
    public class MvxStringToTypeParser
    {
        public virtual bool TypeSupported(Type targetType)
        {
            var type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            return type == typeof(string) || type.IsEnum || typeof(IConvertible).IsAssignableFrom(type);
        }

        public virtual object ReadValue(string rawValue, Type targetType)
        {
            var type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (rawValue == null || type == typeof(string))
            {
                return rawValue;
            }

            if (type.IsEnum)
            {
                return Enum.Parse(type, rawValue, true);
            }

            return Convert.ChangeType(rawValue, type, CultureInfo.InvariantCulture);
        }
    }
}
