/*
 * Preview bytes for an image attachment, driven by a status source that this view model creates
 * and owns. Every invalidation re-runs UpdateImagePreview. It clears the preview when the file is
 * not present locally, and keeps an existing preview. Otherwise it takes the compressed copy
 * stored at upload time or loads and compresses the stored file. Dispose unsubscribes and disposes
 * the status source.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Domain.Chat;
using Mobile.Domain.Chat.Attachments;
using Mobile.ViewModels.Base;
using IExportLogger = Core.Framework.Extension.Application.Instrumentation.Log.ILogger;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    [Export(InstanceKind.PerDependency, typeof(IChatMessageAttachmentImagePreviewViewModel))]
    public class ChatMessageAttachmentImagePreviewViewModel : ViewModel, IChatMessageAttachmentImagePreviewViewModel
    {
        private static readonly IExportLogger _logger = LoggerFactory.GetClassLogger(nameof(ChatMessageAttachmentImagePreviewViewModel));

        #region Fields

        private readonly IChatAttachmentStatusValueSource _chatAttachmentStatusValueSource;
        private readonly IChatAttachmentStorage _chatAttachmentStorage;
        private readonly ICompressImageService _compressImageService;
        private readonly IUploadedCompressedImageRepository _uploadedCompressedImageRepository;
        private byte[] _imagePreview;

        #endregion

        #region Constructors

        public ChatMessageAttachmentImagePreviewViewModel(IChatMessageAttachment chatMessageAttachment,
            ICompressImageService compressImageService,
            IUploadedCompressedImageRepository uploadedCompressedImageRepository,
            IChatAttachmentStorage chatAttachmentStorage,
            IChatAttachmentFileNameProvider chatAttachmentFileNameProvider,
            IFactory<IChatMessageAttachment, IChatAttachmentStatusValueSource> chatAttachmentStatusValueSourceFactory)
        {
            _compressImageService = compressImageService;
            _uploadedCompressedImageRepository = uploadedCompressedImageRepository;
            _chatAttachmentStorage = chatAttachmentStorage;
            Id = chatMessageAttachment.Id;
            // The file name is derived the same way as in ChatMessageAttachmentViewModel, so both
            // read and write the same stored file.
            FileName = chatAttachmentFileNameProvider.GetFileName(Id, chatMessageAttachment.Name);
            _chatAttachmentStatusValueSource = chatAttachmentStatusValueSourceFactory.Create(chatMessageAttachment);
            // The subscription comes before the first UpdateImagePreview call. The status source
            // already computed its value in its own constructor, so that first call sees a real
            // status.
            _chatAttachmentStatusValueSource.Invalidated += OnAttachmentStatusValueSourceInvalidated;

            UpdateImagePreview();
        }

        #endregion

        #region Properties

        private long Id { get; }

        private string FileName { get; }

        public byte[] ImagePreview
        {
            get => _imagePreview;
            private set => SetProperty(ref _imagePreview, value);
        }

		#endregion

		#region Private Methods

		private void OnAttachmentStatusValueSourceInvalidated()
		{
			UpdateImagePreview();
		}

        private void UpdateImagePreview()
        {
	        var status = _chatAttachmentStatusValueSource.Value;
	        // A failed or not-yet-downloaded attachment has no local file, so any preview shown
	        // earlier is dropped.
	        if (status is AttachmentStatus.Failed || status is AttachmentStatus.ReadyToDownload)
	        {
		        ImagePreview = null;
		        return;
	        }

	        // Once a preview is set it is kept, so later status changes do not reload or
	        // recompress the image.
	        if (_imagePreview != null)
	        {
		        return;
	        }

	        // During upload, the preview comes from the compressed copy that the repository
	        // stored. If there is none, the method falls through to a null preview.
	        if (status is AttachmentStatus.Uploading && _uploadedCompressedImageRepository.Images.ContainsKey(Id))
	        {
		        ImagePreview = _uploadedCompressedImageRepository.Images[Id];
		        return;
	        }

	        if (status is AttachmentStatus.Exists)
	        {
		        // Started without awaiting, so the preview arrives later through the ImagePreview
		        // property change.
		        GetImageFromStorageAndCompressAsync();
		        return;
	        }

            ImagePreview = null;
        }
		
		/// <summary>
		/// Reads the stored file by FileName and compresses it with the preview options. If the
		/// content is null, the preview is left unchanged. An UnauthorizedAccessException is
		/// ignored and also leaves the preview as it was. Any other exception is logged and
		/// rethrown.
		/// </summary>
		private async void GetImageFromStorageAndCompressAsync()
		{
			try
			{
				var fileContent = await _chatAttachmentStorage.GetContentAsync(FileName);
				if (fileContent == null)
				{
					return;
				}

				var compressedImage = await _compressImageService.CompressAsync(fileContent, CompressImageOptions.PreviewImageOptions);

				ImagePreview = compressedImage;
			}
			catch (UnauthorizedAccessException)
			{
			}
			catch (Exception ex)
			{
				_logger.Warn(ex, $"Exception during getting compressed image");
				throw;
			}
		}

		/// <summary>
		/// The status source was created by this view model's factory call, so it is disposed here
		/// after its handler is detached.
		/// </summary>
		public void Dispose()
		{
			_chatAttachmentStatusValueSource.Invalidated -= OnAttachmentStatusValueSourceInvalidated;
			_chatAttachmentStatusValueSource.Dispose();
		}

		#endregion
	}
}
