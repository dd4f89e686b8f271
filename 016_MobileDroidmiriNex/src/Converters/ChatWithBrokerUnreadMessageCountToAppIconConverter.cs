/*
 * Binding converter that picks the chat icon from an unread-message count: one drawable when
 * nothing is unread, another otherwise.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class ChatWithBrokerUnreadMessageCountToAppIconConverter : MvxValueConverter<int, int>
    {
        /// <summary>
        /// The constructor is private, so the static Instance is the only way to get this
        /// converter.
        /// </summary>
        private ChatWithBrokerUnreadMessageCountToAppIconConverter()
        {
        }

        protected override int Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            // Zero and negative counts both mean nothing unread, e.g. -1 gives icon_chat_zero and
            // 3 gives icon_chat.
            return value <= 0
                ? Resource.Drawable.icon_chat_zero
                : Resource.Drawable.icon_chat;
        }

        public static readonly ChatWithBrokerUnreadMessageCountToAppIconConverter Instance = new ChatWithBrokerUnreadMessageCountToAppIconConverter();
    }
}
