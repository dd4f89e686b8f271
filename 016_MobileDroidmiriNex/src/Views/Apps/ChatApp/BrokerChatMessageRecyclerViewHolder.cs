/*
 * Row holder for broker messages: it adds a broker name header on top of the base message row. The
 * base's abstract text, date and attachment views are mapped to ids in the broker layout. The name
 * is set by a binding during normal use and directly in UpdatePreview. Every view property calls
 * FindViewById on each access instead of caching the view.
 */
using MvvmCross.Binding.Droid.BindingContext;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Apps.ChatApp;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    public class BrokerChatMessageRecyclerViewHolder : BaseChatMessageRecyclerViewHolder<IBrokerChatMessageViewModel>
    {
        public BrokerChatMessageRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IBrokerChatMessageViewModel>, IBrokerChatMessageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(BrokerNameTextView, vm => vm.BrokerName);
        }

        public override void UpdatePreview(object viewModel)
        {
            // The base runs first, so text and attachment state are set even if the cast below
            // fails. In that case the broker name keeps its previous value.
            base.UpdatePreview(viewModel);

            var brokerChatMessageViewModel = viewModel as IBrokerChatMessageViewModel;
            if (brokerChatMessageViewModel == null)
                return;

            BrokerNameTextView.Text = brokerChatMessageViewModel.BrokerName;
        }

        protected override TextView MessageTextView => FindViewById<TextView>(Resource.Id.ChatMessageContainerText);

        protected override TextView MessageDateTextView => FindViewById<TextView>(Resource.Id.ChatMessageContainerDateTime);

        protected override ChatMessageAttachmentView AttachmentView => FindViewById<ChatMessageAttachmentView>(Resource.Id.ChatMessageAttachment);

        /// <summary>
        /// Private because only this holder shows the broker name.
        /// </summary>
        private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.ChatBrokerMessageHeaderContainerInfoBrokerName);
    }
}
