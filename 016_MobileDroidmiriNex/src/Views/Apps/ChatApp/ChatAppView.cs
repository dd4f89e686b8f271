/*
 * A full-screen chat fragment that binds a chat view model to a message list, a draft editor, send
 * and attach buttons, an attachment preview and a loading indicator. After layout creation the
 * list is reversed, so item 0 sits at the bottom. While the screen is resumed the window resizes
 * for the keyboard, and pausing switches it back to pan mode. The send and attach buttons take
 * turns on one flag, and the message list and progress bar take turns on the loading state.
 */
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Common.Domain.Application.Configuration;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.ChatApp;
using AView = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    public class ChatAppView : BaseFullScreenFragment<IChatAppViewModel>
    {
        protected override int LayoutId => Resource.Layout.chat_app;

        /// <summary>
        /// The drawer is offered only in builds whose configuration enables the bottom menu.
        /// </summary>
        protected override bool HasDrawer => ((IBuildConfiguration)MobileBuildConfiguration.Instance).IsBottomMenuEnabled;

        protected override bool IsToolBarScrollable => false;

        /// <summary>
        /// These lookups go through View on every access, so they are only usable once the
        /// fragment's view exists.
        /// </summary>
        private DecoratedRecyclerView ChatMessagesListView => View.FindViewById<DecoratedRecyclerView>(Resource.Id.chatMessagesListView);
        private ImageView SendMessageButton => View.FindViewById<ImageView>(Resource.Id.sendMessageButton);
        private DecoratedEditText DraftMessageEditText => View.FindViewById<DecoratedEditText>(Resource.Id.draftMessageEditText);
        private AView ProgressBar => View.FindViewById<AView>(Resource.Id.progressBar);
        private TextView MessagesEmptyIntroductionTextView => View.FindViewById<TextView>(Resource.Id.messagesEmptyIntroductionTextView);
        private TextView AttachmentNameTextView => View.FindViewById<TextView>(Resource.Id.attachmentNameTextView);
        private TextView AttachmentInfoTextView => View.FindViewById<TextView>(Resource.Id.attachmentInfoTextView);
        private ImageView AttachFileButton => View.FindViewById<ImageView>(Resource.Id.attachFileButton);
        private ConstraintLayout AttachmentContainer => View.FindViewById<ConstraintLayout>(Resource.Id.attachmentContainer);
        private ImageButton DiscardAttachmentButton => View.FindViewById<ImageButton>(Resource.Id.discardAttachmentButton);

        protected override void OnLayoutCreated()
        {
            // The base runs first so the layout is in place before the list is touched. The list's
            // layout manager is then cast to LinearLayoutManager and set to reverse layout, which
            // stacks items from the bottom upward.
            base.OnLayoutCreated();

            (ChatMessagesListView.GetLayoutManager() as LinearLayoutManager).ReverseLayout = true;
        }
        
        protected override void OnLayoutResume()
        {
            base.OnLayoutResume();

            // AdjustResize shrinks the window when the keyboard opens, which keeps the draft box
            // visible; the null checks make this a no-op when the fragment is detached.
            Activity?.Window?.SetSoftInputMode(Android.Views.SoftInput.AdjustResize);
        }

        public override void OnPause()
        {
            // Pan mode is restored before the base pause, so screens shown afterwards in the same
            // activity do not keep resize mode.
            Activity?.Window?.SetSoftInputMode(Android.Views.SoftInput.AdjustPan);

            base.OnPause();
        }

        protected override void CreateBindings(AView view, MvxFluentBindingDescriptionSet<BaseFragment<IChatAppViewModel>, IChatAppViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The selector is set before the items source is bound, so each message gets its
            // broker or trader row type from the first bind.
            ChatMessagesListView.ItemTemplateSelector = new LiveChatMessageTemplateSelector();

            bindingSet.BindItemsSource(ChatMessagesListView, vm => vm.Messages);
            bindingSet.BindIndexToScroll(ChatMessagesListView, vm => vm.IndexToScroll);
            // The list is hidden while loading and the progress bar below is shown, so exactly one
            // of them is visible.
            bindingSet.BindInvertedVisibility(ChatMessagesListView, vm => vm.LoadingStatusViewModel.IsLoading);
            // One-way to source: the list reports the last bound row position to the view model,
            // and the view model never writes it back.
            bindingSet.BindProperty(ChatMessagesListView, v => v.LastBoundItemPosition, vm => vm.LastShownItemIndex, null, null, null, MvxBindingMode.OneWayToSource);

            bindingSet.BindText(DraftMessageEditText, vm => vm.DraftMessage);
            bindingSet.BindInvertedEnability(DraftMessageEditText, vm => vm.IsSendingMessage);

            // This is the inverse of the attach button's visibility, so the send and attach
            // buttons swap places on IsAttachFileVisible.
            bindingSet.BindInvertedVisibility(SendMessageButton, vm => vm.IsAttachFileVisible);
            bindingSet.BindClick(SendMessageButton, vm => vm.SendMessageCommand);

            bindingSet.BindVisibility(AttachFileButton, vm => vm.IsAttachFileVisible);
            bindingSet.BindClick(AttachFileButton, vm => vm.ShowAttachmentSourcePickerCommand);

            bindingSet.BindVisibility(ProgressBar, vm => vm.LoadingStatusViewModel.IsLoading);

            // The introduction shows only for an empty list; for example, a count of 0 makes it
            // visible and a count of 3 hides it.
            bindingSet.BindVisibility(MessagesEmptyIntroductionTextView, vm => vm.Messages.Count, ZeroToVisibleOtherwiseToGoneConverter.Instance);

            // The preview container is gone whenever AttachmentViewModel is null; the name and
            // info bindings below read through that same object.
            bindingSet.BindVisibility(AttachmentContainer, vm => vm.AttachmentViewModel, NullToGoneNotNullToVisibleConverter.Instance);
            bindingSet.BindText(AttachmentNameTextView, vm => vm.AttachmentViewModel.Name);
            bindingSet.BindText(AttachmentInfoTextView, vm => vm.AttachmentViewModel.Info);

            bindingSet.BindClick(DiscardAttachmentButton, vm => vm.DiscardAttachmentCommand);
        }
        
        protected override void Localize(AView view)
        {
            base.Localize(view);

            DraftMessageEditText.TextViewHint = MobileStrings.TypeYourMessage;
            MessagesEmptyIntroductionTextView.Text = MobileStrings.LiveChatIntroductionText;
        }
    }
}
