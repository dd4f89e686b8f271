/*
 * Contract for the attachment source picker dialog: three non-null attachment commands for camera,
 * gallery and file sources, and a command for touches outside the dialog; it is disposable.
 */
using System;
using JetBrains.Annotations;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Commands;

namespace Mobile.Droid.ViewModels.Apps.ChatApp.Attachments
{
    public interface IDroidChatAttachmentSourcePickerViewModel : IDialogViewModel, IDisposable
    {
        [NotNull] IChatAttachmentCommand TakePhotoCommand { get; }
        [NotNull] IChatAttachmentCommand PickImageCommand { get; }
        [NotNull] IChatAttachmentCommand PickFileCommand { get; }
        [NotNull] IMobileCommand TouchedOutsideCommand { get; }
    }
}
