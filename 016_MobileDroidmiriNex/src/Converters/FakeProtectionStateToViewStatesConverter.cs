using System;
using System.Globalization;
using Android.Views;
using Mobile.ViewModels.Chart.Trades;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class FakeProtectionStateToViewStatesConverter : MvxValueConverter<ProtectionViewModelState, ViewStates>
    {
        private FakeProtectionStateToViewStatesConverter()
        {
        }

        protected override ViewStates Convert(ProtectionViewModelState value, Type targetType, object parameter,
            CultureInfo culture)
        {
            return Convert(value);
        }

        /// <summary>
        /// Public so code can call it without going through binding. Only a selected protection that
        /// does not exist yet shows the placeholder that is dragged to create it.
        /// </summary>
        public static ViewStates Convert(ProtectionViewModelState value)
        {
            return value == ProtectionViewModelState.NotExistedVisible ? ViewStates.Visible : ViewStates.Gone;
        }

        public static FakeProtectionStateToViewStatesConverter Instance { get; } = new FakeProtectionStateToViewStatesConverter();
    }
}
