/*
 * Shows one price alert and keeps it current. The constructor hooks the alert's Updated event,
 * builds the cancel command and starts an asynchronous symbol lookup without awaiting it, so the
 * row is usable at once with fallback values. When the lookup succeeds the symbol status source is
 * swapped and the status and price text are re-announced. Dispose cancels a lookup still in
 * flight, unhooks the alert and releases the command and whichever status source is current.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Analytic.Events;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    /// <summary>
    /// One row of the price alerts list. The symbol is looked up by the alert's symbol name; until
    /// it is found the row shows the absent-symbol status and the price without symbol digits.
    /// </summary>
    public class PriceAlertViewModel : ViewModel, IPriceAlertViewModel, IDisposable
    {
        private readonly ICIdPriceAlertsRepository _alertsRepository;
        private readonly IAnalyticService _analyticService;
        private readonly IConditionStringCalculator _conditionStringCalculator;
        private readonly ISymbolStatusValueSourceFactory _symbolStatusValueSourceFactory;
        /// <summary>
        /// One token per row; its public side goes to the async lookup and Dispose cancels it.
        /// </summary>
        private readonly IPrivateCancellationToken _cancellationToken;
        /// <summary>
        /// Null until the lookup succeeds; PriceString and SymbolStatus depend on whether it is
        /// set.
        /// </summary>
        private ISymbol _symbol;

        public PriceAlertViewModel(CIdPriceAlert priceAlert,
            ICIdPriceAlertsRepository alertsRepository,
            ISymbolRepository symbolRepository,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IConditionStringCalculator conditionStringCalculator,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IAnalyticService analyticService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            PriceAlert = priceAlert;
            _alertsRepository = alertsRepository;
            _analyticService = analyticService;
            _conditionStringCalculator = conditionStringCalculator;
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _cancellationToken = privateCancellationTokenFactory.Create();

            // Starts with a constant absent status so the row always has a status to bind before
            // the lookup finishes.
            SymbolStatus = symbolStatusValueSourceFactory.CreateAbsentConstantValueSource().ToThreadSafeViewModel();
            CancelPriceAlertCommand = mobileRelayCommandFactory.Create(CancelPriceAlert);

            // Removed again in Dispose; the alert would otherwise keep raising changes on a
            // disposed row.
            PriceAlert.Updated += OnPriceAlertUpdated;

            // Not awaited: the constructor returns at once, and HandleCancellation deals with the
            // task being canceled by Dispose.
            SetSymbolAsync(symbolRepository).HandleCancellation();
        }

        /// <summary>
        /// Replaced once after a successful lookup, which is why it has a private setter and a
        /// change notification.
        /// </summary>
        public IThreadSafeValueSourceViewModel<ISymbolStatus> SymbolStatus { get; private set; }

        public string SymbolName => PriceAlert.SymbolName;

        public IMobileCommand CancelPriceAlertCommand { get; }

        public CIdPriceAlert PriceAlert { get; }

        public decimal Price => PriceAlert.Price;

        /// <summary>
        /// Without a symbol the raw decimal is shown; e.g. 1.2345m prints all its stored decimal
        /// places in the current culture instead of being formatted by the symbol's digits.
        /// </summary>
        public string PriceString => _symbol?.DigitsInfo.FormatPrice(Price) ?? Price.ToString();

        /// <summary>
        /// Computed on every read from the alert's quote and condition types, so an alert update is
        /// reflected after the next property change.
        /// </summary>
        public string ConditionString => _conditionStringCalculator.GetConditionString(PriceAlert.QuoteType, PriceAlert.ConditionType);

        /// <summary>
        /// The lookup waits until the repository is ready; a failed lookup keeps the absent-symbol status.
        /// </summary>
        private async Task SetSymbolAsync(ISymbolRepository symbolRepository)
        {
            // The public token ends this wait if the row is disposed before the repository is
            // ready.
            await symbolRepository.ReadyAsync(_cancellationToken.PublicToken);

            var result = await symbolRepository
                .GetSymbolModelByName(PriceAlert.SymbolName, _cancellationToken.PublicToken)
                .AsTaskWithoutException(_cancellationToken.PublicToken);

            // IsCanceled is checked after the awaits because Dispose may have run while the lookup
            // was pending; a late result must not replace a status that was already disposed.
            if (!result.Succeed || _cancellationToken.IsCanceled)
            {
                return;
            }

            _symbol = result.SymbolModel;

            // The new status is assigned before the old one is disposed, so the property never
            // holds a disposed source.
            var absentSymbolStatus = SymbolStatus;
            SymbolStatus = _symbolStatusValueSourceFactory.CreateValueSource(_symbol).ToThreadSafeViewModel();
            absentSymbolStatus.Dispose();

            // Both values change once the symbol is known, so the view must re-read them.
            RaisePropertyChanged(nameof(SymbolStatus));
            RaisePropertyChanged(nameof(PriceString));
        }

        private void CancelPriceAlert()
        {
            // Removal goes through the repository; the tab's filtered list then drops this row.
            _alertsRepository.RemoveNotification(PriceAlert);
            // The "cancel" label tells single removals apart from the tab's "cancelAll" removals.
            _analyticService.Track(new PriceAlertRemovedAnalyticEvent("cancel"));
        }

        private void OnPriceAlertUpdated()
        {
            // Every displayed value is read from PriceAlert, so any update refreshes all of them.
            RaiseAllPropertiesChanged();
        }

        public void Dispose()
        {
            PriceAlert.Updated -= OnPriceAlertUpdated;
            // Stops a lookup still in flight, so it returns without touching the disposed status.
            _cancellationToken.Cancel();
            CancelPriceAlertCommand.Dispose();
            // Releases the current status source, whether the absent placeholder or the
            // symbol-based one.
            SymbolStatus.Dispose();
        }
    }
}
