/*
 * Decides once per chart visit whether to offer the chart tutorial, and records the user's answer.
 * The persistence service holds two flags: one permanent ("shown") and one for the current
 * application session ("later"). If either flag is set, the confirmation dialog is skipped. Each
 * answer sets one flag and sends an analytics event. Starting the tutorial also awaits
 * ShowTutorial, which derived classes implement.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart
{
    using System;
    using System.Threading.Tasks;
    using Common.Domain.Analytic;
    using Common.Domain.PopupNotifications;
    using Core.Framework.Extension.Cancellation;
    using Domain.Analytic.Events;
    using MobileStrings = Mobile.LocalizedStrings.MobileStrings;
    using ViewModels.Services.Dialogs;

    public abstract class ShowChartTutorialServiceBase : IShowChartTutorialService
    {
        private readonly IAnalyticService _analyticService;
        private readonly IChartTutorialPersistenceService _chartTutorialPersistenceService;
        private readonly IDialogService _dialogService;
        private readonly ISingleStatePopupNotificationFactory _singleStatePopupNotificationFactory;

        protected ShowChartTutorialServiceBase(
            IChartTutorialPersistenceService chartTutorialPersistenceService,
            IDialogService dialogService,
            ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory,
            IAnalyticService analyticService)
        {
            _chartTutorialPersistenceService = chartTutorialPersistenceService;
            _dialogService = dialogService;
            _singleStatePopupNotificationFactory = singleStatePopupNotificationFactory;
            _analyticService = analyticService;
        }

        public async Task<bool> ShowTutorialIfNeeded(IPublicCancellationToken publicCancellationToken)
        {
            // Returning false means no dialog was shown, because the user either postponed it in
            // this session or already answered it for good.
            if (_chartTutorialPersistenceService.IsPressedLaterInCurrentApplicationSession ||
                _chartTutorialPersistenceService.IsShown)
            {
                return false;
            }

            var dialogResult = await _dialogService.ShowChartTutorialConfirmation(publicCancellationToken);
            // A dialog that returns no successful result still yields true. So false only ever
            // means the flags above skipped the dialog.
            if (!dialogResult.IsSuccess)
            {
                return true;
            }

            switch (dialogResult.Value)
            {
                // "No thanks" sets the permanent flag and shows a popup pointing to chart
                // settings. Analytics records it as Canceled.
                case ChartTutorialConfirmationResult.NoThanks:
                    _chartTutorialPersistenceService.IsShown = true;
                    _singleStatePopupNotificationFactory.CreateInformation(MobileStrings.EnjoyYourChartTradingExperience,
                        MobileStrings.IfNeededYouCanAlwaysAccessTheTooltipsAgainInChartSettings).Show();
                    _analyticService.Track(new ChartTutorialSkipped(ChartTutorialSkippedMethod.Canceled));
                    break;
                // "Later" sets only the session flag. A new application session starts with that
                // flag cleared, so the dialog can appear again then.
                case ChartTutorialConfirmationResult.Later:
                    _chartTutorialPersistenceService.IsPressedLaterInCurrentApplicationSession = true;
                    _analyticService.Track(new ChartTutorialSkipped(ChartTutorialSkippedMethod.Postponed));
                    break;
                case ChartTutorialConfirmationResult.Start:
                    // The permanent flag is set before the tutorial runs, so the prompt is not
                    // offered again even if the tutorial is interrupted.
                    _chartTutorialPersistenceService.IsShown = true;
                    _analyticService.Track(new ChartTutorialStarted(ChartTutorialStartedMethod.Automatically));
                    await ShowTutorial(publicCancellationToken);
                    break;
                // Any result other than the three handled ones throws, so a newly added result
                // value fails loudly instead of being treated as shown.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return true;
        }

        /// <summary>
        /// Derived classes supply the tutorial itself. It is public, so it can also be called
        /// without the confirmation dialog.
        /// </summary>
        public abstract Task ShowTutorial(IPublicCancellationToken publicCancellationToken);
    }
}
