/*
 * Custom layout for a broker message bubble, registered under a Java name so it can be used from
 * XML. Each context constructor inflates the layout into this view and subscribes to the message
 * container's layout changes. On every such change the container's background is rebuilt for the
 * Broker sender.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Domain.Chat;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    [Register("mobile.droid.mirinex.views.apps.chatapp.BrokerChatMessageView")]
    public class BrokerChatMessageView : ConstraintLayout
    {
        /// <summary>
        /// The handle-wrapping constructor skips CommonInit, so it neither inflates nor subscribes.
        /// </summary>
        protected BrokerChatMessageView(nint javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public BrokerChatMessageView(Context context) : base(context)
        {
            CommonInit(context);
        }
        
        public BrokerChatMessageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            CommonInit(context);
        }

        public BrokerChatMessageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            CommonInit(context);
        }

        private void CommonInit(Context context)
        {
            // The final true attaches the inflated views to this layout, so MessageContainer can
            // be found right after.
            LayoutInflater.From(context).Inflate(Resource.Layout.BrokerChatMessageView, this, true);

            MessageContainer.LayoutChange += OnMessageContainerLayoutChange;
        }

        /// <summary>
        /// The background is rebuilt after each layout pass from the container itself, so it
        /// follows any change in the container's bounds.
        /// </summary>
        private void OnMessageContainerLayoutChange(object sender, LayoutChangeEventArgs e)
        {
            MessageContainer.Background = ChatMessageBackgroundCreator.CreateContainerBackground(MessageContainer, ChatMessageSender.Broker);
        }

        private View MessageContainer => FindViewById<View>(Resource.Id.ChatMessageContainer);
    }
}
