/*
 * Maps a requested service type to its registration entries for the lookup methods numbered 406 to
 * 416 in the partial class CompileTimeRegistrations. Each GetRegistrations method takes a Type and
 * compares its FullName against string literals one after another. On the first match it calls
 * CreateRegistrations with the implementation type, an InstanceKind, an Owned value and the array
 * of types that registration provides. The methods are static and share no state; each result
 * depends only on the argument, CreateRegistrations and EmptyArray. A request that matches no
 * literal gets EmptyArray.
 */
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using System;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Looks up one bucket of the table. The requested type's FullName is compared against each
        /// known service name, and the first match returns its implementation, lifetime, ownership
        /// and provided types. The names in a bucket are distinct, so the order of the checks does
        /// not change the result. Matching goes by name rather than by Type identity, so a
        /// same-named type from another assembly would match too. A null serviceType throws
        /// NullReferenceException on the FullName access. A type whose FullName is null, such as a
        /// generic parameter, compares unequal to every literal and gets EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations406(System.Type serviceType)
        {
            // This string must equal Type.FullName exactly, because string == is ordinal and
            // case-sensitive. If the interface is renamed or moved to another namespace, the code
            // still compiles, since the typeof on the next line follows the rename. This literal
            // then never matches, and the lookup quietly returns EmptyArray, so keep the two in
            // step.
            if (serviceType.FullName == "Common.Domain.Repositories.Account.IAccountsFromAllBrokersRepository") {
                // The service type sits in Common.Domain while the implementation lives in
                // Common.Infrastructure. Only the service type's name is the key; the
                // implementation's namespace plays no part in matching.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.AccountsFromAllBrokersRepository), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Domain.Repositories.Account.IAccountsFromAllBrokersRepository) });
            }
            // This is the usual shape of an entry. The interface's full name is the key, and the
            // provided array holds that same interface as its only element, so the literal and the
            // typeof inside the array must name the same type.
            if (serviceType.FullName == "Mobile.ViewModels.Commands.ISkipQuickClickCommandFactory") {
                // The implementation sits in the same namespace as its interface. A rename of
                // either type is caught by the typeof expressions, but not by the literal on the
                // line above.
                return CreateRegistrations(typeof(Mobile.ViewModels.Commands.SkipQuickClickCommandFactory), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.ViewModels.Commands.ISkipQuickClickCommandFactory) });
            }
            // An unknown name returns EmptyArray rather than null, so callers can enumerate the
            // result without a null check.
            return EmptyArray;
        }
        /// <summary>
        /// Has the same contract as GetRegistrations406, with four checks. For example, a type
        /// whose FullName is "Mobile.Domain.CId.ILoginScreenService" fails the first check, matches
        /// the second, and returns the Single registration of LoginScreenService without evaluating
        /// the last two checks.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations407(System.Type serviceType)
        {
            // The key repeats the full namespace path of the provided interface character for
            // character. A type named IMementoFileStorage in any other namespace has a different
            // FullName and falls through.
            if (serviceType.FullName == "Mobile.Infrastructure.Persistence.PersistenceService.IMementoFileStorage") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Persistence.PersistenceService.MementoFileStorage), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.Infrastructure.Persistence.PersistenceService.IMementoFileStorage) });
            }
            // The literal carries the service's namespace, Mobile.Domain.CId. Only that full
            // string decides the match; the implementation's location on the next lines does not.
            if (serviceType.FullName == "Mobile.Domain.CId.ILoginScreenService") {
                // The service type is in Mobile.Domain.CId and the implementation in
                // Mobile.Infrastructure.Connection, so moving the implementation leaves this key
                // unchanged.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.LoginScreenService), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.Domain.CId.ILoginScreenService) });
            }
            // This is the first PerDependency entry in this method. Matching works the same way
            // for every InstanceKind, so the lifetime has no effect on which branch is taken.
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions.IPartnerTransactionCollectionViewModel") {
                // Every entry in these methods pairs Single with Owned.ByContainer and
                // PerDependency with Owned.Externally. No entry shown mixes the two.
                return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions.PartnerTransactionCollectionViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions.IPartnerTransactionCollectionViewModel) });
            }
            // The key string is long, and every segment of it must match. A change to any
            // namespace segment of IPlaceOrderButtonDescriptionForMarketOrderValueSource makes
            // this branch unreachable, and no build error reports it.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources.IPlaceOrderButtonDescriptionForMarketOrderValueSource") {
                // The implementation and the service share the ValueSources namespace. The
                // provided array holds only the interface, so this registration lists no concrete
                // type.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources.PlaceOrderButtonDescriptionForMarketOrderValueSource), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources.IPlaceOrderButtonDescriptionForMarketOrderValueSource) });
            }
            // Reached when none of the four names match. That includes a request for a concrete
            // class such as PartnerTransactionCollectionViewModel, because every key in this
            // method is an interface name.
            return EmptyArray;
        }
        /// <summary>
        /// Has the same contract, with six checks. One entry provides two types, but the lookup
        /// still keys on a single name.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations408(System.Type serviceType)
        {
            // Storage and factory entries for the MarketDepth namespace are split between this
            // method and GetRegistrations411. A request for IMarketDepthModelFactory therefore
            // gets EmptyArray here, and a match exists only in the other method.
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.MarketDepth.Storage.IMarketDepthModelStorage") {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.MarketDepth.Storage.MarketDepthModelStorage), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Infrastructure.Server.Repositories.MarketDepth.Storage.IMarketDepthModelStorage) });
            }
            // The key is the non-generic interface name. Its FullName contains no generic arity
            // marker or type arguments, so a plain string comparison is enough to match it.
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Bonuses.IBonusTransactionsPumpSource") {
                // This registration lists two service types, but this method only matches the name
                // of IBonusTransactionsPumpSource. A request for the closed generic
                // IFrontendPumpSource<IBonusTransaction> cannot hit any check here. The FullName
                // of a closed generic type embeds assembly-qualified type arguments, so it equals
                // none of these literals.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Bonuses.BonusTransactionsPumpSource), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Infrastructure.Server.Repositories.Bonuses.IBonusTransactionsPumpSource), typeof(Common.Infrastructure.Server.Repositories.IFrontendPumpSource<Common.Domain.Bonuses.IBonusTransaction>) });
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.EconomicCalendar.Loader.IEconomicCalendarEventsLoader") {
                // Both types are named by typeof, so a rename of either one shows up as a build
                // error. The key literal on the line above is the only part that can silently
                // drift.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.EconomicCalendar.Loader.EconomicCalendarEventsLoader), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Infrastructure.Server.EconomicCalendar.Loader.IEconomicCalendarEventsLoader) });
            }
            // The service interface lives in Mobile.ViewModels.Navigation, while the
            // implementation comes from Mobile.Infrastructure.Services. The key follows the
            // interface's namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.IUIThreadViewShownEventSource") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Services.UIThreadViewShownEventSource), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.ViewModels.Navigation.IUIThreadViewShownEventSource) });
            }
            if (serviceType.FullName == "Mobile.Infrastructure.CId.Chat.IProtoCIdMessageToChatMessageTranslator") {
                // A translator with a Single lifetime, owned by the container, keyed and provided
                // under the same interface name.
                return CreateRegistrations(typeof(Mobile.Infrastructure.CId.Chat.ProtoCIdMessageToChatMessageTranslator), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.Infrastructure.CId.Chat.IProtoCIdMessageToChatMessageTranslator) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.IPendingOrderDetailsViewModel") {
                // Pending order details are registered PerDependency with Owned.Externally, unlike
                // the service entries above them in this method.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.PendingOrderDetailsViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.IPendingOrderDetailsViewModel) });
            }
            // Any name other than the six above returns EmptyArray, including names that differ
            // only in letter case, because == compares ordinally.
            return EmptyArray;
        }
        /// <summary>
        /// Has the same contract, with three checks. Two of them are PerDependency entries.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations409(System.Type serviceType)
        {
            // The service interface is in Common.Connection.Connection, and the implementation is
            // in Common.Infrastructure.Connection.AutoConnect. Only the first of these names
            // appears in the key.
            if (serviceType.FullName == "Common.Connection.Connection.ISuspendReconnectionProvider") {
                return CreateRegistrations(typeof(Common.Infrastructure.Connection.AutoConnect.SuspendReconnectionProvider), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Connection.Connection.ISuspendReconnectionProvider) });
            }
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ITopUpTheBalanceTutorialState") {
                // The tutorial state is registered PerDependency with Owned.Externally.
                // IDepositOptionsTutorialState in GetRegistrations414 has the same shape, with its
                // Domain interface and Infrastructure implementation.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.TopUpTheBalanceTutorialState), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.ITopUpTheBalanceTutorialState) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.Menu.IChartIndicatorSheetViewModel") {
                // The indicator sheet view model is registered PerDependency with Owned.Externally
                // and provides only its interface.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.IndicatorList.Menu.ChartIndicatorSheetViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Chart.IndicatorList.Menu.IChartIndicatorSheetViewModel) });
            }
            // Returns the shared EmptyArray for any unmatched name.
            return EmptyArray;
        }
        /// <summary>
        /// Has the same contract, with six checks, which mix Single and PerDependency entries.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations410(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Symbols.Quotes.Vwap.IConvertSizeToVolumeValueSourceFactory") {
                // The factory and its interface share the Common.Domain.Symbols.Quotes.Vwap
                // namespace. The registration is Single, owned by the container.
                return CreateRegistrations(typeof(Common.Domain.Symbols.Quotes.Vwap.ConvertSizeToVolumeValueSourceFactory), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Domain.Symbols.Quotes.Vwap.IConvertSizeToVolumeValueSourceFactory) });
            }
            if (serviceType.FullName == "Common.Domain.Chart.ITimeFramePeriodsService") {
                // TimeFramePeriodsService is registered Single under ITimeFramePeriodsService, and
                // both types sit in Common.Domain.Chart.
                return CreateRegistrations(typeof(Common.Domain.Chart.TimeFramePeriodsService), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Domain.Chart.ITimeFramePeriodsService) });
            }
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.Providers.Fix.ISymbolFixPropertiesProvider") {
                // This provider is registered PerDependency with Owned.Externally. Other providers
                // here, such as IWatchlistCollectionStateProvider in GetRegistrations412, are
                // Single, so the kind is set per entry and not by the name suffix.
                return CreateRegistrations(typeof(Common.ViewModels.SymbolInfo.Providers.Fix.SymbolFixPropertiesProvider), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Common.ViewModels.SymbolInfo.Providers.Fix.ISymbolFixPropertiesProvider) });
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.ITotalEstimatedNetWorthTranslator") {
                // A translator registered Single, like the other ProfileManagement translator in
                // GetRegistrations415.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.Translation.TotalEstimatedNetWorthTranslator), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Infrastructure.Server.ProfileManagement.Translation.ITotalEstimatedNetWorthTranslator) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.Commands.ILogoutCommand") {
                // LogoutCommand is registered PerDependency. IOpenQuickDepositCommand in
                // GetRegistrations415 uses PerLifetimeScope, so commands do not all share one
                // lifetime.
                return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.Items.Commands.LogoutCommand), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Navigation.Items.Commands.ILogoutCommand) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewSentimentsCardViewModel") {
                // A card view model registered PerDependency with Owned.Externally, keyed by its
                // interface.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.SymbolOverviewSentimentsCardViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewSentimentsCardViewModel) });
            }
            // Returns EmptyArray when none of the six names match.
            return EmptyArray;
        }
        /// <summary>
        /// Has the same contract, with six checks. One of them is keyed by a concrete class name
        /// rather than an interface.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations411(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Positions.IProtoTrailingSLChangedEventSource") {
                // An event source registered Single, keyed by its interface, with both types in
                // Common.Infrastructure.Server.Repositories.Positions.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Positions.ProtoTrailingSLChangedEventSource), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Infrastructure.Server.Repositories.Positions.IProtoTrailingSLChangedEventSource) });
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.MarketDepth.Storage.IMarketDepthModelFactory") {
                // This is the factory half of the MarketDepth storage pair. Its storage
                // counterpart is matched in GetRegistrations408, not here.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.MarketDepth.Storage.MarketDepthModelFactory), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Infrastructure.Server.Repositories.MarketDepth.Storage.IMarketDepthModelFactory) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands.IEditSymbolsCommand") {
                // A command registered PerDependency, owned externally, under its
                // Watchlist.Commands interface.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands.EditSymbolsCommand), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands.IEditSymbolsCommand) });
            }
            // Here the key is the concrete class, not its interface. The returned registration
            // still provides IPriceAlertViewModel as well, yet a request naming
            // IPriceAlertViewModel does not match in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.PriceAlertViewModel") {
                // The implementation type appears twice: as the first argument and as the second
                // provided type. The interface is listed first in the provided array.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.PriceAlertViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IPriceAlertViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.PriceAlertViewModel) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.IStrategyProvidersShareToolbarItemViewModel") {
                // A toolbar item view model registered PerDependency, matched by its full CopyApp
                // interface path.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.StrategyProvidersShareToolbarItemViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.IStrategyProvidersShareToolbarItemViewModel) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Accounts.ITradingAccountViewModel") {
                // This is the last entry of the method. A match here returns the PerDependency
                // registration of TradingAccountViewModel.
                return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.TradingAccountViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Accounts.ITradingAccountViewModel) });
            }
            // Returns EmptyArray for any name other than the six above, including
            // IPriceAlertViewModel.
            return EmptyArray;
        }
        /// <summary>
        /// Has the same contract, with three checks. All three entries are Single with
        /// Owned.ByContainer.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations412(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Watchlist.IWatchlistCollectionStateProvider") {
                // A state provider keyed by its interface in
                // Common.Infrastructure.Server.Connection.CId.Watchlist.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Watchlist.WatchlistCollectionStateProvider), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Infrastructure.Server.Connection.CId.Watchlist.IWatchlistCollectionStateProvider) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Commands.ICommandViewModelFactory") {
                // A factory registered Single. Both names sit in Mobile.ViewModels.Commands, as
                // does ISkipQuickClickCommandFactory in GetRegistrations406.
                return CreateRegistrations(typeof(Mobile.ViewModels.Commands.CommandViewModelFactory), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.ViewModels.Commands.ICommandViewModelFactory) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.IAddFundsAmountValidator") {
                // The validator is registered Single, even though it lives in a ViewModels
                // namespace where most entries here are PerDependency.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.AddFundsAmountValidator), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.IAddFundsAmountValidator) });
            }
            // Returns EmptyArray when none of the three names match.
            return EmptyArray;
        }
        /// <summary>
        /// Has the same contract, with six checks. Two entries provide more than one type.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations413(System.Type serviceType)
        {
            // The System segment in this literal belongs to the Core.Framework.Extension
            // namespace, so the key must carry the whole prefix. A match depends on that exact
            // path, not on a System namespace alone.
            if (serviceType.FullName == "Core.Framework.Extension.System.IStackTraceProvider") {
                return CreateRegistrations(typeof(Core.Framework.Extension.System.StackTraceProvider), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Core.Framework.Extension.System.IStackTraceProvider) });
            }
            if (serviceType.FullName == "Common.ViewModels.TradeWatch.Deals.IBuySellViewModelFactory") {
                // This is the reverse of the concrete-keyed entries. The key is
                // IBuySellViewModelFactory, while the concrete BuySellViewModelFactory is also
                // listed as provided. A request naming the concrete class is not matched here.
                return CreateRegistrations(typeof(Common.ViewModels.TradeWatch.Deals.BuySellViewModelFactory), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Common.ViewModels.TradeWatch.Deals.BuySellViewModelFactory), typeof(Common.ViewModels.TradeWatch.Deals.IBuySellViewModelFactory) });
            }
            // Only this name reaches the two-interface SpotQuoteClient registration in this
            // method.
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.Quotes.ISpotQuoteSubscriptionClient") {
                // SpotQuoteClient is listed under both ISpotQuoteSubscriptionClient and
                // ISpotQuoteReceiveClient in one singleton registration. This method only matches
                // the subscription interface's name, so a request for ISpotQuoteReceiveClient
                // alone falls through to EmptyArray here.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.Quotes.SpotQuoteClient), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Infrastructure.Server.Symbol.Quotes.ISpotQuoteSubscriptionClient), typeof(Common.Infrastructure.Server.Symbol.Quotes.ISpotQuoteReceiveClient) });
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.SymbolAliases.ILazySymbolAliasesRepository") {
                // A repository registered Single, keyed by its interface in the SymbolAliases
                // namespace.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.SymbolAliases.LazySymbolAliasesRepository), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Infrastructure.Server.Repositories.SymbolAliases.ILazySymbolAliasesRepository) });
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Translators.IProtoProviderItemTranslator") {
                // A translator registered Single. Its interface and implementation share
                // Mobile.Infrastructure.Blotter.Translators.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Translators.ProtoProviderItemTranslator), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.Infrastructure.Blotter.Translators.IProtoProviderItemTranslator) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IFavoriteChartFramePeriodViewModel") {
                // This is the last check in the method, a PerDependency view model provided only
                // under its interface.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.FavoriteChartFramePeriodViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.IFavoriteChartFramePeriodViewModel) });
            }
            // Returns EmptyArray for any name not listed, including the concrete
            // BuySellViewModelFactory and ISpotQuoteReceiveClient.
            return EmptyArray;
        }
        /// <summary>
        /// Has the same contract, with eight checks, the most in this file. For example, a request
        /// for IAutochartistTranslator fails the first four comparisons, matches the fifth, and
        /// returns a Single registration.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations414(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.ValueSources.IBooleanAndValueSourceFactory") {
                // A factory registered Single, with its interface and implementation both in
                // Common.Domain.ValueSources.
                return CreateRegistrations(typeof(Common.Domain.ValueSources.BooleanAndValueSourceFactory), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Domain.ValueSources.IBooleanAndValueSourceFactory) });
            }
            // This entry is keyed by the concrete repository class. ITradingAccountInfoRepository
            // appears only in the provided list, so a lookup by that interface name gets nothing
            // from this method.
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.TradingAccountInfoRepository") {
                // The provided array names the interface from Common.Domain.Account first, then
                // the concrete class from Common.Infrastructure, so this one registration spans
                // both namespaces.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.TradingAccountInfoRepository), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Domain.Account.ITradingAccountInfoRepository), typeof(Common.Infrastructure.Server.Repositories.TradingAccountInfoRepository) });
            }
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Account.IStrategyFollowerDetectionService") {
                // A detection service registered Single. Its interface and implementation are both
                // in Mobile.Domain.
                return CreateRegistrations(typeof(Mobile.Domain.Copy.Followers.Account.StrategyFollowerDetectionService), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.Domain.Copy.Followers.Account.IStrategyFollowerDetectionService) });
            }
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IDepositOptionsTutorialState") {
                // This tutorial state is registered PerDependency with Owned.Externally, the same
                // shape as ITopUpTheBalanceTutorialState in GetRegistrations409.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.DepositOptionsTutorialState), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IDepositOptionsTutorialState) });
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Translators.IAutochartistTranslator") {
                // A translator registered Single, keyed by its Mobile.Infrastructure.Translators
                // interface.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Translators.AutochartistTranslator), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.Infrastructure.Translators.IAutochartistTranslator) });
            }
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.FundsManagement.IFollowerFundsManagementRequestService") {
                // The service interface is in Mobile.Domain and the implementation is in
                // Mobile.Infrastructure; the key uses the Domain name.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Followers.FundsManagement.FollowerFundsManagementRequestService), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.Domain.Copy.Followers.FundsManagement.IFollowerFundsManagementRequestService) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems.IFluidOnBoardingSwitchToLiveAccountViewModel") {
                // An onboarding view model registered PerDependency with Owned.Externally, matched
                // by its full Main.FluidOnBoardingRibbon path.
                return CreateRegistrations(typeof(Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems.FluidOnBoardingSwitchToLiveAccountViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems.IFluidOnBoardingSwitchToLiveAccountViewModel) });
            }
            if (serviceType.FullName == "Mobile.AlgoModel.Chart.IChartFramePeriodContext") {
                // The service type is in Mobile.AlgoModel and the implementation in
                // Mobile.ViewModels. The key follows the service type.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.ChartFramePeriodContext), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.AlgoModel.Chart.IChartFramePeriodContext) });
            }
            // Returns EmptyArray when none of the eight names match.
            return EmptyArray;
        }
        /// <summary>
        /// Has the same contract, with six checks. This method holds the only PerLifetimeScope
        /// entry in the file.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations415(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.IAmountOfTradesQuestionTranslator") {
                // A ProfileManagement translator registered Single, the same shape as
                // ITotalEstimatedNetWorthTranslator in GetRegistrations410.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.Translation.AmountOfTradesQuestionTranslator), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Infrastructure.Server.ProfileManagement.Translation.IAmountOfTradesQuestionTranslator) });
            }
            if (serviceType.FullName == "Common.Domain.Partner.IRequestPartnerStatusService") {
                // The service interface in Common.Domain.Partner maps to an implementation in
                // Common.Infrastructure.Server.Partners, and the key follows the interface.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Partners.RequestPartnerStatusService), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Domain.Partner.IRequestPartnerStatusService) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.ISymbolTradeWithInfoViewModel") {
                // A view model registered PerDependency, owned externally, with only its interface
                // provided.
                return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Trade.SymbolTradeWithInfoViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Symbols.Trade.ISymbolTradeWithInfoViewModel) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.Commands.Elronex.IOpenQuickDepositCommand") {
                // PerLifetimeScope is paired here with Owned.ByContainer. It is the only entry in
                // these methods whose kind is neither Single nor PerDependency.
                return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.Items.Commands.Elronex.OpenQuickDepositCommand), InstanceKind.PerLifetimeScope, Owned.ByContainer, new Type[] { typeof(Mobile.ViewModels.Navigation.Items.Commands.Elronex.IOpenQuickDepositCommand) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Standard.IStandardColorPickerViewModel") {
                // A color picker view model registered PerDependency, keyed by its Standard
                // namespace interface.
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.ColorPicker.Standard.StandardColorPickerViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Controls.ColorPicker.Standard.IStandardColorPickerViewModel) });
            }
            // This entry has the same shape as the price alert one. It is matched by the concrete
            // DepositTabViewModel name, with IDepositTabViewModel added as a second provided type.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Deposit.DepositTabViewModel") {
                // The interface is listed before the concrete class in the provided array, in the
                // same order as the price alert and order view model entries.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.FundsManagementApp.Deposit.DepositTabViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Apps.FundsManagementApp.Deposit.IDepositTabViewModel), typeof(Mobile.ViewModels.Apps.FundsManagementApp.Deposit.DepositTabViewModel) });
            }
            // Returns EmptyArray for any unlisted name, including a request for
            // IDepositTabViewModel.
            return EmptyArray;
        }
        /// <summary>
        /// Has the same contract, with five checks. One of them is keyed by a concrete class.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations416(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.Account.IAutoCreateLiveAccountService") {
                // This service is registered PerDependency with Owned.Externally, unlike most
                // service entries here, which are Single. Its interface is in Common.ViewModels,
                // and its implementation is deep in Common.Infrastructure.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.AutoCreateLiveAccountService), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Common.ViewModels.Account.IAutoCreateLiveAccountService) });
            }
            if (serviceType.FullName == "Mobile.Domain.Tutorial.IPositionForTutorialProvider") {
                // A tutorial provider registered Single. This differs from the tutorial state
                // entries, which are PerDependency.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.PositionForTutorialProvider), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.Domain.Tutorial.IPositionForTutorialProvider) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Details.IDetailsSectionViewModel") {
                // A KYC section view model registered PerDependency, keyed by its Details
                // interface.
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Sections.Details.DetailsSectionViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Kyc.Sections.Details.IDetailsSectionViewModel) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IThreadSafeChartContextSelectedTradeBehavior") {
                // Registered PerDependency with Owned.Externally, like the other view model
                // entries. The lookup treats it the same as every other name.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.ThreadSafeChartContextSelectedTradeBehavior), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Chart.FullScreenChart.IThreadSafeChartContextSelectedTradeBehavior) });
            }
            // This entry is matched by the concrete OrderViewModel name. IOrderViewModel is
            // carried only in the provided list.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.OrderViewModel") {
                // The registration provides both IOrderViewModel and OrderViewModel, but the
                // branch is entered only through the concrete name on the line above.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.OrderViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Orders.IOrderViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Orders.OrderViewModel) });
            }
            // Returns EmptyArray when none of the five names match, including IOrderViewModel.
            return EmptyArray;
        }
    }
}
