/*
 * Listens for closed deals and decides whether to ask the user for a store review. Each received
 * deal runs a chain of checks: no active tutorial, a ready deposit-to-USD exchanger that can
 * convert, at least 30 days since the last prompt, no three store redirects within the past year
 * on non-Android platforms, and a USD net profit above the build's threshold. When all pass, the
 * prompt time is saved first, and after a five-second delay the dialog is shown with the profit.
 * Dispose unsubscribes, cancels any pending readiness wait and disposes the exchanger provider.
 */
using System;
using System.Linq;
using Common.Domain.Application.Configuration;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Deals;
using Common.Domain.Extensions;
using Common.Domain.Time;
using Common.Domain.Trading;
using Common.Domain.Trading.Deals;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.PromptReview;
using Mobile.Domain.Tutorial;
using Mobile.Infrastructure.Services;
using Mobile.ViewModels.Main;

namespace Mobile.Infrastructure.PromptReview
{
    [Export(InstanceKind.Single, typeof(IPromptReviewDaemon))]
    public class PromptReviewDaemon: IPromptReviewDaemon, IDisposable
    {
        /// <summary>
        /// The prompt time is saved before this wait, so a deal arriving during the delay already
        /// sees the fresh date and is held back by the 30-day check.
        /// </summary>
        private const int DelayBeforeShowingPromptReviewDialogInMilliseconds = 5000;
        private const int DaysInYear = 365;
        /// <summary>
        /// Day thresholds count whole days only, because the checks use TimeSpan.Days, which drops
        /// the fractional part.
        /// </summary>
        private const int DaysInMonth = 30;
        private const int AllowedAmountOfRedirectsDuringYear = 3;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("PromptReviewDaemon");

        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IDelayService _delayService;
        private readonly IDepositToUsdExchangerProvider _depositToUsdExchangerProvider;
        private readonly ILightDealRepository _lightDealRepository;
        private readonly ILocalTimeService _localTimeService;
        private readonly IPlatformKindProvider _platformKindProvider;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly IPromptReviewDialogService _promptReviewDialogService;
        private readonly IPromptReviewPersistenceService _promptReviewPersistenceService;
        private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;

        public PromptReviewDaemon(
            ILightDealRepository lightDealRepository,
            IFactory<IDepositToUsdExchangerProvider> depositToUsdExchangerProviderFactory,
            IPromptReviewDialogService promptReviewDialogService,
            IPromptReviewPersistenceService promptReviewPersistenceService,
            ILocalTimeService localTimeService,
            IDelayService delayService,
            IPlatformKindProvider platformKindProvider,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
            IBuildConfiguration buildConfiguration,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory) 
        {
            _lightDealRepository = lightDealRepository;
            _promptReviewDialogService = promptReviewDialogService;
            _promptReviewPersistenceService = promptReviewPersistenceService;
            _localTimeService = localTimeService;
            _delayService = delayService;
            _platformKindProvider = platformKindProvider;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
            _buildConfiguration = buildConfiguration;

            // Deals are evaluated from the moment the single instance is created until Dispose
            // removes the handler.
            _lightDealRepository.Received += OnDealReceived;

            _privateCancellationToken = privateCancellationTokenFactory.Create();
            // The daemon creates this provider and disposes it in Dispose, so it owns the
            // provider.
            _depositToUsdExchangerProvider = depositToUsdExchangerProviderFactory.Create();
        }

        /// <summary>
        /// As an async void event handler it is not awaited by the repository, so evaluations for
        /// deals that arrive close together can overlap.
        /// </summary>
        private async void OnDealReceived(IFrontendClosingLightDeal deal)
        {
            if (_tutorialAvailabilityValueSource.Value)
            {
                _logger.Info("Prompt review is not shown because tutorial is active");
                return;
            }
                
            try
            {
                // Waits until the exchanger is available. Cancellation of the token, which Dispose
                // triggers, ends the handler without showing anything.
                await _depositToUsdExchangerProvider.ReadyAsync(_privateCancellationToken.PublicToken);
            }
            catch (OperationCanceledException)
            {
                return;
            }

            var depositToUsdExchanger = _depositToUsdExchangerProvider.Value;
            // Comparing with true treats a null exchanger and one that cannot exchange the same
            // way.
            if (depositToUsdExchanger?.CanExchange != true)
            {
                _logger.Info("Prompt review is not shown because deferExchanger can not exchange");
                return;
            }

            // Both check methods return true when the prompt must be skipped.
            if (CheckDaysFromLastPromptReviewDialog())
            {
                _logger.Info("Prompt review is not shown because count of days from last dialog is less than threshold");
                return;
            }

            if (CheckCountOfRedirectsToStoreDuringYearIfNeeded())
            {
                _logger.Info("Prompt review is not shown because count of redirects to store is more than threshold");
                return;
            }
            
            var netProfit = deal.NetProfit;
            var netProfitInUsd = depositToUsdExchanger.Exchange(netProfit);
            // Equality also blocks: with a threshold of 50, a profit of exactly 50 USD shows
            // nothing, while 50.01 passes.
            if (netProfitInUsd <= (decimal)_buildConfiguration.PromptReviewProfit)
            {
                _logger.Info($"Prompt review is not shown because profit in usd is less than threshold, {nameof(netProfitInUsd)}: {netProfitInUsd}");
                return;
            }

            _promptReviewPersistenceService.LastPromptReviewDialogShown = _localTimeService.LocalUtcNow;

            await _delayService.Delay(DelayBeforeShowingPromptReviewDialogInMilliseconds);
            _logger.Info("Prompt review dialog is shown");
            _promptReviewDialogService.Show(new Domain.PromptReview.PromptReviewParameters(netProfitInUsd));
        }

        /// <summary>
        /// Returns false without looking at dates on Android or when fewer than three redirects are
        /// stored.
        /// </summary>
        private bool CheckCountOfRedirectsToStoreDuringYearIfNeeded()
        {
            if (_platformKindProvider.IsAndroid
                || _promptReviewPersistenceService.RedirectToStoreDates.Count < AllowedAmountOfRedirectsDuringYear)
                return false;

            // OrderByDescending, Take and Last yield the third most recent stored date, and TimeSpan.Days truncates.
            // Redirects 400, 200 and 10 days ago give 400 > 365, so nothing is blocked.
            var dateWhenDislikedDialogWasShown = _promptReviewPersistenceService.RedirectToStoreDates.OrderByDescending(dates => dates).Take(AllowedAmountOfRedirectsDuringYear).Last();
            // The comparison uses <=, so a third-latest redirect exactly 365 whole days old still
            // blocks the prompt.
            return (_localTimeService.LocalUtcNow - dateWhenDislikedDialogWasShown).Days <= DaysInYear;
        }

        /// <summary>
        /// Returns false when no prompt was ever shown. Otherwise it returns true, meaning skip,
        /// while fewer than 30 whole days have passed: 29 days and 23 hours truncates to 29 and
        /// blocks, and exactly 30 days allows the prompt.
        /// </summary>
        private bool CheckDaysFromLastPromptReviewDialog()
        {
            var dateTime = _promptReviewPersistenceService.LastPromptReviewDialogShown;
            if (dateTime == null)
                return false;

            return (_localTimeService.LocalUtcNow - dateTime.Value).Days < DaysInMonth;
        }
        
        /// <summary>
        /// Unsubscribing comes first so no new deal starts a check against the provider that is
        /// about to be disposed.
        /// </summary>
        public void Dispose()
        {
            _lightDealRepository.Received -= OnDealReceived;
            _privateCancellationToken.Cancel();
            _depositToUsdExchangerProvider.Dispose();
        }
    }
}
