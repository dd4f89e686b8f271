/*
 * Shows one chat message view model as a RecyclerView row, with subclasses supplying the text,
 * date and attachment views. CreateBindings hides the text view when the message text is empty and
 * formats the timestamp. It also hands the attachment view model to the attachment view and hides
 * that view when there is none. Message text reaches the screen only through the MessageText
 * setter, which also turns links and long digit runs into tappable spans. UpdatePreview does the
 * same text and visibility work directly, for a view model passed in as a plain object.
 */
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Domain.Chat.Attachments;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Core.Framework.Extension.Extensions;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.ChatApp.Attachments;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    public abstract class BaseChatMessageRecyclerViewHolder<T> : BaseRecyclerViewHolder<T>, IViewHolderWithPreview where T : IChatMessageViewModel
    {
        protected BaseChatMessageRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// The binding at the end of CreateBindings targets this property by name. The getter
        /// returns an empty string rather than null.
        /// </summary>
        [UsedImplicitly]
        public string MessageText
        {
            get
            {
                return MessageTextView.Text ?? string.Empty;
            }
            set
            {
                MessageTextView.Text = value;
                var pattern = Java.Util.Regex.Pattern.Compile(PhoneRegex);
                // The built-in pass links web, email, phone and map matches. The custom pattern
                // then links plain digit runs the built-in matcher may miss: "Call 0123456789"
                // gets a link to tel:0123456789.
                AndroidX.Core.Text.Util.LinkifyCompat.AddLinks(MessageTextView, (int)Android.Text.Util.MatchOptions.All);
                AndroidX.Core.Text.Util.LinkifyCompat.AddLinks(MessageTextView, pattern, PhoneScheme);
            }
        }
        
        protected abstract TextView MessageDateTextView { get; }
        
        protected abstract ChatMessageAttachmentView AttachmentView { get; }

        protected abstract TextView MessageTextView { get; }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<T>, T> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindVisibility(MessageTextView, vm => vm.Message.Text, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);
            // Day/month/year with 24-hour time and seconds.
            bindingSet.BindText(MessageDateTextView, vm => vm.CreateTimestamp, StringFormatConverter.Instance, "{0:dd/MM/yyyy HH:mm:ss}");

            bindingSet.BindDataContext(AttachmentView, vm => vm.AttachmentViewModel);
            // The attachment view is Gone whenever the message has no attachment view model.
            bindingSet.BindVisibility(AttachmentView, vm => vm.AttachmentViewModel, NullToGoneNotNullToVisibleConverter.Instance);

            // Bound through MessageText rather than BindText so every text change is linkified
            // again.
            bindingSet.BindProperty(this, v => v.MessageText, vm => vm.Message.Text);
        }

        /// <summary>
        /// The word boundaries mean only standalone runs of 5 to 15 digits match. A 4-digit code,
        /// or a run of 16 digits, gets no link.
        /// </summary>
        private const string PhoneRegex = @"\b[0-9]{5,15}\b";
        private const string PhoneScheme = "tel:";

        /// <summary>
        /// Returns without changes when the object is not an IChatMessageViewModel. The date and
        /// the attachment's data context are not touched here, only the attachment's visibility.
        /// </summary>
        public virtual void UpdatePreview(object viewModel)
        {
            var chatMessageViewModel = viewModel as IChatMessageViewModel;
            if (chatMessageViewModel == null)
                return;

            MessageText = chatMessageViewModel.Message.Text ?? string.Empty;
            // Same null-or-empty rule as the visibility binding in CreateBindings.
            MessageTextView.Visibility = chatMessageViewModel.Message.Text.IsNullOrEmpty() ? ViewStates.Gone : ViewStates.Visible;

            AttachmentView.Visibility = chatMessageViewModel.AttachmentViewModel != null ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
