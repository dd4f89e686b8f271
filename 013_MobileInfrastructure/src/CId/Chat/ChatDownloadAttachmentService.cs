/*
 * Downloads chat attachments by sending one request and collecting the file's bytes from content
 * events that arrive separately. The service subscribes once, in its constructor, and keeps one
 * Download per file id in a dictionary. DownloadAttachmentAsync stores the Download before
 * sending, then waits on its completion source. The event handler completes that source with the
 * bytes once they reach the expected size, and cancellation completes it with null. Progress is
 * raised as a percentage after every chunk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Common.Domain.CId.Authentication;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Chat.Attachments;

namespace Mobile.Infrastructure.CId.Chat
{
    /// <summary>
    /// Asks for a file and gathers the content events of that file until its expected size has
    /// come. The status is InProgress meanwhile (the caller resets it once the file is saved),
    /// Failed when the request is refused, None when cancelled; both of those give null.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IChatDownloadAttachmentService))]
    public class ChatDownloadAttachmentService : IChatDownloadAttachmentService, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ChatDownloadAttachmentService));

        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly IChatAttachmentStatusUpdater _chatAttachmentStatusUpdater;
        private readonly IDisposable _contentEventSubscription;
        /// <summary>
        /// Keyed by file id. A second download of the same file replaces the entry, and the first
        /// then receives no more content.
        /// </summary>
        private readonly Dictionary<long, Download> _downloads = new Dictionary<long, Download>();

        public ChatDownloadAttachmentService(ICIdMainConnectionManager cIdMainConnectionManager, IChatAttachmentStatusUpdater chatAttachmentStatusUpdater)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _chatAttachmentStatusUpdater = chatAttachmentStatusUpdater;
            _contentEventSubscription = _cIdMainConnectionManager.RegisterCallback<ProtoCIDFileDownloadContentEvent>(OnContentReceived);
        }

        public event Action<(long fileId, int progress)> AttachmentDownloadProgressChanged;

        public async Task<byte[]> DownloadAttachmentAsync(long fileId, long size, IPublicCancellationToken cancellationToken)
        {
            var download = new Download(size);
            // Stored before the request is sent, so content events that arrive before the response
            // already find it.
            _downloads[fileId] = download;
            _chatAttachmentStatusUpdater.UpdateDownloadingStatus(fileId, AttachmentDownloadingStatus.InProgress);
            AttachmentDownloadProgressChanged.Raise((fileId, 0));

            try
            {
                var result = await _cIdMainConnectionManager.SendRequestAsTask<ProtoCIDFileDownloadRes>(new ProtoCIDFileDownloadReq { FileId = fileId }, cancellationToken);
                // A cancelled token skips this check even when the request failed. The
                // registration below then fires at once and completes the wait with null, so the
                // status ends None rather than Failed.
                if (!cancellationToken.IsCanceled && !result.Succeed)
                {
                    _logger.Info($"Download of file {fileId} failed: {result.Error}");
                    _chatAttachmentStatusUpdater.UpdateDownloadingStatus(fileId, AttachmentDownloadingStatus.Failed);
                    return null;
                }

                // Cancellation completes the wait with null rather than faulting it. If the
                // content has already completed it, TrySetResult does nothing.
                using (cancellationToken.SystemThreadingToken.Register(() => download.Completion.TrySetResult(null)))
                {
                    var content = await download.Completion.Task;
                    // IsCanceled is checked as well, so content that arrived in full just as the
                    // token was cancelled is still dropped and null returned.
                    if (content == null || cancellationToken.IsCanceled)
                    {
                        _logger.Info($"Download of file {fileId} is cancelled");
                        _chatAttachmentStatusUpdater.UpdateDownloadingStatus(fileId, AttachmentDownloadingStatus.None);
                        return null;
                    }

                    return content;
                }
            }
            finally
            {
                // The entry is removed only if it is still this call's, so a newer download of the
                // same file that replaced it keeps receiving content.
                if (_downloads.TryGetValue(fileId, out var current) && current == download)
                {
                    _downloads.Remove(fileId);
                }
            }
        }

        private void OnContentReceived(ProtoCIDFileDownloadContentEvent contentEvent, string cmdId)
        {
            // Chunks for a file that no download is waiting on are dropped.
            if (!_downloads.TryGetValue(contentEvent.FileId, out var download))
            {
                return;
            }

            download.Content.Write(contentEvent.Content, 0, contentEvent.Content.Length);
            var received = download.Content.Length;
            // Example: 2,500 of 10,000 bytes gives 25. Min caps the value at 100 when more bytes
            // come than expected, and a Size of 0 or less gives 100 without dividing.
            var progress = download.Size > 0 ? (int)Math.Min(100, received * 100 / download.Size) : 100;
            AttachmentDownloadProgressChanged.Raise((contentEvent.FileId, progress));

            // Only the first TrySetResult succeeds, so chunks that come after completion cannot
            // change the returned bytes.
            if (received >= download.Size)
            {
                download.Completion.TrySetResult(download.Content.ToArray());
            }
        }

        public void Dispose()
        {
            // Stops the content events. Downloads still waiting can then finish only through their
            // cancellation token.
            _contentEventSubscription.Dispose();
        }

        /// <summary>
        /// One per request. Content gathers the chunks in arrival order, and Completion delivers
        /// the bytes, or null on cancellation.
        /// </summary>
        private sealed class Download
        {
            public Download(long size)
            {
                Size = size;
            }

            public long Size { get; }

            public MemoryStream Content { get; } = new MemoryStream();

            public TaskCompletionSource<byte[]> Completion { get; } = new TaskCompletionSource<byte[]>();
        }
    }
}
