using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Maps a protection's state to visibility: only the edit and add states show the view, every
    /// other state hides it.
    /// </summary>
    public class ProtectionStateToViewStatesConverter : MvxValueConverter<ProtectionViewModelState, ViewStates>
    {
        private ProtectionStateToViewStatesConverter()
        {
        }

        protected override ViewStates Convert(ProtectionViewModelState value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value);
        }

        /// <summary>
        /// Static entry so callers outside a binding get the same mapping; unknown or new states
        /// fall to Gone rather than throwing.
        /// </summary>
        public static ViewStates Convert(ProtectionViewModelState value)
        {
            switch (value)
            {
                case ProtectionViewModelState.EditOpen:
                case ProtectionViewModelState.EditPending:
                case ProtectionViewModelState.AddNew:
                case ProtectionViewModelState.AddNewPending:
                    return ViewStates.Visible;
                default:
                    return ViewStates.Gone;
            }
        }

        public static ProtectionStateToViewStatesConverter Instance { get; } =
            new ProtectionStateToViewStatesConverter();
    }
}
