/*
 * Disposable holder of raw image preview bytes for a message attachment.
 */
using System;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public interface IChatMessageAttachmentImagePreviewViewModel : IDisposable
    {
        byte[] ImagePreview { get; }
    }
}
