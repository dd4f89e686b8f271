/*
 * Turns each domain blotter item into the view model that shows it, picking the view model class
 * by which item interface the object implements. The container supplies one set of services
 * through the constructor. Create hands each new view model only the subset its constructor takes,
 * and every case includes the blotter time value source factory and the analytics service. Cases
 * are tested from top to bottom, so the first listed interface the item implements decides the
 * result. An item that matches none ends in an exception, so a new item kind needs its own case
 * here.
 */
using System;
using Mobile.ViewModels.Blotter.Items.Autochartist;
using Mobile.ViewModels.Blotter.Items.Autochartist.Trade;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Blotter.Items.AccountCreated;
using Mobile.ViewModels.Blotter.Items.PellaroLogin;
using Mobile.ViewModels.Blotter.Items.Copy;
using Mobile.ViewModels.Blotter.Items.Deposit;
using Mobile.ViewModels.Blotter.Items.EconomicCalendar;
using Mobile.ViewModels.Blotter.Items.FxStreetNews;
using Mobile.ViewModels.Blotter.Items.Target;
using Mobile.ViewModels.Blotter.Items.Trade;
using Mobile.ViewModels.Blotter.Items.Unknown;
using Mobile.ViewModels.Blotter.Items.Withdrawal;
using Mobile.ViewModels.Blotter.ValueSources;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.ValueSources;
using Mobile.Domain.Autochartist;
using Mobile.Domain.Blotter.Events;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.Domain.Symbols.Quotes;
using Mobile.Domain.Blotter.Events.FxStreetNews;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Domain.Context;
using Common.ViewModels.Formatting;
using Common.ViewModels.SymbolInfo;
using Core.Container;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Blotter.Items
{
    /// <summary>
    /// Exported to the container under the IBlotterItemViewModelFactory contract with
    /// InstanceKind.Single, so consumers that ask for that interface get this class together with
    /// the services injected into it.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IBlotterItemViewModelFactory))]
    public class BlotterItemViewModelFactory : IBlotterItemViewModelFactory
    {
        /// <summary>
        /// Passed to every view model created below, together with the blotter time value source
        /// factory; these two are the only services that all cases share.
        /// </summary>
        private readonly IAnalyticService _analyticService;
        /// <summary>
        /// The three autochartist factories, the symbol context factory and the spot quote
        /// subscription manager are used by the autochartist case alone.
        /// </summary>
        private readonly IBlotterAutochartistDetailsViewModelFactory _autochartistDetailsViewModelFactory;
        private readonly IAutochartistTradeViewModelFactory _autochartistTradeViewModelFactory;
        private readonly IFactory<IAutochartist, IAutochartistViewModel> _autochartistViewModelFactory;
        /// <summary>
        /// Size formatter shared by the pending-order filled, market-order filled, order rejected,
        /// position modified and position closed cases.
        /// </summary>
        private readonly IBlotterSizeFormatter _blotterSizeFormatter;
        private readonly IBlotterTimeValueSourceFactory _blotterTimeValueSourceFactory;
        private readonly IBuildConfiguration _buildConfiguration;
        /// <summary>
        /// The connection manager and the trading account info are passed only to the order
        /// rejected and position closed view models.
        /// </summary>
        private readonly IConnectionManager _connectionManager;
        /// <summary>
        /// Content factory shared by the five copy-following cases, which differ only in the view
        /// model class they build.
        /// </summary>
        private readonly IFactory<ICopyInvestmentEventInfo, ICopyInvestmentContentViewModel> _copyInvestmentContentViewModelFactory;
        /// <summary>
        /// Content factory shared by the five copy-strategy cases (created, changed, stopped,
        /// started, removed).
        /// </summary>
        private readonly IFactory<ICopyStrategyEventInfo, ICopyStrategyContentViewModel> _copyStrategyContentViewModelFactory;
        /// <summary>
        /// The HTML description provider and the image view model factory are used only for
        /// FxStreet news items.
        /// </summary>
        private readonly IFxStreetHtmlDescriptionProvider _fxStreetHtmlDescriptionProvider;
        private readonly IFactory<string, IImageViewModel> _imageViewModelFactory;
        /// <summary>
        /// Used only by the account created view model.
        /// </summary>
        private readonly ISymbolDynamicLeverageTierLeverageFormattingService _leverageFormattingService;
        /// <summary>
        /// The manage account command factory, the build configuration and the user time formatted
        /// value source factory are used only by the login item case.
        /// </summary>
        private readonly IManageAccountCommandFactory _manageAccountCommandFactory;
        /// <summary>
        /// Money formatter for the deposit, withdrawal, both commission cases, the five
        /// copy-follower cases and position closed.
        /// </summary>
        private readonly IMoneyFormatter _moneyFormatter;
        /// <summary>
        /// The navigation service and the navigation command factory are always passed as a pair:
        /// every case that takes one takes the other too.
        /// </summary>
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// The news info factory and the news navigation service are used only by the economic
        /// calendar case.
        /// </summary>
        private readonly INewsInfoViewModelFactory _newsInfoViewModelFactory;
        private readonly INewsNavigationService _newsNavigationService;
        /// <summary>
        /// Position action factory shared by the three cases that describe an open position:
        /// pending-order filled, market-order filled and position modified.
        /// </summary>
        private readonly IPositionActionViewModelFactory _positionActionViewModelFactory;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactory;
        /// <summary>
        /// Used only by the target item case, which builds its card content through it.
        /// </summary>
        private readonly IFactory<ITargetBlotterItem, ITargetCardContentViewModel> _targetCardContentViewModelFactory;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly IUserTimeFormattedValueSourceFactory _userTimeFormattedValueSourceFactory;

        /// <summary>
        /// Stores each of the 25 injected services in its field without null checks, so a null
        /// service is passed on unchanged to whichever view models take it; the parameter order
        /// differs from the field order and carries no meaning here.
        /// </summary>
        public BlotterItemViewModelFactory(
            IAutochartistTradeViewModelFactory autochartistTradeViewModelFactory,
            IBlotterSizeFormatter blotterSizeFormatter,
            IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IConnectionManager connectionManager,
            IBuildConfiguration buildConfiguration,
            IFactory<IAutochartist, IAutochartistViewModel> autochartistViewModelFactory,
            IBlotterAutochartistDetailsViewModelFactory autochartistDetailsViewModelFactory,
            IFactory<ICopyStrategyEventInfo, ICopyStrategyContentViewModel>
                copyStrategyContentViewModelFactory,
            IManageAccountCommandFactory manageAccountCommandFactory,
            IFactory<ITargetBlotterItem, ITargetCardContentViewModel> targetCardContentViewModelFactory,
            IMoneyFormatter moneyFormatter,
            INavigationCommandFactory navigationCommandFactory,
            INavigationService navigationService,
            INewsInfoViewModelFactory newsInfoViewModelFactory,
            INewsNavigationService newsNavigationService,
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactory,
            IFactory<ICopyInvestmentEventInfo, ICopyInvestmentContentViewModel>
                copyInvestmentContentViewModelFactory,
            ITradingAccountInfo tradingAccountInfo,
            IUserTimeFormattedValueSourceFactory userTimeFormattedValueSourceFactory,
            IFactory<string, IImageViewModel> imageViewModelFactory,
            IFxStreetHtmlDescriptionProvider fxStreetHtmlDescriptionProvider,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            ISymbolDynamicLeverageTierLeverageFormattingService leverageFormattingService,
            IAnalyticService analyticService,
            IPositionActionViewModelFactory positionActionViewModelFactory)
        {
            _autochartistDetailsViewModelFactory = autochartistDetailsViewModelFactory;
            _autochartistTradeViewModelFactory = autochartistTradeViewModelFactory;
            _autochartistViewModelFactory = autochartistViewModelFactory;
            _blotterSizeFormatter = blotterSizeFormatter;
            _blotterTimeValueSourceFactory = blotterTimeValueSourceFactory;
            _buildConfiguration = buildConfiguration;
            _connectionManager = connectionManager;
            _copyStrategyContentViewModelFactory = copyStrategyContentViewModelFactory;
            _manageAccountCommandFactory = manageAccountCommandFactory;
            _moneyFormatter = moneyFormatter;
            _navigationCommandFactory = navigationCommandFactory;
            _navigationService = navigationService;
            _newsInfoViewModelFactory = newsInfoViewModelFactory;
            _newsNavigationService = newsNavigationService;
            _symbolContextFactory = symbolContextFactory;
            _targetCardContentViewModelFactory = targetCardContentViewModelFactory;
            _copyInvestmentContentViewModelFactory = copyInvestmentContentViewModelFactory;
            _tradingAccountInfo = tradingAccountInfo;
            _userTimeFormattedValueSourceFactory = userTimeFormattedValueSourceFactory;
            _imageViewModelFactory = imageViewModelFactory;
            _fxStreetHtmlDescriptionProvider = fxStreetHtmlDescriptionProvider;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _leverageFormattingService = leverageFormattingService;
            _analyticService = analyticService;
            _positionActionViewModelFactory = positionActionViewModelFactory;
        }

        /// <summary>
        /// Builds a fresh view model on each call; nothing is cached, so calling twice for the same
        /// item yields two separate view models, each with its own state.
        /// </summary>
        public IBlotterItemViewModel Create(IBlotterItem item)
        {
            // C# type patterns are checked in source order and the first match wins, so an item
            // that implements several of these interfaces gets the view model of the earliest one,
            // and moving a case can change which view model such an item gets.
            switch (item)
            {
                // The login case is the only one that receives the build configuration, the manage
                // account command factory and the user time formatted value source factory.
                case IPellaroLoginItem pellaroLoginItem:
                    return new PellaroLoginItemViewModel(pellaroLoginItem, _blotterTimeValueSourceFactory, _buildConfiguration, _userTimeFormattedValueSourceFactory, _manageAccountCommandFactory, _analyticService);

                case IEconomicCalendarBlotterItem economicCalendarBlotterItem:
                    return new EconomicCalendarItemViewModel(economicCalendarBlotterItem, _blotterTimeValueSourceFactory, _newsInfoViewModelFactory, _navigationService, _navigationCommandFactory, _newsNavigationService, _analyticService);

                case ITargetBlotterItem targetBlotterItem:
                    return new TargetBlotterItemViewModel(targetBlotterItem, _blotterTimeValueSourceFactory, _targetCardContentViewModelFactory, _analyticService);

                case IUnknownBlotterItem unknownBlotterItem:
                    return new UnknownBlotterItemViewModel(unknownBlotterItem, _blotterTimeValueSourceFactory, _analyticService);

                // Autochartist items take the largest argument list of any case: ten arguments,
                // counting the item itself.
                case IAutochartistBlotterItem autochartistBlotterItem:
                    return new AutochartistItemViewModel(autochartistBlotterItem, _blotterTimeValueSourceFactory, _autochartistViewModelFactory, _autochartistDetailsViewModelFactory, _symbolContextFactory, _autochartistTradeViewModelFactory, _navigationService, _navigationCommandFactory, _spotQuoteSubscriptionManager, _analyticService);

                // Pending-order and market-order fills get identical argument lists; an item that
                // implemented both interfaces would take the pending case, because it comes first.
                case IPendingOrderFilledBlotterItem pendingOrderFilledBlotterItem:
                    return new PendingOrderFilledItemViewModel(pendingOrderFilledBlotterItem, _blotterTimeValueSourceFactory, _blotterSizeFormatter, _analyticService, _positionActionViewModelFactory);

                case IMarketOrderFilledBlotterItem marketOrderFilledBlotterItem:
                    return new MarketOrderFilledItemViewModel(marketOrderFilledBlotterItem, _blotterTimeValueSourceFactory, _blotterSizeFormatter, _analyticService, _positionActionViewModelFactory);

                case IOrderRejectedBlotterItem orderRejectedBlotterItem:
                    // Order rejected and position closed are the only view models given the
                    // trading account info and the connection manager, alongside the navigation
                    // pair.
                    return new OrderRejectedItemViewModel(orderRejectedBlotterItem, _blotterTimeValueSourceFactory, _blotterSizeFormatter, _navigationService, _navigationCommandFactory, _tradingAccountInfo, _connectionManager, _analyticService);

                case IAccountCreatedItem accountCreatedItem:
                    return new AccountCreatedItemViewModel(accountCreatedItem, _blotterTimeValueSourceFactory, _leverageFormattingService, _analyticService);

                case IDepositBlotterItem depositBlotterItem:
                    return new DepositItemViewModel(depositBlotterItem, _blotterTimeValueSourceFactory, _moneyFormatter, _analyticService);

                case IWithdrawalBlotterItem withdrawalBlotterItem:
                    return new WithdrawalItemViewModel(withdrawalBlotterItem, _blotterTimeValueSourceFactory, _moneyFormatter, _analyticService);

                // The five copy-strategy cases share one argument shape: item, time source,
                // strategy content factory, navigation pair, analytics.
                case ICopyStrategyCreatedBlotterItem copyStrategyCreatedBlotterItem:
                    return new CopyStrategyCreatedItemViewModel(copyStrategyCreatedBlotterItem, _blotterTimeValueSourceFactory, _copyStrategyContentViewModelFactory, _navigationService, _navigationCommandFactory, _analyticService);

                case ICopyStrategyChangedBlotterItem copyStrategyChangedBlotterItem:
                    return new CopyStrategyChangedItemViewModel(copyStrategyChangedBlotterItem, _blotterTimeValueSourceFactory, _copyStrategyContentViewModelFactory, _navigationService, _navigationCommandFactory, _analyticService);

                case ICopyStrategyStoppedBlotterItem copyStrategyStoppedBlotterItem:
                    return new CopyStrategyStoppedItemViewModel(copyStrategyStoppedBlotterItem, _blotterTimeValueSourceFactory, _copyStrategyContentViewModelFactory, _navigationService, _navigationCommandFactory, _analyticService);

                case ICopyStrategyStartedBlotterItem copyStrategyStartedBlotterItem:
                    return new CopyStrategyStartedItemViewModel(copyStrategyStartedBlotterItem, _blotterTimeValueSourceFactory, _copyStrategyContentViewModelFactory, _navigationService, _navigationCommandFactory, _analyticService);

                case ICopyStrategyRemovedBlotterItem copyStrategyRemovedBlotterItem:
                    return new CopyStrategyRemovedItemViewModel(copyStrategyRemovedBlotterItem, _blotterTimeValueSourceFactory, _copyStrategyContentViewModelFactory, _navigationService, _navigationCommandFactory, _analyticService);

                // The commission and copy-follower cases share one shape: the money formatter plus
                // the navigation pair, with no content factory.
                case ICopyReceivedCommissionsBlotterItem copyReceivedCommissionsBlotterItem:
                    return new CopyReceivedCommissionsBlotterItemViewModel(copyReceivedCommissionsBlotterItem, _blotterTimeValueSourceFactory, _moneyFormatter, _navigationService, _navigationCommandFactory, _analyticService);

                case ICopyPaidCommissionsBlotterItem copyPaidCommissionsBlotterItem:
                    return new CopyPaidCommissionsBlotterItemViewModel(copyPaidCommissionsBlotterItem, _blotterTimeValueSourceFactory, _moneyFormatter, _navigationService, _navigationCommandFactory, _analyticService);

                case ICopyFollowerAddedFundsBlotterItem copyFollowerAddedFundsBlotterItem:
                    return new CopyFollowerAddedFundsItemViewModel(copyFollowerAddedFundsBlotterItem, _blotterTimeValueSourceFactory, _moneyFormatter, _navigationService, _navigationCommandFactory, _analyticService);

                case ICopyFollowerStartedCopyingBlotterItem copyFollowerStartedCopyingBlotterItem:
                    return new CopyFollowerStartedCopyingItemViewModel(copyFollowerStartedCopyingBlotterItem, _blotterTimeValueSourceFactory, _moneyFormatter, _navigationService, _navigationCommandFactory, _analyticService);

                case ICopyFollowerCreatedCopyingBlotterItem copyFollowerCreatedCopyingBlotterItem:
                    return new CopyFollowerCreatedCopyingItemViewModel(copyFollowerCreatedCopyingBlotterItem, _blotterTimeValueSourceFactory, _moneyFormatter, _navigationService, _navigationCommandFactory, _analyticService);

                case ICopyFollowerStoppedCopyingBlotterItem copyFollowerStoppedCopyingBlotterItem:
                    return new CopyFollowerStoppedCopyingItemViewModel(copyFollowerStoppedCopyingBlotterItem, _blotterTimeValueSourceFactory, _moneyFormatter, _navigationService, _navigationCommandFactory, _analyticService);

                case ICopyFollowerWithdrewFundsBlotterItem copyFollowerWithdrewFundsBlotterItem:
                    return new CopyFollowerWithdrewFundsItemViewModel(copyFollowerWithdrewFundsBlotterItem, _blotterTimeValueSourceFactory, _moneyFormatter, _navigationService, _navigationCommandFactory, _analyticService);

                // The five copy-following cases pass the investment content factory where the
                // strategy cases pass the strategy content factory.
                case ICopyFollowingStartedBlotterItem copyFollowingStartedBlotterItem:
                    return new CopyFollowingStartedItemViewModel(copyFollowingStartedBlotterItem, _blotterTimeValueSourceFactory, _copyInvestmentContentViewModelFactory , _navigationService, _navigationCommandFactory, _analyticService);

                case ICopyFollowingStoppedBlotterItem copyFollowingStoppedBlotterItem:
                    return new CopyFollowingStoppedItemViewModel(copyFollowingStoppedBlotterItem, _blotterTimeValueSourceFactory, _copyInvestmentContentViewModelFactory, _navigationService, _navigationCommandFactory, _analyticService);

                case ICopyFollowingStrategyProviderRemovedBlotterItem copyFollowingStrategyProviderRemovedBlotterItem:
                    return new CopyFollowingStrategyProviderRemovedItemViewModel(copyFollowingStrategyProviderRemovedBlotterItem, _blotterTimeValueSourceFactory, _copyInvestmentContentViewModelFactory, _navigationService, _navigationCommandFactory, _analyticService);

                case ICopyFollowingStrategyProviderResumedBlotterItem copyFollowingStrategyProviderResumedBlotterItem:
                    return new CopyFollowingStrategyProviderResumedItemViewModel(copyFollowingStrategyProviderResumedBlotterItem, _blotterTimeValueSourceFactory, _copyInvestmentContentViewModelFactory, _navigationService, _navigationCommandFactory, _analyticService);

                case ICopyFollowingStrategyProviderStoppedBlotterItem copyFollowingStrategyProviderStoppedBlotterItem:
                    return new CopyFollowingStrategyProviderStoppedItemViewModel(copyFollowingStrategyProviderStoppedBlotterItem, _blotterTimeValueSourceFactory, _copyInvestmentContentViewModelFactory, _navigationService, _navigationCommandFactory, _analyticService);

                // FxStreet news is the only case that takes the image view model factory and the
                // HTML description provider.
                case IFxStreetNewsItem fxStreetNewsBlotterItem:
                    return new FxStreetNewsItemViewModel(fxStreetNewsBlotterItem, _blotterTimeValueSourceFactory, _imageViewModelFactory, _navigationService, _navigationCommandFactory, _fxStreetHtmlDescriptionProvider, _analyticService);

                case IPositionModifiedBlotterItem positionModifiedBlotterItem:
                    return new PositionModifiedItemViewModel(positionModifiedBlotterItem, _blotterTimeValueSourceFactory, _blotterSizeFormatter, _analyticService, _positionActionViewModelFactory);

                // Position closed is the only case that takes both the money formatter and the
                // size formatter.
                case IPositionClosedBlotterItem positionClosedBlotterItem:
                    return new PositionClosedItemViewModel(positionClosedBlotterItem, _blotterTimeValueSourceFactory, _moneyFormatter, _blotterSizeFormatter, _navigationService, _navigationCommandFactory, _tradingAccountInfo, _connectionManager, _analyticService);

                // Unmatched types throw ArgumentException naming the concrete type; a null item
                // also lands here, because type patterns never match null, and item.GetType() then
                // throws NullReferenceException instead.
                default:
                    throw new ArgumentException($"{item.GetType().Name} does not have corresponding view model");
            }
        }
    }
}
