/*
 * Shows a modal error dialog saying data cannot be saved to storage, at most once per minute. The
 * last-shown time starts at the DateTime default, so the first call always shows a dialog.
 */
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using System;

namespace Mobile.Infrastructure.Application
{
    [Export(InstanceKind.Single, typeof(IPersistenceErrorService))]
    public class PersistenceErrorService : IPersistenceErrorService
    {
        private const int SecondsInMinute = 60;

        private readonly IDialogService _dialogService;
        private readonly ILocalTimeService _localTimeService;
        private DateTime _lastDialogDataTime;

        public PersistenceErrorService(IDialogService dialogService, ILocalTimeService localTimeService)
        {
            _dialogService = dialogService;
            _localTimeService = localTimeService;
        }

        public void ShowDialogIfNeeded()
        {
            var currentUtcTime = _localTimeService.LocalUtcNow;
            
            // Example: a dialog at 12:00:00 suppresses calls until 12:01:00, so a call at 12:00:59
            // does nothing and a call at 12:01:00 shows the dialog and restarts the minute.
            if (currentUtcTime >= _lastDialogDataTime.AddSeconds(SecondsInMinute))
            {
                _lastDialogDataTime = currentUtcTime;

                _dialogService.ShowModalConfirmationAsync(MobileStrings.Error, MobileStrings.TheApplicationCanNotSaveDataToTheStorage,
                    MobileStrings.Close, null, PublicCancellationToken.None);
            }
        }
    }
}
