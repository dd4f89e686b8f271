/*
 * Formats a MarginLevel as text through the ToStringWithPercentAndHint extension, the hinted
 * counterpart of MarginLevelToStringConverter. A null value is handed to the extension unchanged.
 */
using System.Globalization;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;
using Common.ViewModels.EmailAlerts.MarginCallAlerts;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    public class MarginLevelToStringWithHintConverter : MvxValueConverter<MarginLevel, string>
    {
        public static readonly MarginLevelToStringWithHintConverter Instance = new MarginLevelToStringWithHintConverter();

        /// <summary>
        /// The binding culture is not passed on, so the formatting here does not follow it.
        /// </summary>
        protected override string Convert(
            [CanBeNull] MarginLevel value,
            [CanBeNull] System.Type targetType,
            [CanBeNull] object parameter,
            [NotNull] CultureInfo culture) => value.ToStringWithPercentAndHint();
    }
}
