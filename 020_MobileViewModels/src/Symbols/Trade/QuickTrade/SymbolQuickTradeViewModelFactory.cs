/*
 * Builds SymbolQuickTradeViewModel instances: this factory holds the shared services and
 * sub-factories, and each Create call adds the caller's symbol context, size context and method
 * name. Every view model gets the same service and factory instances. Per-panel objects, such as
 * the status source, the order listeners, the commands and the size view model, are made inside
 * each view model from the factories passed here, and that view model disposes them. The factory
 * keeps no state between calls.
 */
using Core.Container;
using Core.Container.Attributes;
using Common.Domain.ValueSources;
using Common.Domain.Trading;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Symbols.Trade.Quotes;
using Mobile.ViewModels.Symbols.Trade.TradeButtons;


namespace Mobile.ViewModels.Symbols.Trade.QuickTrade
{
    /// <summary>
    /// Registered as a single shared instance, so the services injected below are captured once and
    /// reused for every view model it creates.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISymbolQuickTradeViewModelFactory))]
    public class SymbolQuickTradeViewModelFactory : ISymbolQuickTradeViewModelFactory
    {
        #region Fields

        private readonly
            IFactory<ISymbolContext, ISizeContext, ISymbolTradeQuotesViewModel> _symbolTradeQuotesViewModelFactory;

        private readonly IActivateAccountService _activateAccountService;

        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        private readonly IFactory<IMarketOrderCommandListener> _orderCommandListenerFactory;

        private readonly IQuickTradeCheckToleranceSettingsService _quickTradeCheckToleranceSettingsService;
        private readonly IQuickTradeSettingsService _quickTradeSettingsService;
        private readonly ISizeViewModelFactory _sizeViewModelFactory;

        private readonly IFactory<ISymbolContext, ISymbolStatusValueSource> _symbolStatusValueSourceFactory;

        private readonly ITradeButtonEventSource _tradeButtonEventSource;
        private readonly ITradeCommandFactory _tradeCommandFactory;

        private readonly ITradingCommandService _tradingCommandService;

        /// <summary>
        /// Shared by all created view models; each wraps it with AsEager and disposes only its own
        /// wrapper, so this source stays usable for later Create calls.
        /// </summary>
        private readonly ITutorialCurrentStepValueSource _tutorialCurrentStepValueSource;

        #endregion

        #region Constructors

        /// <summary>
        /// Only stores its dependencies; nothing is created or subscribed until Create is called.
        /// </summary>
        public SymbolQuickTradeViewModelFactory(
            ITradingCommandService tradingCommandService,
            IQuickTradeSettingsService quickTradeSettingsService,
            ITradeCommandFactory tradeCommandFactory,
            IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService,
            IActivateAccountService activateAccountService,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusValueSourceFactory,
            IFactory<ISymbolContext, ISizeContext, ISymbolTradeQuotesViewModel> symbolTradeQuotesViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            ISizeViewModelFactory sizeViewModelFactory,
            ITradeButtonEventSource tradeButtonEventSource,
            ITutorialCurrentStepValueSource tutorialCurrentStepValueSource,
            IFactory<IMarketOrderCommandListener> orderCommandListenerFactory)
        {
            _tradingCommandService = tradingCommandService;
            _quickTradeSettingsService = quickTradeSettingsService;
            _tradeCommandFactory = tradeCommandFactory;
            _quickTradeCheckToleranceSettingsService = quickTradeCheckToleranceSettingsService;
            _activateAccountService = activateAccountService;
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _symbolTradeQuotesViewModelFactory = symbolTradeQuotesViewModelFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _sizeViewModelFactory = sizeViewModelFactory;
            _tradeButtonEventSource = tradeButtonEventSource;
            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource;
            _orderCommandListenerFactory = orderCommandListenerFactory;
        }

        #endregion

        #region ISymbolQuickTradeViewModelFactory implementation

        /// <summary>
        /// Each call returns a new, independent view model that the caller owns and must dispose;
        /// the method name is passed on unchanged into every order parameter that view model
        /// builds.
        /// </summary>
        public ISymbolQuickTradeViewModel Create(
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            string methodName)
        {
            // The argument order follows the view model's constructor, not this factory's, so the
            // trade-button event source moves to fourth place here.
            return new SymbolQuickTradeViewModel(
                symbolContext,
                sizeContext,
                methodName,
                _tradeButtonEventSource,
                _tradingCommandService,
                _quickTradeSettingsService,
                _tradeCommandFactory,
                _quickTradeCheckToleranceSettingsService,
                _activateAccountService,
                _symbolStatusValueSourceFactory,
                _symbolTradeQuotesViewModelFactory,
                _mobileRelayCommandFactory,
                _sizeViewModelFactory,
                _tutorialCurrentStepValueSource,
                _orderCommandListenerFactory);
        }

        #endregion
    }
}
