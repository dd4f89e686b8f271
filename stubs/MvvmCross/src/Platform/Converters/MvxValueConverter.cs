// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Globalization;

namespace MvvmCross.Platform.Converters
{
    /// <summary>
    /// Base of the untyped converters: a subclass overrides the directions it supports; the other
    /// one throws <see cref="NotSupportedException"/>.
    /// </summary>
    public abstract class MvxValueConverter : IMvxValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException(GetType().Name + " does not convert to the view.");
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException(GetType().Name + " does not convert back from the view.");
        }
    }
}
