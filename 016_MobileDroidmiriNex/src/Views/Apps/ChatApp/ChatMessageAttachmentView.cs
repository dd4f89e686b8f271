/*
 * Attachment block inside a chat message, bound to an attachment view model. It shows the name and
 * an info line. A progress bar appears only while a percentage exists, and an image preview only
 * when preview bytes exist. An icon image is chosen by status, and its container is tappable. All
 * state comes from these bindings; the view holds none of its own.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Domain.Chat.Attachments;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using MvvmCross.Binding.BindingContext;
using System;
using Mobile.ViewModels.Apps.ChatApp.Attachments;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    [Register("mirinex.ChatMessageAttachmentView")]
    public class ChatMessageAttachmentView : BindableConstraintView<ChatMessageAttachmentView, IChatMessageAttachmentViewModel>
    {
        public ChatMessageAttachmentView(Context context) : base(context)
        {
        }

        public ChatMessageAttachmentView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.ChatMessageAttachmentView;

        private TextView AttachmentNameTextView => FindViewById<TextView>(Resource.Id.ChatMessageAttachmentName);
        private TextView AttachmentSizeTextView => FindViewById<TextView>(Resource.Id.ChatMessageAttachmentSize);
        private ProgressBar ProgressBar => FindViewById<ProgressBar>(Resource.Id.ChatMessageAttachmentProgress);
        private ImageView AttachmentIcon => FindViewById<ImageView>(Resource.Id.ChatMessageAttachmentIcon);
        private ImageView ImagePreview => FindViewById<ImageView>(Resource.Id.ChatMessageAttachmentImagePreview);
        private FrameLayout IconContainer => FindViewById<FrameLayout>(Resource.Id.ChatMessageAttachmentIconContainer);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChatMessageAttachmentView, IChatMessageAttachmentViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Chained bindings run in order against the same binding set.
            bindingSet.BindText(AttachmentNameTextView, vm => vm.Name)
                .BindText(AttachmentSizeTextView, vm => vm.Info)
                .BindProperty(ProgressBar, v => v.Progress, vm => vm.ProgressInPercent)
                .BindVisibility(ProgressBar, vm => vm.ProgressInPercent, NullToGoneNotNullToVisibleConverter.Instance)
                .BindVisibility(ImagePreview, vm => vm.ImagePreviewViewModel.ImagePreview, NullToGoneNotNullToVisibleConverter.Instance)
                .BindImageFromByteArray(ImagePreview, vm => vm.ImagePreviewViewModel.ImagePreview)
                .BindClick(IconContainer, vm => vm.AttachmentCommand)
                .BindDrawableId(AttachmentIcon, vm => vm.Status.Value, status =>
                {
                    // ReadyToDownload and None both show the download icon. During Downloading and
                    // Uploading the icon is transparent, so only the progress bar, when shown,
                    // marks the transfer.
                    switch (status)
                    {
                        case AttachmentStatus.ReadyToDownload:
                        case AttachmentStatus.None:
                            return Resource.Drawable.ic_download_big;
                        case AttachmentStatus.Exists:
                            return Resource.Drawable.ic_image_file;
                        case AttachmentStatus.Deleted:
                            return Resource.Drawable.error;
                        case AttachmentStatus.Downloading:
                        case AttachmentStatus.Uploading:
                            return Resource.Drawable.transparent;
                        default:
                            // An AttachmentStatus value missing from this switch throws, so each
                            // new status needs a case here.
                            throw new ArgumentOutOfRangeException(nameof(status), status, null);
                    }
                });
        }
    }
}
