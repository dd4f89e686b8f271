/*
 * Formats a MarginLevel as text for binding by calling the ToStringWithPercent extension; the
 * value may be null and is passed on as it is.
 */
using System.Globalization;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;
using Common.ViewModels.EmailAlerts.MarginCallAlerts;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    public class MarginLevelToStringConverter : MvxValueConverter<MarginLevel, string>
    {
        public static readonly MarginLevelToStringConverter Instance = new MarginLevelToStringConverter();

        /// <summary>
        /// Parameter, target type and culture play no part; the formatting rules live entirely in
        /// the extension.
        /// </summary>
        protected override string Convert(
            [CanBeNull] MarginLevel value,
            [CanBeNull] System.Type targetType,
            [CanBeNull] object parameter,
            [NotNull] CultureInfo culture) => value.ToStringWithPercent();
    }
}
