using System;

using Common.Domain.Account;

using MvvmCross.Platform.Converters;
using MvvmCross.Platform;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    /// <summary>
    /// Returns true only for Live; Demo and any other value give false, so unlike the image
    /// converters this one never throws. It feeds the ROI chart's IsLive flag.
    /// </summary>
    public class EnvironmentTypeToIsLiveConverter : MvxValueConverter<EnvironmentType, bool>
    {
        protected override bool Convert(EnvironmentType value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value == EnvironmentType.Live;
        }

        public static EnvironmentTypeToIsLiveConverter Instance { get; } = new EnvironmentTypeToIsLiveConverter();
    }
}
