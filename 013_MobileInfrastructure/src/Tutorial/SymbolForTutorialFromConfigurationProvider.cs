/*
 * Chooses which configured symbol the tutorial trades on. The weekday symbol from the demo-account
 * GUI settings is tried first. If it loads but cannot be traded right now, the weekend symbol is
 * tried instead. A symbol counts as tradable only when its market is open now, short selling is
 * enabled and its trading mode is full access. Each dependency is awaited to readiness just before
 * it is used, and failures end the tutorial as failed and yield null.
 */
using System.Threading.Tasks;
using Common.Domain;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.GuiSettings;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Core.Container.Attributes;
using Core.GuiSettings.Model.AccountCreation;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Single, typeof(ISymbolForTutorialFromConfigurationProvider))]
    public class SymbolForTutorialFromConfigurationProvider : ISymbolForTutorialFromConfigurationProvider
    {
        /// <summary>
        /// Static, so one logger is shared by all instances.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SymbolForTutorialFromConfigurationProvider));
        private readonly ISymbolRepository _symbolRepository;
        private readonly ITradingSessionsCalculator _tradingSessionsCalculator;
        private readonly ITutorialUnexpectedStateService _tutorialUnexpectedStateService;

        private readonly IGuiSettings<CreateDemoAccountSettingsSection> _guiSettings;

        public SymbolForTutorialFromConfigurationProvider(
            ISymbolRepository symbolRepository,
            ITradingSessionsCalculator tradingSessionsCalculator,
            ITutorialUnexpectedStateService tutorialUnexpectedStateService,
            IGuiSettings<CreateDemoAccountSettingsSection> guiSettings)
        {
            _symbolRepository = symbolRepository;
            _tradingSessionsCalculator = tradingSessionsCalculator;
            _tutorialUnexpectedStateService = tutorialUnexpectedStateService;
            _guiSettings = guiSettings;
        }

        public async Task<ISymbol> Get(IPublicCancellationToken publicCancellationToken)
        {
            var weekdaySymbolId = await GetTutorialWeekdaySymbolId(publicCancellationToken);
            var tutorialWeekdaySymbol = await GetSymbolForTutorial(weekdaySymbolId, publicCancellationToken);
            // A null weekday symbol returns at once without trying the weekend one, because its
            // load failure has already been reported in GetSymbolForTutorial. The || also keeps
            // CanTradeWithSymbol from running on null.
            if (tutorialWeekdaySymbol == null || await CanTradeWithSymbol(tutorialWeekdaySymbol, publicCancellationToken))
            {
                return tutorialWeekdaySymbol;
            }

            var weekendSymbolId = await GetTutorialWeekendSymbolId(publicCancellationToken);
            var tutorialWeekendSymbol = await GetSymbolForTutorial(weekendSymbolId, publicCancellationToken);
            if (await CanTradeWithSymbol(tutorialWeekendSymbol, publicCancellationToken))
            {
                return tutorialWeekendSymbol;
            }

            // When the weekend symbol is null, its load failure was already reported, so failing
            // again is skipped. Only a loaded but untradable weekend symbol reports the closed
            // market.
            if (tutorialWeekendSymbol != null)
            {
                _tutorialUnexpectedStateService.MoveToFinishedAndFail("Market is closed for TutorialWeekdaySymbol and TutorialWeekendSymbol");
            }

            return null;
        }

        private async Task<long> GetTutorialWeekdaySymbolId(IPublicCancellationToken publicCancellationToken)
        {
            // Settings are awaited on each call, and the section is read only after they are
            // ready.
            await _guiSettings.ReadyAsync(publicCancellationToken);
            return _guiSettings.Section.TutorialWeekdaySymbolId;
        }     
        
        private async Task<long> GetTutorialWeekendSymbolId(IPublicCancellationToken publicCancellationToken)
        {
            await _guiSettings.ReadyAsync(publicCancellationToken);
            return _guiSettings.Section.TutorialWeekendSymbolId;
        }
        
        private async Task<ISymbol> GetSymbolForTutorial(long symbolId, IPublicCancellationToken publicCancellationToken)
        {
            await _symbolRepository.ReadyAsync(publicCancellationToken);
            
            // A failed result is not final by itself, because the repository may have lost
            // readiness while the request was in flight.
            var result = await _symbolRepository.GetSymbolModelById(symbolId, publicCancellationToken);
            if (result.Succeed)
            {
                return result.SymbolModel;
            }

            if (_symbolRepository.IsReady == false)
            {
                _logger.Info("symbolRepository becomes not ready");
                // Retries through the same method, which waits for readiness again before asking.
                // This repeats for as long as requests fail with the repository not ready.
                return await GetSymbolForTutorial(symbolId, publicCancellationToken);
            }

            // Any other failure ends the tutorial, and the message carries the symbol id and the
            // repository's error.
            _tutorialUnexpectedStateService.MoveToFinishedAndFail($"Error during getting symbol with Id {symbolId}, error: {result.Error}");
            return null;
        }

        private async Task<bool> CanTradeWithSymbol(ISymbol symbolModel, IPublicCancellationToken publicCancellationToken)
        {
            if (symbolModel == null)
            {
                return false;
            }
            
            // Null is checked before waiting, so a missing symbol returns false without touching
            // the calculator.
            await _tradingSessionsCalculator.ReadyAsync(publicCancellationToken);

            var isMarketOpenNow = _tradingSessionsCalculator.IsMarketOpenNow(symbolModel);
            
            _logger.Info($"CanTradeWithSymbol symbolName: {symbolModel.Name}, isMarketOpenNow: {isMarketOpenNow}, isShortSellingEnabled: {symbolModel.IsShortSellingEnabled} tradingMode: {symbolModel.TradingMode}");
            
            // All three conditions must hold. An open market still returns false if short selling
            // is disabled or the trading mode is anything other than FullAccess.
            return isMarketOpenNow && symbolModel.IsShortSellingEnabled && symbolModel.TradingMode == TradingMode.FullAccess;
        }
    }
}
