// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Globalization;

namespace MvvmCross.Platform.Converters
{
    /// <summary>
    /// Turns a view model's value into what a view shows (Convert) and back (ConvertBack).
    /// </summary>
    public interface IMvxValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }
}
