/*
 * Message attachment item: name, info text, an optional progress percentage, a command, a
 * thread-safe status and an image preview, with the ability to raise property changes; it is
 * disposable.
 */
using System;
using Mobile.Domain.Chat.Attachments;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public interface IChatMessageAttachmentViewModel : Common.ViewModels.Threading.IViewModelWithRaisePropertyChanged, IDisposable
    {
        string Name { get; }
        string Info { get; }
        /// <summary>
        /// Nullable, so a view can tell "no progress value" apart from 0 percent.
        /// </summary>
        int? ProgressInPercent { get; }
        IMobileCommand AttachmentCommand { get; }
        IThreadSafeValueSourceViewModel<AttachmentStatus?> Status { get; }
        IChatMessageAttachmentImagePreviewViewModel ImagePreviewViewModel { get; }
    }
}
