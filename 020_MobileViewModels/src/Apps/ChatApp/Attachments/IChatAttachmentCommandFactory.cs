/*
 * Builds a chat attachment command from a file adapter and a compressor, plus a callback to run on
 * success.
 */
using System;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public interface IChatAttachmentCommandFactory
    {
        IChatAttachmentCommand Create(IFileAdapter adapter, IFileCompressor compressor, Action actionOnSucceed);
    }
}
