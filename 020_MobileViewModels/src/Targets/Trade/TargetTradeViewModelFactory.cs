/*
 * Creates TargetTradeViewModel instances from a fixed set of services received once and the
 * per-call symbol, target, listener, trade mode and method name. The services and sub-factories
 * are stored unchanged and passed into every view model, so all created view models share the same
 * service instances. Each view model still builds its own size context, status source, commands
 * and child view models through the shared sub-factories.
 */
using Common.Domain.Targets;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Symbols.Trade.Quotes;
 
namespace Mobile.ViewModels.Targets.Trade
{
    /// <summary>
    /// Exported under ITargetTradeViewModelFactory with InstanceKind.Single, so consumers resolve
    /// it through the interface rather than constructing it.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ITargetTradeViewModelFactory))]
    public class TargetTradeViewModelFactory : ITargetTradeViewModelFactory
    {
        /// <summary>
        /// Every field is assigned once in the constructor and then only read by Create. A single
        /// instance can therefore serve any number of Create calls without keeping state between
        /// them.
        /// </summary>
        private readonly IActivateAccountService _activateAccountService;
        private readonly ITapTradeConfirmationService _confirmationService;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly ISizeContextFactory _sizeContextFactory;
        private readonly ISizePersistenceServiceFactory _sizePersistenceServiceFactory;
        private readonly IFactory<ISizeContext, ISymbolContext, ISizeViewModelWithDescription> _sizeViewModelFactory;
        private readonly IFactory<ISymbolContext, ISymbolStatusValueSource> _symbolStatusValueSourceFactory;

        private readonly IFactory<ISymbolContext, ISizeContext, ISymbolTradeQuotesViewModel>
            _symbolTradeQuotesViewModelFactory;

        private readonly ITargetProtectionsViewModelFactory _targetProtectionsViewModelFactory;
        private readonly ITargetTradingService _targetTradingService;

        /// <summary>
        /// The constructor only stores references and does no work. Nothing is created until Create
        /// builds a view model.
        /// </summary>
        public TargetTradeViewModelFactory(ISizeContextFactory sizeContextFactory,
            IActivateAccountService activateAccountService,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusValueSourceFactory,
            IFactory<ISymbolContext, ISizeContext, ISymbolTradeQuotesViewModel> symbolTradeQuotesViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            ISizePersistenceServiceFactory sizePersistenceServiceFactory,
            IFactory<ISizeContext, ISymbolContext, ISizeViewModelWithDescription> sizeViewModelFactory,
            ITargetTradingService targetTradingService,
            ITargetProtectionsViewModelFactory targetProtectionsViewModelFactory,
            ITapTradeConfirmationService confirmationService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _sizeContextFactory = sizeContextFactory;
            _activateAccountService = activateAccountService;
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _symbolTradeQuotesViewModelFactory = symbolTradeQuotesViewModelFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _sizePersistenceServiceFactory = sizePersistenceServiceFactory;
            _sizeViewModelFactory = sizeViewModelFactory;
            _targetTradingService = targetTradingService;
            _targetProtectionsViewModelFactory = targetProtectionsViewModelFactory;
            _confirmationService = confirmationService;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        /// <summary>
        /// Each call returns a new, independent view model. It subscribes to the given contexts'
        /// events as soon as it is built and releases them only in its Dispose. The caller must
        /// Activate it to get quotes, Deactivate it, and Dispose it when finished. The listener may
        /// be null because the view model checks for it before notifying.
        /// </summary>
        public ITargetTradeViewModel Create(ISymbolContext symbolContext, ITargetContext targetContext,
            ITargetTradeListener targetTradeListener, TapTradeMode tradeMode, string methodName)
        {
            // The arguments are positional and follow the view model's constructor order, which
            // differs from this class's constructor order. The factory parameters have distinct
            // generic types, so swapping two of them would not compile.
            return new TargetTradeViewModel(symbolContext, targetContext, targetTradeListener, tradeMode,
                methodName, _sizeContextFactory, _activateAccountService, _symbolStatusValueSourceFactory,
                _symbolTradeQuotesViewModelFactory, _mobileRelayCommandFactory, _sizePersistenceServiceFactory,
                _sizeViewModelFactory,
                _targetTradingService, _targetProtectionsViewModelFactory, _confirmationService, _privateCancellationTokenFactory);
        }
    }
}
