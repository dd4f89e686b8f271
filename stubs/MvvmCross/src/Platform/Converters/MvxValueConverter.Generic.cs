// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Globalization;

namespace MvvmCross.Platform.Converters
{
    /// <summary>
    /// Base of the typed converters. The untyped calls check the value's type and hand it to the
    /// typed override; a value of another type (or null where TFrom cannot be null) gives
    /// <see cref="MvxBindingConstant.UnsetValue"/>. A direction the subclass does not override
    /// throws <see cref="NotSupportedException"/>.
    /// </summary>
    public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!TryCast(value, out TFrom typed))
            {
                return MvxBindingConstant.UnsetValue;
            }

            return Convert(typed, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!TryCast(value, out TTo typed))
            {
                return MvxBindingConstant.UnsetValue;
            }

            return ConvertBack(typed, targetType, parameter, culture);
        }

        protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException(GetType().Name + " does not convert to the view.");
        }

        protected virtual TFrom ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException(GetType().Name + " does not convert back from the view.");
        }

        private static bool TryCast<T>(object value, out T typed)
        {
            if (value is T cast)
            {
                typed = cast;
                return true;
            }

            // null is a valid input for reference and nullable types only.
            typed = default;
            return value == null && default(T) == null;
        }
    }
}
