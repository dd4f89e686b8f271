/*
 * Maps a requested service type to container registrations by comparing the type's full name with
 * fixed strings, split across numbered static lookups that each cover a small, separate set of
 * names. On a hit, CreateRegistrations receives the implementation type, its InstanceKind
 * lifetime, the Owned value saying whether the container or the consumer holds the instance, and
 * every contract type the built component is exposed under. On a miss the lookup falls through to
 * the shared EmptyArray. The methods keep no state and read nothing but their argument, so they
 * can be called in any order and as often as needed with the same result. Most entries key on an
 * interface name, but a few key on a concrete class and list both that class and an interface as
 * contracts.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Common.Domain.ValueSources;
using Common.Domain.Targets;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Common.Infrastructure.Targets;
using Common.ViewModels;
using Common.ViewModels.Localization;
using Common.ViewModels.Positions;
using Common.Connection.Handlers.Outbound;
using Common.Domain.Symbols.MarketDepth;
using Common.ViewModels.PopupNotification;
using Common.Domain.Chart.ChartSource;
using Common.Connection.Handlers.InboundAndOutbound.ReadLoop;
using Common.Domain;
using Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics;
using Common.Infrastructure.Http;
using Common.Infrastructure.Server.Translators;
using Common.Infrastructure.Server.Services.CountryDetecting;
using Common.Infrastructure.Server.Repositories.MarketDepth;
using Common.Infrastructure.Server.Symbol;
using Common.Infrastructure.Server.GuiSettings;
using Common.Infrastructure.TickData;
using Common.Infrastructure.Server.ChartSource;
using Common.Domain.Deals;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols;
using Mobile.Domain.Chat;
using Mobile.Domain.Watchlist;
using Mobile.Infrastructure.Localization;
using Mobile.Infrastructure.FundsManagement.EmbeddedWithdrawal;
using Mobile.Infrastructure.CId.Chat;
using Mobile.ViewModels.Notifications.Aggregation.Trading;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Palette;
using Mobile.ViewModels.Controls.Protections.Validation.Price;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.Chart.NewDrawings;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Login;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Targets.Trade;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.PartnerProgram.PartnerCenter;
using Mobile.ViewModels.Kyc.Sections;
using Mobile.ViewModels.TestTools.Features;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Kyc.Properties.Selectable.Factories;
using Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu;
using Mobile.Infrastructure.Tutorial;
using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates;
using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.ListOfSymbols;
using Mobile.Infrastructure.Application.ApplicationVersion;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Each of these methods compares serviceType.FullName with string literals by ordinal
        /// equality and returns at the first hit. A null serviceType throws NullReferenceException.
        /// A type whose FullName is null, such as a generic parameter, matches nothing. The
        /// literals must be kept in step with namespace and type renames by hand: a rename updates
        /// the typeof arguments but not the string, and the lookup then quietly yields an empty
        /// result.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations273(Type serviceType)
        {
            // Single with container ownership means every consumer shares one translator instance.
            if (serviceType.FullName == "Common.Infrastructure.Server.Translators.ILightSymbolTranslator")
                return CreateRegistrations(typeof(LightSymbolTranslator), InstanceKind.Single, Owned.ByContainer, typeof(ILightSymbolTranslator));

            // In every entry of this file, Single goes with Owned.ByContainer and PerDependency
            // goes with Owned.Externally. A new entry that mixes them breaks that pairing.
            if (serviceType.FullName == "Common.Infrastructure.Server.Services.CountryDetecting.IDefaultCountryPromise")
                return CreateRegistrations(typeof(DefaultCountryPromise), InstanceKind.PerDependency, Owned.Externally, typeof(IDefaultCountryPromise));

            // Worked trace: typeof(ICurrentCultureService).FullName yields exactly this string, so
            // the check hits and CreateRegistrations gets CurrentCultureService, Single,
            // ByContainer and one contract. A request for CurrentCultureService itself does not
            // match, because only the interface name is keyed.
            if (serviceType.FullName == "Common.ViewModels.Localization.ICurrentCultureService")
                return CreateRegistrations(typeof(CurrentCultureService), InstanceKind.Single, Owned.ByContainer, typeof(ICurrentCultureService));

            // The literal spells out the whole namespace even though that namespace is imported.
            // FullName always includes the namespace, so a shortened literal here would never
            // match.
            if (serviceType.FullName == "Mobile.ViewModels.Notifications.Aggregation.Trading.IAggregatedTradingNotificationsFilter")
                return CreateRegistrations(typeof(AggregatedTradingNotificationsFilter), InstanceKind.Single, Owned.ByContainer, typeof(IAggregatedTradingNotificationsFilter));

            // Single: the trade tabs' toolbars (main container) create it; the per-scope check forbids PerLifetimeScope there.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.IFindAndAddSymbolsToolbarItemViewModel")
                return CreateRegistrations(typeof(FindAndAddSymbolsToolbarItemViewModel), InstanceKind.Single, Owned.ByContainer, typeof(IFindAndAddSymbolsToolbarItemViewModel));

            // When nothing matches, the method returns the empty array rather than null, so an
            // unknown contract reads as zero registrations instead of an error.
            return EmptyArray;
        }

        /// <summary>
        /// The names checked here are all distinct, so the order of the checks only changes how
        /// many comparisons run, never which registration is returned.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations274(Type serviceType)
        {
            // Only the IPrivateCancellationTokenFactory contract is listed, so the factory class
            // reaches consumers through this entry only when they ask for that interface.
            if (serviceType.FullName == "Core.Framework.Extension.Cancellation.IPrivateCancellationTokenFactory")
                return CreateRegistrations(typeof(PrivateCancellationTokenFactory), InstanceKind.Single, Owned.ByContainer, typeof(IPrivateCancellationTokenFactory));

            // Single gives one shared market depth repository. Changing this entry to
            // PerDependency would hand each consumer a separate repository.
            if (serviceType.FullName == "Common.Domain.Symbols.MarketDepth.IMarketDepthRepository")
                return CreateRegistrations(typeof(MarketDepthRepository), InstanceKind.Single, Owned.ByContainer, typeof(IMarketDepthRepository));

            // A request that reaches this check has already paid for two failed string comparisons
            // in this method. Every check added above it adds one more comparison to each lookup
            // that reaches it.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Custom.Palette.ICustomColorsPaletteService")
                return CreateRegistrations(typeof(CustomColorsPaletteService), InstanceKind.Single, Owned.ByContainer, typeof(ICustomColorsPaletteService));

            // Being Single, the detector is one object shared by all its consumers.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.Protection.IProtectionAdditionDetector")
                return CreateRegistrations(typeof(ProtectionAdditionDetector), InstanceKind.Single, Owned.ByContainer, typeof(IProtectionAdditionDetector));

            // As PerDependency, each consumer gets its own view model, and any state it holds
            // does not carry over between resolutions.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.IStrategyProviderMainDetailsViewModel")
                return CreateRegistrations(typeof(StrategyProviderMainDetailsViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IStrategyProviderMainDetailsViewModel));

            // Every FullName other than the five above ends here. That includes names that differ
            // only in letter case, because the comparison is ordinal.
            return EmptyArray;
        }

        /// <summary>
        /// Three unrelated contracts share this method. None of the checks depends on another, so
        /// each one can be moved or removed on its own.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations275(Type serviceType)
        {
            // The implementation sits in the Implementation namespace, which is not imported here,
            // so it is named in full. The contract comes from the imported namespace.
            if (serviceType.FullName == "Core.Framework.Extension.Threading.Timers.PowerConsuming.IPowerConsumingMainThreadTimerFactory")
                return CreateRegistrations(typeof(Core.Framework.Extension.Implementation.Threading.Timers.PowerConsuming.PowerConsumingMainThreadTimerFactory), InstanceKind.Single, Owned.ByContainer, typeof(IPowerConsumingMainThreadTimerFactory));

            // Each consumer gets a fresh URL value source, and with Owned.Externally that instance
            // belongs to the consumer that resolved it.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.IWithdrawalInitialUrlValueSource")
                return CreateRegistrations(typeof(WithdrawalInitialUrlValueSource), InstanceKind.PerDependency, Owned.Externally, typeof(IWithdrawalInitialUrlValueSource));

            // The global:: prefix makes both names resolve from the root namespace, so a nested
            // Mobile namespace or type visible from Mobile.Infrastructure.Container cannot capture
            // them. The string key needs no such prefix, because FullName never contains it.
            if (serviceType.FullName == "Mobile.ViewModels.CId.Solsato.ISolsatoCIdCreateAccountViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.CId.Solsato.SolsatoCIdCreateAccountViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(global::Mobile.ViewModels.CId.Solsato.ISolsatoCIdCreateAccountViewModel));

            // A miss gives an empty result even when the requested type exists, for example a
            // contract that only some other method lists.
            return EmptyArray;
        }

        /// <summary>
        /// Six checks, the most of any method in this group along with 282 and 284. A miss pays for
        /// all six ordinal comparisons before the empty result.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations276(Type serviceType)
        {
            // Targets live in one shared repository, so every consumer of ITargetRepository gets
            // the same instance.
            if (serviceType.FullName == "Common.Domain.Targets.ITargetRepository")
                return CreateRegistrations(typeof(TargetRepository), InstanceKind.Single, Owned.ByContainer, typeof(ITargetRepository));

            // Single, so every request for ISymbolModelAsyncTranslator is served by the same
            // translator object.
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.ISymbolModelAsyncTranslator")
                return CreateRegistrations(typeof(SymbolModelAsyncTranslator), InstanceKind.Single, Owned.ByContainer, typeof(ISymbolModelAsyncTranslator));

            // Tutorial states are PerDependency, so each part that resolves one gets its own
            // state object.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IMenuThenActivateAccountTutorialState")
                return CreateRegistrations(typeof(MenuThenActivateAccountTutorialState), InstanceKind.PerDependency, Owned.Externally, typeof(IMenuThenActivateAccountTutorialState));

            // This contract sits in the ListOfSymbols sub-namespace, so its key carries that extra
            // segment. Dropping the segment from the string would make the check miss.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols.IListOfSymbolsTutorialState")
                return CreateRegistrations(typeof(ListOfSymbolsTutorialState), InstanceKind.PerDependency, Owned.Externally, typeof(IListOfSymbolsTutorialState));

            // A PerDependency command, so any state kept on it stays with its own consumer.
            if (serviceType.FullName == "Mobile.ViewModels.Login.IOpenAccountPageCommand")
                return CreateRegistrations(typeof(OpenAccountPageCommand), InstanceKind.PerDependency, Owned.Externally, typeof(IOpenAccountPageCommand));

            // The grouped properties view model is PerDependency, so two consumers resolving it
            // get two independent objects.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.IGroupedPropertiesViewModel")
                return CreateRegistrations(typeof(GroupedPropertiesViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IGroupedPropertiesViewModel));

            // Empty for any name not among the six above.
            return EmptyArray;
        }

        /// <summary>
        /// Three checks across domain, value-source and copy-app contracts. Their full names are
        /// distinct, so no check can catch another's request.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations277(Type serviceType)
        {
            // The factory itself is a single shared object. This registration says nothing about
            // the lifetime of what the factory produces.
            if (serviceType.FullName == "Common.Domain.ValueSources.IConstantValueSourceFactory")
                return CreateRegistrations(typeof(ConstantValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(IConstantValueSourceFactory));

            // Only the interface is exposed. The class name WatchlistSymbolItemFactory is not a
            // key here, so asking for the class misses.
            if (serviceType.FullName == "Mobile.Domain.Watchlist.IWatchlistSymbolItemFactory")
                return CreateRegistrations(typeof(WatchlistSymbolItemFactory), InstanceKind.Single, Owned.ByContainer, typeof(IWatchlistSymbolItemFactory));

            // Lifetimes are mixed within this method: the factories above are Single, while this
            // follower value source is PerDependency, so each consumer gets its own.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.IFollowerCurrencyNameValueSource")
                return CreateRegistrations(typeof(FollowerCurrencyNameValueSource), InstanceKind.PerDependency, Owned.Externally, typeof(IFollowerCurrencyNameValueSource));

            // Empty for any other name.
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations278(Type serviceType)
        {
            // The position values factory is one shared object, exposed under its interface only.
            if (serviceType.FullName == "Common.ViewModels.Positions.IPositionValuesFactory")
                return CreateRegistrations(typeof(PositionValuesFactory), InstanceKind.Single, Owned.ByContainer, typeof(IPositionValuesFactory));

            // One shared parameters object, so changes one consumer makes to it are seen by
            // every consumer.
            if (serviceType.FullName == "Common.Infrastructure.Http.IHttpRequestParameters")
                return CreateRegistrations(typeof(HttpRequestParameters), InstanceKind.Single, Owned.ByContainer, typeof(IHttpRequestParameters));

            // Only two checks. Any other name, including the concrete HttpRequestParameters class,
            // ends here.
            return EmptyArray;
        }

        /// <summary>
        /// Five entries. The last one keys on a class name rather than an interface, unlike the
        /// four before it.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations279(Type serviceType)
        {
            // A Single, container-owned factory for server trade statistic items, exposed under
            // one contract.
            if (serviceType.FullName == "Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticItemFactory")
                return CreateRegistrations(typeof(ServerTradeStatisticItemFactory), InstanceKind.Single, Owned.ByContainer, typeof(IServerTradeStatisticItemFactory));

            // Single, so every consumer reads from one interval provider object.
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.MarketDepth.IMarketDepthSubscriptionAggregationIntervalProvider")
                return CreateRegistrations(typeof(MarketDepthSubscriptionAggregationIntervalProvider), InstanceKind.Single, Owned.ByContainer, typeof(IMarketDepthSubscriptionAggregationIntervalProvider));

            // The subtitle value source factory is shared, and the container holds it.
            if (serviceType.FullName == "Mobile.ViewModels.Targets.Trade.ISubtitleValueSourceFactory")
                return CreateRegistrations(typeof(SubtitleValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(ISubtitleValueSourceFactory));

            // The refresh service is PerDependency, so each consumer holds its own instance rather
            // than sharing one.
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.IIntroducedTradersRefreshService")
                return CreateRegistrations(typeof(IntroducedTradersRefreshService), InstanceKind.PerDependency, Owned.Externally, typeof(IIntroducedTradersRefreshService));

            // The key is the concrete class name, not ISymbolOverviewRegularTradeMainTabViewModel,
            // yet the built registration is exposed under both the interface and the class. A
            // request made with the interface type does not match this check.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.SymbolOverviewRegularTradeMainTabViewModel")
                return CreateRegistrations(typeof(SymbolOverviewRegularTradeMainTabViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(ISymbolOverviewRegularTradeMainTabViewModel), typeof(SymbolOverviewRegularTradeMainTabViewModel));

            // Empty for a miss, including a request made with
            // ISymbolOverviewRegularTradeMainTabViewModel.
            return EmptyArray;
        }

        /// <summary>
        /// Four entries, all Single and container-owned, each exposed under exactly one contract.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations280(Type serviceType)
        {
            // One onboarding state check service, shared by every consumer.
            if (serviceType.FullName == "Mobile.Infrastructure.Tutorial.ICheckFluidOnBoardingStateService")
                return CreateRegistrations(typeof(CheckFluidOnBoardingStateService), InstanceKind.Single, Owned.ByContainer, typeof(ICheckFluidOnBoardingStateService));

            // One comparer object serves every caller that asks for IApplicationVersionComparer.
            if (serviceType.FullName == "Mobile.Infrastructure.Application.ApplicationVersion.IApplicationVersionComparer")
                return CreateRegistrations(typeof(ApplicationVersionComparer), InstanceKind.Single, Owned.ByContainer, typeof(IApplicationVersionComparer));

            // The formatted size value source factory is shared, and the container holds it.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.IFormattedSizeValueSourceFactory")
                return CreateRegistrations(typeof(FormattedSizeValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(IFormattedSizeValueSourceFactory));

            // The measure is Single, so all consumers share one object.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.ISymbolOverviewMeasure")
                return CreateRegistrations(typeof(SymbolOverviewMeasure), InstanceKind.Single, Owned.ByContainer, typeof(ISymbolOverviewMeasure));

            // Empty when none of the four names match.
            return EmptyArray;
        }

        /// <summary>
        /// Two checks covering GUI settings translation and chat sending.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations281(Type serviceType)
        {
            // The GUI settings translator is a single shared instance, owned by the container.
            if (serviceType.FullName == "Common.Infrastructure.Server.GuiSettings.IGuiSettingsTranslator")
                return CreateRegistrations(typeof(GuiSettingsTranslator), InstanceKind.Single, Owned.ByContainer, typeof(IGuiSettingsTranslator));

            // Chat sending goes through one shared service. Because it is ByContainer, the
            // container holds it rather than any single consumer.
            if (serviceType.FullName == "Mobile.Domain.Chat.ISendChatMessageService")
                return CreateRegistrations(typeof(SendChatMessageService), InstanceKind.Single, Owned.ByContainer, typeof(ISendChatMessageService));

            // Empty for any other name.
            return EmptyArray;
        }

        /// <summary>
        /// Six checks that mix PerDependency notifications and view models with Single serializers,
        /// factories and services.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations282(Type serviceType)
        {
            // Each request gets a new popup notification object, owned by the consumer that
            // resolved it.
            if (serviceType.FullName == "Common.ViewModels.PopupNotification.IPendingOrderTradeNoMoneyPopupNotification")
                return CreateRegistrations(typeof(PendingOrderTradeNoMoneyPopupNotification), InstanceKind.PerDependency, Owned.Externally, typeof(IPendingOrderTradeNoMoneyPopupNotification));

            // The handshake serializer is Single, so one instance is reused by every consumer that
            // resolves it.
            if (serviceType.FullName == "Common.Connection.Handlers.Outbound.IUpgradeToProtobufHandshakeSerializer")
                return CreateRegistrations(typeof(UpgradeToProtobufHandshakeSerializer), InstanceKind.Single, Owned.ByContainer, typeof(IUpgradeToProtobufHandshakeSerializer));

            // This factory is shared and container-owned, exposed under one contract.
            if (serviceType.FullName == "Mobile.ViewModels.ValueSources.Profit.IExpectedMarginInDepositAssetValueSourceFactory")
                return CreateRegistrations(typeof(ExpectedMarginInDepositAssetValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(IExpectedMarginInDepositAssetValueSourceFactory));

            // This view model is PerDependency, so every consumer gets its own instance over the
            // feature data.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.Features.ILoadedFeatureViewModel")
                return CreateRegistrations(typeof(LoadedFeatureViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(ILoadedFeatureViewModel));

            // The initialization service is Single, so there is one instance for all consumers.
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.IThreadZoneAwareInitializationService")
                return CreateRegistrations(typeof(ThreadZoneAwareInitializationService), InstanceKind.Single, Owned.ByContainer, typeof(IThreadZoneAwareInitializationService));

            // The list properties factory is shared, and the container holds it.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.Selectable.Factories.IListPropertiesFactory")
                return CreateRegistrations(typeof(ListPropertiesFactory), InstanceKind.Single, Owned.ByContainer, typeof(IListPropertiesFactory));

            // Empty for any name not among the six above.
            return EmptyArray;
        }

        /// <summary>
        /// Two shared deal and tick services, followed by one follower menu provider created per
        /// consumer.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations283(Type serviceType)
        {
            // Looking up opening deals by closing deal goes through one shared service under its
            // interface.
            if (serviceType.FullName == "Common.Domain.Deals.IOpeningDealsByClosingDealService")
                return CreateRegistrations(typeof(OpeningDealsByClosingDealService), InstanceKind.Single, Owned.ByContainer, typeof(IOpeningDealsByClosingDealService));

            // The tick data delta corrector is one shared, container-owned instance.
            if (serviceType.FullName == "Common.Infrastructure.TickData.ITickDataDeltaCorrector")
                return CreateRegistrations(typeof(TickDataDeltaCorrector), InstanceKind.Single, Owned.ByContainer, typeof(ITickDataDeltaCorrector));

            // The menu items provider is PerDependency, so each consumer gets its own provider.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.IFollowerActionMenuItemsProvider")
                return CreateRegistrations(typeof(FollowerActionMenuItemsProvider), InstanceKind.PerDependency, Owned.Externally, typeof(IFollowerActionMenuItemsProvider));

            // Empty for any other name.
            return EmptyArray;
        }

        /// <summary>
        /// Six checks, one of which registers a component under two contracts.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations284(Type serviceType)
        {
            // Each consumer gets its own read-loop handler, and ownership passes to that
            // consumer.
            if (serviceType.FullName == "Common.Connection.Handlers.InboundAndOutbound.ReadLoop.IReadLoopInboundHandler")
                return CreateRegistrations(typeof(ReadLoopInboundHandler), InstanceKind.PerDependency, Owned.Externally, typeof(IReadLoopInboundHandler));

            // Only the specific interface name triggers this entry, but the registration also
            // serves the closed generic IHubCloudBinaryToDomainTranslator<HubCloudWatchlist>. Both
            // contracts share one Single lifetime and container ownership.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Translators.IWatchlistHubCloudBinaryToDomainTranslator")
                return CreateRegistrations(typeof(WatchlistHubCloudBinaryToDomainTranslator), InstanceKind.Single, Owned.ByContainer, typeof(IWatchlistHubCloudBinaryToDomainTranslator), typeof(IHubCloudBinaryToDomainTranslator<Common.Domain.CId.Watchlist.HubCloudWatchlist>));

            // Chart sources are held in one shared repository object.
            if (serviceType.FullName == "Common.Domain.Chart.ChartSource.IChartSourceRepository")
                return CreateRegistrations(typeof(ChartSourceRepository), InstanceKind.Single, Owned.ByContainer, typeof(IChartSourceRepository));

            // This tutorial state is PerDependency, like the other tutorial states.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ILetsSwitchToLiveAccountTutorialState")
                return CreateRegistrations(typeof(LetsSwitchToLiveAccountTutorialState), InstanceKind.PerDependency, Owned.Externally, typeof(ILetsSwitchToLiveAccountTutorialState));

            // The stop loss price limit factory is Single and container-owned, so it is built once
            // and then reused.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.Validation.Price.IStopLossPriceLimitValueSourceFactory")
                return CreateRegistrations(typeof(StopLossPriceLimitValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(IStopLossPriceLimitValueSourceFactory));

            // A UI-thread transformations provider is created for each consumer. With
            // Owned.Externally, the consumer, not the container, holds it.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.IUIThreadTransformationsProvider")
                return CreateRegistrations(typeof(UIThreadTransformationsProvider), InstanceKind.PerDependency, Owned.Externally, typeof(IUIThreadTransformationsProvider));

            // A request for the closed generic translator contract has a FullName that carries an
            // assembly-qualified argument list. It equals none of these strings and ends here.
            return EmptyArray;
        }
    }
}
