/*
 * Turns a copying status into a drawable resource id for a status icon. Each paused or canceled
 * state gets its own pause icon, closing and resuming share a spinner, and any other status
 * throws.
 */
using System;
using System.Globalization;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class CopyingStatusToImageIdConverter : MvxValueConverter<CopyingStatus, int>
    {
        public static readonly CopyingStatusToImageIdConverter Instance = new CopyingStatusToImageIdConverter();

        private CopyingStatusToImageIdConverter()
        {
        }

        protected override int Convert(CopyingStatus value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case CopyingStatus.CopyingPausedForMargin:
                    return Resource.Drawable.ic_pause_copying;
                case CopyingStatus.CopyingPausedByUser:
                    return Resource.Drawable.ic_pause_copying_khaki;
                case CopyingStatus.CopyingCanceledByServer:
                    return Resource.Drawable.ic_pause_copying_red;
                case CopyingStatus.CopyingStatusClosing:
                // Closing and resuming fall through to the same spinner drawable.
                case CopyingStatus.CopyingResume:
                    return Resource.Drawable.ic_progress_spinner;

                default:
                    // An enum member with no case here fails the binding with
                    // ArgumentOutOfRangeException instead of showing some other icon.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
