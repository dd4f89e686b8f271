/*
 * Maps a popup notification state to the drawable resource id shown beside it, with several states
 * sharing an icon. The binding override only forwards to a private static switch, and any state
 * not listed throws.
 */
using System;
using System.Globalization;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex;
using Common.Domain.PopupNotifications;

namespace Mobile.Droid.miriNex.Converters
{
    public class NotificationStateToImageIdConverter : MvxValueConverter<PopupNotificationState, int>
    {
        public static readonly NotificationStateToImageIdConverter Instance = new NotificationStateToImageIdConverter();

        protected override int Convert(
            PopupNotificationState value,
            [NotNull] Type targetType,
            object parameter,
            [NotNull] CultureInfo culture) => Convert(value);
        
        private static int Convert(PopupNotificationState value)
        {
            switch (value)
            {
                // The panel's own states (AggregatedNotificationStateCalculator, InProgress before the
                // first calculation): the warning icon shows only for an error.
                case PopupNotificationState.Error:
                    return Resource.Drawable.error;
                case PopupNotificationState.InProgress:
                case PopupNotificationState.Opened:
                case PopupNotificationState.Closing:
                case PopupNotificationState.Closed:
                case PopupNotificationState.Hidden:
                    return Resource.Drawable.transparent;
                // NotConfirmed and Confirmed get different icons, pending and ic_gray_pine_tree,
                // so confirming a notification changes its image.
                case PopupNotificationState.NotConfirmed:
                    return Resource.Drawable.ic_pending_popup_notification;
                // NotFound and Invalid are not told apart; both show the expired icon.
                case PopupNotificationState.NotFound:
                case PopupNotificationState.Invalid:
                    return Resource.Drawable.ic_expired_popup_notification;
                case PopupNotificationState.Confirmed:
                    return Resource.Drawable.ic_gray_pine_tree;
                case PopupNotificationState.Recommended:
                    return Resource.Drawable.ic_bookmarked_popup_notification;
                // An undefined state value throws ArgumentOutOfRangeException that carries the
                // value.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
