using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Maps a protection's state to visibility: only the states that display a protection at its
    /// price (dragged, applying, existing, invalid) show the line, every other state hides it.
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
                case ProtectionViewModelState.Dragging:
                case ProtectionViewModelState.Applying:
                case ProtectionViewModelState.ExistedVisible:
                case ProtectionViewModelState.InvalidExpanded:
                    return ViewStates.Visible;
                default:
                    return ViewStates.Gone;
            }
        }

        public static ProtectionStateToViewStatesConverter Instance { get; } =
            new ProtectionStateToViewStatesConverter();
    }
}
