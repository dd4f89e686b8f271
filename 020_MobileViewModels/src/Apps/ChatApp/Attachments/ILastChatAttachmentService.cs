/*
 * Holds the latest chat attachment, which can be set, and raises Changed; it also reports
 * compression status through its base interface.
 */
using System;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public interface ILastChatAttachmentService : ICompressingStatusProvider
    {
        IFile LastAttachment { get; set; }
        event Action Changed;
    }
}
