/*
 * Counts clicks and opens a troubleshooting confirmation dialog after seven clicks with no gap
 * longer than five seconds. Confirming writes an error-level log entry. The click count and last
 * click time are cleared on a long gap and when the dialog opens.
 */
using System;
using Common.Domain.Extensions;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Commands
{
    [Export(InstanceKind.Single, typeof(ITroubleshootingClickCommand))]
    public class TroubleshootingClickCommand : MobileCommandBase, ITroubleshootingClickCommand
    {
        private const int ClickCountToSendReport = 7;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TroubleshootingClickCommand));

        private readonly TimeSpan _clickTimeout = TimeSpan.FromSeconds(5);
        private readonly IDialogService _dialogService;
        private readonly ILocalTimeService _localTimeService;

        private int _clickCount;
        private DateTime? _previousClickTime;

        public TroubleshootingClickCommand(ILocalTimeService localTimeService, IDialogService dialogService)
            : base(true)
        {
            _localTimeService = localTimeService;
            _dialogService = dialogService;
        }

        protected override async void ExecuteForMainThread()
        {
            // The gap is measured before this click is counted. A gap over 5 seconds restarts
            // counting, so this click becomes the first; a gap of exactly 5 seconds still counts.
            if (_previousClickTime != null && _localTimeService.LocalUtcNow - _previousClickTime.Value > _clickTimeout)
            {
                Reset();
            }

            _clickCount++;
            _previousClickTime = _localTimeService.LocalUtcNow;

            if (_clickCount == ClickCountToSendReport)
            {
                // Reset before awaiting the dialog. Otherwise further clicks would push the count
                // past seven, and the equality check would not fire again until a long gap reset
                // it.
                Reset();

                var result = await _dialogService.ShowModalConfirmationAsync(MobileStrings.Troubleshooting_Title, MobileStrings.Troubleshooting_ByPressingSubmitButtonYouWillSendTroubleshootingInformationToTheSupportTeam_, MobileStrings.Troubleshooting_Submit, MobileStrings.Cancel, PublicCancellationToken.None);
                // Only an explicit confirmation writes the log entry; cancelling, or any other
                // dialog result, does nothing.
                if (result.SucceededWith(true))
                {
                    _logger.Error("Troubleshooting information");
                }
            }
        }

        private void Reset()
        {
            _clickCount = 0;
            _previousClickTime = null;
        }
    }
}
