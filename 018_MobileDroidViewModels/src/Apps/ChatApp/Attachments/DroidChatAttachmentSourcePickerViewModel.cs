/*
 * Backs the chat attachment source picker, offering take-photo, pick-image and pick-file actions,
 * and it closes when the user touches outside. The attachment command factory builds each action
 * command from a source adapter, a compressor and the Close callback, so the picker closes through
 * the navigation service whenever a command invokes that callback. The photo and image commands
 * share one media compressor; file picks use the dummy compressor.
 */
using Core.Container;
using JetBrains.Annotations;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Files;
using Mobile.ViewModels.Services.Files.Adapters;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.Droid.ViewModels.Apps.ChatApp.Attachments
{
    [UsedImplicitly]
    public class DroidChatAttachmentSourcePickerViewModel :
        TabOrScreenViewModel,
        IDroidChatAttachmentSourcePickerViewModel
    {
        [NotNull] private readonly INavigationService _navigationService;

        public DroidChatAttachmentSourcePickerViewModel(
            [NotNull] ITakePhotoAdapter takePhotoAdapter,
            [NotNull] IPickPhotoAdapter pickPhotoAdapter,
            [NotNull] IPickFileAdapter pickFileAdapter,
            [NotNull] IDummyFileCompressor dummyFileCompressor,
            [NotNull] IFactory<ICompressingStatusProvider, IMediaFileCompressor> mediaFileCompressorFactory,
            [NotNull] IChatAttachmentCommandFactory chatAttachmentCommandFactory,
            [NotNull] ILastChatAttachmentService lastChatAttachmentService,
            [NotNull] INavigationService navigationService)
        {
            _navigationService = navigationService;
            // One compressor is created, with the last chat attachment service passed as its
            // compressing status provider, and both photo commands share it.
            var mediaFileCompressor = mediaFileCompressorFactory.Create(lastChatAttachmentService);

            // Close is handed over as a callback; the command decides when to call it.
            TakePhotoCommand = chatAttachmentCommandFactory.Create(takePhotoAdapter, mediaFileCompressor, Close);
            PickImageCommand = chatAttachmentCommandFactory.Create(pickPhotoAdapter, mediaFileCompressor, Close);
            PickFileCommand = chatAttachmentCommandFactory.Create(pickFileAdapter, dummyFileCompressor, Close);
            TouchedOutsideCommand = new MobileRelayCommand(Close);
        }

        public IChatAttachmentCommand TakePhotoCommand { get; }
        public IChatAttachmentCommand PickImageCommand { get; }
        public IChatAttachmentCommand PickFileCommand { get; }
        public string AnalyticScreenId => nameof(DroidChatAttachmentSourcePickerViewModel);
        public IMobileCommand TouchedOutsideCommand { get; }

        private void Close()
        {
            _navigationService.Close(this);
        }

        /// <summary>
        /// Disposes every command created in the constructor; the navigation service is not
        /// released here.
        /// </summary>
        public void Dispose()
        {
            TakePhotoCommand.Dispose();
            PickImageCommand.Dispose();
            PickFileCommand.Dispose();
            TouchedOutsideCommand.Dispose();
        }
    }
}
