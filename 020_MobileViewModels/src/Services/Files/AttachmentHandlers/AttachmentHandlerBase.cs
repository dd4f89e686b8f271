/*
 * Defines the common pipeline for obtaining an attachment: check the permission state, get a file
 * from the adapter, compress it, validate it, and pass the result to the subclass's Handle. A
 * permission-request failure reported by the media event source sets a flag that turns every later
 * request into an error message and a false result. Initialization chains to the file adapter, and
 * Dispose detaches the event handlers.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Mobile.Domain.Async;
using Mobile.Domain.Services.Files;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Services.Files.AttachmentHandlers
{
    public abstract class AttachmentHandlerBase : AsyncInitializationObject, IAttachmentHandler
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AttachmentHandlerBase));

        private readonly IAttachmentValidationService _attachmentValidationService;
        private readonly IDialogService _dialogService;
        private readonly IFileAdapter _fileAdapter;
        private readonly IFileCompressor _fileCompressor;
        private readonly IMediaPermissionRequestFailedEventSource _mediaPermissionRequestFailedEventSource;

        /// <summary>
        /// Set by either permission event and never cleared here, so one failed request blocks all
        /// later attempts for this instance.
        /// </summary>
        private bool _isPermissionDeclined;

        protected AttachmentHandlerBase(IFileAdapter fileAdapter,
            IFileCompressor fileCompressor,
            IMediaPermissionRequestFailedEventSource mediaPermissionRequestFailedEventSource,
            IDialogService dialogService,
            IAttachmentValidationService attachmentValidationService)
        {
            _mediaPermissionRequestFailedEventSource = mediaPermissionRequestFailedEventSource;
            _dialogService = dialogService;
            _attachmentValidationService = attachmentValidationService;
            _fileAdapter = fileAdapter;
            _fileCompressor = fileCompressor;

            // Pick and take failures use the same handler, so either one blocks attachments
            // whichever adapter this handler uses.
            _mediaPermissionRequestFailedEventSource.PickPhotoPermissionRequestFailed += OnRequestFailed;
            _mediaPermissionRequestFailedEventSource.TakePhotoPermissionRequestFailed += OnRequestFailed;
        }

        /// <summary>
        /// Requires both this object's initialization and the adapter's own availability.
        /// </summary>
        public bool IsAvailable => IsInitialized && _fileAdapter.IsAvailable;

        public async Task<bool> GetAndHandleAsync(IPublicCancellationToken publicCancellationToken)
        {
            if (!await CheckPermissions())
                return false;
            
            // The hooks bracket only the adapter call; if GetAsync throws, OnGetFileFinished is
            // not called and the exception reaches the caller.
            OnGetFileStarted();
            var attachment = await _fileAdapter.GetAsync(publicCancellationToken);
            OnGetFileFinished();
            // A null file from the adapter is passed to the compressor as is;
            // AttachmentValidationService returns false for null.
            var compressedAttachment = await _fileCompressor.CompressAsync(attachment);
            if (!await _attachmentValidationService.Validate(compressedAttachment))
            {
                _logger.Info("Attachment is invalid");
                return false;
            }
            _logger.Info("Attachment is valid");
            
            Handle(compressedAttachment.NotNull());
            return true;
        }
        
        protected override async Task InitializeAsync(IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(cancellationToken);
            await _fileAdapter.Initialize(cancellationToken);
        }
        
        /// <summary>
        /// Called only with a file that passed validation.
        /// </summary>
        protected abstract void Handle(IFile attachment);
        protected virtual void OnGetFileStarted() { }
        protected virtual void OnGetFileFinished() { }

        private void OnRequestFailed()
        {
            _isPermissionDeclined = true;
        }

        /// <summary>
        /// Shows the error message and waits for it to close before returning false.
        /// </summary>
        private async Task<bool> CheckPermissions()
        {
            if (!_isPermissionDeclined)
                return true;

            await _dialogService.ShowMessageBoxAsync(
                MobileStrings.Error,
                MobileStrings.MakeSureYouHaveTheCorrectPermissionsForThisActionAndRestartTheApplication,
                MobileStrings.OK,
                PublicCancellationToken.None
            );

            return false;
        }
        
        /// <summary>
        /// Only detaches the permission handlers; the adapter and compressor are not disposed here.
        /// </summary>
        public void Dispose()
        {
            _mediaPermissionRequestFailedEventSource.PickPhotoPermissionRequestFailed -= OnRequestFailed;
            _mediaPermissionRequestFailedEventSource.TakePhotoPermissionRequestFailed -= OnRequestFailed;
        }
    }
}
