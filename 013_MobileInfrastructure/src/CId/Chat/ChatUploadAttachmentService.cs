/*
 * Uploads one file's bytes to the server in 64 KiB pieces, awaiting each request before it builds
 * the next. It reports percent progress through an event and keeps the attachment's uploading
 * status in the status updater. The method returns void, so the caller cannot await it and the
 * upload runs on after the caller moves on. Cancellation is noticed only after a chunk's reply
 * arrives, and it ends the upload with the same None status as success.
 */
using System;
using System.Linq;
using Common.Domain.CId.Authentication;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Services.Files;

namespace Mobile.Infrastructure.CId.Chat
{
    /// <summary>
    /// Sends the file of a started upload in chunks, one request after the other. The status is
    /// InProgress meanwhile, Failed when a chunk is refused, and None once all is sent or the upload
    /// is cancelled.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IChatUploadAttachmentService))]
    public class ChatUploadAttachmentService : IChatUploadAttachmentService
    {
        /// <summary>
        /// Each request carries 64 * 1024 = 65,536 bytes, so a 150,000-byte file goes as 65,536,
        /// 65,536 and 18,928 bytes.
        /// </summary>
        private const int ChunkSize = 64 * 1024;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ChatUploadAttachmentService));

        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly IChatAttachmentStatusUpdater _chatAttachmentStatusUpdater;

        public ChatUploadAttachmentService(ICIdMainConnectionManager cIdMainConnectionManager, IChatAttachmentStatusUpdater chatAttachmentStatusUpdater)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _chatAttachmentStatusUpdater = chatAttachmentStatusUpdater;
        }

        public event Action<(long fileId, int progress)> AttachmentUploadProgressChanged;

        public async void UploadAttachment(long fileId, IFile file, IPublicCancellationToken cancellationToken)
        {
            // Data is read once here, so every chunk and the progress divisor use the same bytes.
            var data = file.Data;
            _chatAttachmentStatusUpdater.UpdateUploadingStatus(fileId, AttachmentUploadingStatus.InProgress);
            // Zero is raised before any request, so listeners see the upload start. For an empty
            // file the loop never runs and the status goes straight from InProgress to None.
            AttachmentUploadProgressChanged.Raise((fileId, 0));

            for (var offset = 0; offset < data.Length; offset += ChunkSize)
            {
                var request = new ProtoCIDFileUploadReq
                {
                    FileId = fileId,
                    Content = data.Skip(offset).Take(ChunkSize).ToArray(),
                };

                var result = await _cIdMainConnectionManager.SendRequestAsTask<ProtoCIDFileUploadRes>(request, cancellationToken);
                // Cancellation is checked before the result, so a cancel during the await ends as
                // None even when that chunk was refused.
                if (cancellationToken.IsCanceled)
                {
                    _logger.Info($"Upload of file {fileId} is cancelled");
                    _chatAttachmentStatusUpdater.UpdateUploadingStatus(fileId, AttachmentUploadingStatus.None);
                    return;
                }

                if (!result.Succeed)
                {
                    _logger.Info($"Upload of file {fileId} failed: {result.Error}");
                    _chatAttachmentStatusUpdater.UpdateUploadingStatus(fileId, AttachmentUploadingStatus.Failed);
                    return;
                }

                // sent caps the last chunk at the file length, so the final report is exactly 100;
                // for the 150,000-byte file the reports are 43, 87 and 100. The multiplication
                // uses 100L because sent * 100 in int would overflow once sent passes 21,474,836
                // bytes.
                var sent = Math.Min(offset + ChunkSize, data.Length);
                AttachmentUploadProgressChanged.Raise((fileId, (int)(sent * 100L / data.Length)));
            }

            _chatAttachmentStatusUpdater.UpdateUploadingStatus(fileId, AttachmentUploadingStatus.None);
        }
    }
}
