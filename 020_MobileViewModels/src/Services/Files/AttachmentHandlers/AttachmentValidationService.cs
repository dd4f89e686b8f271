/*
 * Checks a picked attachment before use. A null file is rejected without a message, while a file
 * over the size limit or with a name longer than MaxNameLength is rejected after an error box has
 * been shown and closed. The checks run in that order, so a file failing both shows only the size
 * message.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Services.Files;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Services.Files.AttachmentHandlers
{
    [Export(InstanceKind.Single, typeof(IAttachmentValidationService))]
    public class AttachmentValidationService : IAttachmentValidationService
    {
        public const int MaxNameLength = 100;
        
        private readonly IDialogService _dialogService;

        public AttachmentValidationService(IDialogService dialogService)
        {
            _dialogService = dialogService;
        }
        
        public async Task<bool> Validate(IFile file)
        {
            if (file == null)
                return false;

            if (file.IsMaxFileSizeExceeded)
            {
                // Converts the byte limit to megabytes for the message; for example, 10485760 /
                // 1024 / 1024 gives 10.
                var maxFileSize = file.MaxFileSizeInBytes / 1024 / 1024;
                await _dialogService.ShowMessageBoxAsync(
                    MobileStrings.Error,
                    string.Format(MobileStrings.TheFileSizeExceeds_0_Mb, maxFileSize),
                    MobileStrings.OK,
                    PublicCancellationToken.None
                );
                
                return false;
            }

            // A name of exactly 100 characters passes; one of 101 is rejected.
            if (file.Name.Length > MaxNameLength)
            {
                await _dialogService.ShowMessageBoxAsync(
                    MobileStrings.Error,
                    string.Format(MobileStrings.TheFileNameLengthExceeds_0_Characters, MaxNameLength), 
                    MobileStrings.OK,
                    PublicCancellationToken.None
                );

                return false;
            }

            return true;
        }
    }
}
