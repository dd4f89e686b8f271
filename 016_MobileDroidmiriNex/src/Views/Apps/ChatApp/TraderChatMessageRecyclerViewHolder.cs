/*
 * A recycler row holder for trader messages. It points the shared chat message holder at the
 * trader layout's date, attachment and text view ids. On localization it also fills the row's
 * label with the localized "You" string.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.ChatApp;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    public class TraderChatMessageRecyclerViewHolder : BaseChatMessageRecyclerViewHolder<ITraderChatMessageViewModel>
    {
        public TraderChatMessageRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {

        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The label lookup is not null-checked, so the inflated layout must contain
            // youTextView.
            view.FindViewById<TextView>(Resource.Id.youTextView).Text = MobileStrings.You;
        }

        /// <summary>
        /// Each of these overrides looks up its view by id on every read, not once.
        /// </summary>
        protected override TextView MessageDateTextView => this.FindViewById<TextView>(Resource.Id.traderMessageDateTextView);

        protected override ChatMessageAttachmentView AttachmentView => this.FindViewById<ChatMessageAttachmentView>(Resource.Id.traderAttachmentView);

        protected override TextView MessageTextView => this.FindViewById<TextView>(Resource.Id.traderMessageContentTextView);
    }
}
