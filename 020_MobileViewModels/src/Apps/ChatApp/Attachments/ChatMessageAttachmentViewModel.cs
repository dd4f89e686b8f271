/*
 * View model for one attachment of a chat message. It exposes the name, size text, status,
 * progress and, for image names only, a preview view model. Its command opens the stored file or
 * starts a download. Progress comes from upload and download service events, filtered by id, and
 * is cleared when the status leaves Uploading and Downloading. The download runs through a
 * singular async operation: request storage write permission, download, save under the derived
 * file name, then reset the downloading status. Dispose detaches every handler and disposes the
 * objects it created, once.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Chat;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Services;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.ValueSources.Threading;
using Common.Domain.Async;
using IExportLogger = Core.Framework.Extension.Application.Instrumentation.Log.ILogger;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    [Export(InstanceKind.PerDependency, typeof(IChatMessageAttachmentViewModel))]
    public sealed class ChatMessageAttachmentViewModel : ViewModel, IChatMessageAttachmentViewModel
    {
        private static readonly IExportLogger _logger = LoggerFactory.GetClassLogger(nameof(ChatMessageAttachmentViewModel));

        #region Constructors

        public ChatMessageAttachmentViewModel(
            IChatMessageAttachment chatMessageAttachment,
            IChatAttachmentInfoFormatter chatAttachmentInfoFormatter,
            IChatUploadAttachmentService chatUploadAttachmentService,
            IChatDownloadAttachmentService chatDownloadAttachmentService,
            IChatAttachmentStorage chatAttachmentStorage,
            IChatAttachmentStatusUpdater chatAttachmentStatusUpdater,
            IAttachmentPreviewService attachmentPreviewService,
            IChatAttachmentFileNameProvider chatAttachmentFileNameProvider,
            IFactory<IChatMessageAttachment, IChatAttachmentStatusValueSource> chatAttachmentStatusValueSourceFactory,
            IFactory<IChatMessageAttachment, IChatMessageAttachmentImagePreviewViewModel> imagePreviewViewModelFactory,
            IAppPermissionsService appPermissionsService,
            ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _chatUploadAttachmentService = chatUploadAttachmentService;
            _chatDownloadAttachmentService = chatDownloadAttachmentService;
            _chatAttachmentStorage = chatAttachmentStorage;
            _chatAttachmentStatusUpdater = chatAttachmentStatusUpdater;
            _attachmentPreviewService = attachmentPreviewService;
            _appPermissionsService = appPermissionsService;
            Id = chatMessageAttachment.Id;
            Name = chatMessageAttachment.Name;
            FileName = chatAttachmentFileNameProvider.GetFileName(Id, Name);
            Size = chatMessageAttachment.Size;
            Info = chatAttachmentInfoFormatter.Format(Name, Size);

            var chatAttachmentStatusValueSource = chatAttachmentStatusValueSourceFactory.Create(chatMessageAttachment);
            // Only the thread-safe wrapper is kept; the status source itself is reached through
            // Status from here on.
            Status = chatAttachmentStatusValueSource.ToThreadSafeViewModel();

            // Non-image attachments get no preview view model, so ImagePreviewViewModel stays null
            // and is disposed with a null check.
            if (Name.IsImage())
            {
                ImagePreviewViewModel = imagePreviewViewModelFactory.Create(chatMessageAttachment);
            }

            AttachmentCommand = new MobileRelayCommand(AttachmentAction);
            _chatUploadAttachmentService.AttachmentUploadProgressChanged += OnProgressChanged;
            // Both services report an (attachment id, percent) tuple, so one handler serves
            // uploads and downloads.
            _chatDownloadAttachmentService.AttachmentDownloadProgressChanged += OnProgressChanged;
            Status.ValueSourceInvalidated += OnStatusValueSourceInvalidated;
            // The operation calls DownloadAttachmentAndSave with a cancellation token when Start
            // is called and is disposed in Dispose.
            _downloadAttachmentOperation = singularAsyncOperationFactory.Create(DownloadAttachmentAndSave);
        }

		#endregion

		#region Fields

		private readonly IChatUploadAttachmentService _chatUploadAttachmentService;
        private readonly IChatDownloadAttachmentService _chatDownloadAttachmentService;
        private readonly IChatAttachmentStorage _chatAttachmentStorage;
        private readonly IChatAttachmentStatusUpdater _chatAttachmentStatusUpdater;
        private readonly IAttachmentPreviewService _attachmentPreviewService;
        private readonly IAppPermissionsService _appPermissionsService;
		private readonly ISingularAsyncOperation _downloadAttachmentOperation;
		private bool _disposed;

        private int? _progressInPercent;

        #endregion

        #region Properties

        private long Id { get; }
        private long Size { get; }
        private string FileName { get; }
        public IThreadSafeValueSourceViewModel<AttachmentStatus?> Status { get; }
        public IChatMessageAttachmentImagePreviewViewModel ImagePreviewViewModel { get; }

        public string Name { get; }
        public string Info { get; }

        public int? ProgressInPercent
        {
            get => _progressInPercent;
            private set => SetProperty(ref _progressInPercent, value);
        }

        public IMobileCommand AttachmentCommand { get; }

		#endregion

		#region Private Methods

		/// <summary>
		/// async void because the relay command takes a plain action. The two status checks are
		/// separate ifs, so Status is read again after the preview is opened.
		/// </summary>
		private async void AttachmentAction()
		{
			if (Status.Value == AttachmentStatus.Exists)
			{
				// A status of Exists with no file in storage means the status is stale. The
				// updater is asked to refresh it instead of opening anything.
				if (!_chatAttachmentStorage.FileExists(FileName))
				{
					_chatAttachmentStatusUpdater.Refresh(Id);
					return;
				}

				await OpenPreview();
			}

			// With an initial status of ReadyToDownload, the first block is skipped and only the
			// download starts.
			if (Status.Value == AttachmentStatus.ReadyToDownload)
			{
				_downloadAttachmentOperation.Start();
			}
		}

		private async Task DownloadAttachmentAndSave(IPublicCancellationToken publicCancellationToken)
		{
			// If permission is denied, nothing is downloaded and the status is not touched.
			if (await _appPermissionsService.RequestStorageWriteAsync())
			{
				var downloadedFile = await _chatDownloadAttachmentService.DownloadAttachmentAsync(Id, Size, publicCancellationToken);
				// A null result or a cancelled token ends the method before anything is saved or
				// any status is updated.
				if (downloadedFile == null || publicCancellationToken.IsCanceled)
				{
					return;
				}

				_logger.Info($"Start saving attachment with {nameof(Id)} = {Id}");
				await _chatAttachmentStorage.SaveAsync(FileName, downloadedFile);
				_logger.Info($"Finished saving attachment with {nameof(Id)} = {Id}");

				// Runs only after a successful save. The downloading status is reset to None for
				// this id.
				_chatAttachmentStatusUpdater.UpdateDownloadingStatus(Id, AttachmentDownloadingStatus.None);
			}
		}

		private async Task OpenPreview()
		{
			var filePath = await _chatAttachmentStorage.PrepareFileToOpen(FileName);
			// A null path means nothing is opened and no preview is shown.
			if (filePath == null)
			{
				return;
			}

			await _attachmentPreviewService.PreviewAsync(filePath);
		}

		private void OnStatusValueSourceInvalidated()
		{
			// Any other status, including null, hides the progress, so a finished or failed
			// transfer does not leave a stale percentage.
			if (Status.Value != AttachmentStatus.Uploading && Status.Value != AttachmentStatus.Downloading)
			{
				ProgressInPercent = null;
			}
		}

		private void OnProgressChanged((long, int) args)
		{
			var (id, progressInPercent) = args;
			// The events can carry any attachment's id, so only reports for this attachment change
			// ProgressInPercent.
			if (id != Id)
			{
				return;
			}

			ProgressInPercent = progressInPercent;
		}

		public void Dispose()
		{
			// The flag makes a second call a no-op, so the operation, command, preview and status
			// are each disposed once.
			if (_disposed)
			{
				return;
			}

			_disposed = true;
			Status.ValueSourceInvalidated -= OnStatusValueSourceInvalidated;
			_chatUploadAttachmentService.AttachmentUploadProgressChanged -= OnProgressChanged;
			_chatDownloadAttachmentService.AttachmentDownloadProgressChanged -= OnProgressChanged;
			_downloadAttachmentOperation.Dispose();
			ImagePreviewViewModel?.Dispose();
			AttachmentCommand.Dispose();
			Status.Dispose();
		}

		#endregion
	}
}
