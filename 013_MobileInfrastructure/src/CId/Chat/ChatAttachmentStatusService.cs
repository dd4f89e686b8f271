/*
 * Tracks upload and download statuses of chat attachments by id in two in-memory dictionaries and
 * answers status queries from them. GetStatus checks the upload status first, then the download
 * status, and checks attachment storage for the file only when neither maps to an
 * AttachmentStatus. Each update, and Refresh, raises Changed with the file id so that listeners
 * can call GetStatus again. A single exported instance serves both the provider and the updater
 * interface, so a status written through one is read through the other.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Chat.Attachments.Extensions;
using Mobile.ViewModels.Apps.ChatApp.Attachments;

namespace Mobile.Infrastructure.CId.Chat
{
    [Export(InstanceKind.Single, typeof(IChatAttachmentStatusProvider), typeof(IChatAttachmentStatusUpdater))]
    public class ChatAttachmentStatusService : IChatAttachmentStatusProvider, IChatAttachmentStatusUpdater
    {
        private readonly IChatAttachmentStorage _chatAttachmentStorage;
        private readonly IChatAttachmentFileNameProvider _chatAttachmentFileNameProvider;

        /// <summary>
        /// Entries are overwritten on each update and never removed, so the last status written for
        /// an id stays in effect.
        /// </summary>
        private readonly IDictionary<long, AttachmentUploadingStatus> _uploadingFilesStatuses =
            new Dictionary<long, AttachmentUploadingStatus>();

        private readonly IDictionary<long, AttachmentDownloadingStatus> _downloadingFilesStatuses =
            new Dictionary<long, AttachmentDownloadingStatus>();

        public ChatAttachmentStatusService(IChatAttachmentStorage chatAttachmentStorage, IChatAttachmentFileNameProvider chatAttachmentFileNameProvider)
        {
            _chatAttachmentStorage = chatAttachmentStorage;
            _chatAttachmentFileNameProvider = chatAttachmentFileNameProvider;
        }

        public AttachmentStatus GetStatus(long attachmentId, string attachmentName)
        {
            var uploadingStatus = GetAttachmentUploadingStatus(attachmentId);
            // A null from ToAttachmentStatus means the upload status gives no answer, and the
            // download status is tried next.
            var attachmentStatus = uploadingStatus.ToAttachmentStatus();
            if (attachmentStatus != null)
            {
                return attachmentStatus.Value;
            }

            var downloadingStatus = GetAttachmentDownloadingStatus(attachmentId);
            attachmentStatus = downloadingStatus.ToAttachmentStatus();
            if (attachmentStatus != null)
            {
                return attachmentStatus.Value;
            }

            // With no upload or download status mapped, the presence of the stored file decides
            // between Exists and ReadyToDownload.
            var fileName = _chatAttachmentFileNameProvider.GetFileName(attachmentId, attachmentName);

            var fileExists = _chatAttachmentStorage.FileExists(fileName);
            return fileExists ? AttachmentStatus.Exists : AttachmentStatus.ReadyToDownload;
        }
        
        public event Action<long> Changed;
        
        /// <summary>
        /// The status is stored before Changed is raised, so a handler that calls GetStatus sees
        /// the new value.
        /// </summary>
        public void UpdateUploadingStatus(long fileId, AttachmentUploadingStatus attachmentUploadingStatus)
        {
            _uploadingFilesStatuses[fileId] = attachmentUploadingStatus;
            Changed.Raise(fileId);
        }

        public void UpdateDownloadingStatus(long fileId, AttachmentDownloadingStatus attachmentDownloadingStatus)
        {
            _downloadingFilesStatuses[fileId] = attachmentDownloadingStatus;
            Changed.Raise(fileId);
        }
        
        /// <summary>
        /// Raises Changed without changing any stored status, so listeners re-read GetStatus, whose
        /// storage check may now return a different result.
        /// </summary>
        public void Refresh(long fileId)
        {
            Changed.Raise(fileId);
        }

        /// <summary>
        /// A missing id reads as None instead of throwing, which the dictionary indexer would do.
        /// </summary>
        private AttachmentUploadingStatus GetAttachmentUploadingStatus(long fileId)
        {
            if (_uploadingFilesStatuses.ContainsKey(fileId))
            {
                return _uploadingFilesStatuses[fileId];
            }

            return AttachmentUploadingStatus.None;
        }

        private AttachmentDownloadingStatus GetAttachmentDownloadingStatus(long fileId)
        {
            if (_downloadingFilesStatuses.ContainsKey(fileId))
            {
                return _downloadingFilesStatuses[fileId];
            }

            return AttachmentDownloadingStatus.None;
        }
    }
}
