/*
 * A ConstraintLayout that inflates the right-side message content into itself. It repaints the
 * message container's bubble background each time that container's layout changes, always mirrored
 * to the trader side. Drawing is tied to layout changes because the background is built from the
 * container's current width and height.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.ChatApp;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.Domain.Chat;
using AView = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    /// <summary>
    /// Registering the Java name lets layouts and the runtime create this view by that name.
    /// </summary>
    [Register("mobile.droid.ctrader.views.apps.chatapp.TraderChatMessageView")]
    public class TraderChatMessageView : ConstraintLayout
    {
        private AView MessageContainer => FindViewById<AView>(Resource.Id.traderMessageContainer);

        /// <summary>
        /// This JNI constructor wraps an existing Java object, so it neither inflates content nor
        /// subscribes to layout changes.
        /// </summary>
        protected TraderChatMessageView(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public TraderChatMessageView(Context context) : base(context)
        {
            CommonInit(context);
        }

        public TraderChatMessageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            CommonInit(context);
        }

        public TraderChatMessageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            CommonInit(context);
        }

        private void CommonInit(Context context)
        {
            // Because attachToRoot is true, the inflated content is added directly as this view's
            // children, and MessageContainer can be found right after.
            LayoutInflater.From(context).Inflate(Resource.Layout.chat_message_right_content, this, true);
            MessageContainer.LayoutChange += OnMessageContainerLayoutChange;
        }

        private void OnMessageContainerLayoutChange(object sender, LayoutChangeEventArgs e)
        {
            // Each layout change builds a new drawable at the container's new size, replacing the
            // previous one.
            MessageContainer.Background = ChatMessageBackgroundCreator.CreateContainerBackground(MessageContainer, ChatMessageSender.Trader);
        }
    }
}
