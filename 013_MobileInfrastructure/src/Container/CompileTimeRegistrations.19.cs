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
            // Per dependency with container ownership means every consumer gets its own translator
            // instance.
            if (serviceType.FullName == "Common.Infrastructure.Server.Translators.ILightSymbolTranslator")
                return CreateRegistrations(typeof(LightSymbolTranslator), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(ILightSymbolTranslator));

            // In every entry of this file, InstancePerDependency goes with Owned.ByContainer and
            // SingleInstance goes with Owned.ByRegistration. A new entry that mixes them breaks
            // that pairing.
            if (serviceType.FullName == "Common.Infrastructure.Server.Services.CountryDetecting.IDefaultCountryPromise")
                return CreateRegistrations(typeof(DefaultCountryPromise), InstanceKind.SingleInstance, Owned.ByRegistration, typeof(IDefaultCountryPromise));

            if (serviceType.FullName == "Common.ViewModels.Localization.ICurrentCultureService")
                return CreateRegistrations(typeof(CurrentCultureService), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(ICurrentCultureService));

            if (serviceType.FullName == "Mobile.ViewModels.Notifications.Aggregation.Trading.IAggregatedTradingNotificationsFilter")
                return CreateRegistrations(typeof(AggregatedTradingNotificationsFilter), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IAggregatedTradingNotificationsFilter));

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.IFindAndAddSymbolsToolbarItemViewModel")
                return CreateRegistrations(typeof(FindAndAddSymbolsToolbarItemViewModel), InstanceKind.SingleInstance, Owned.ByRegistration, typeof(IFindAndAddSymbolsToolbarItemViewModel));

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
            if (serviceType.FullName == "Core.Framework.Extension.Cancellation.IPrivateCancellationTokenFactory")
                return CreateRegistrations(typeof(PrivateCancellationTokenFactory), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IPrivateCancellationTokenFactory));

            if (serviceType.FullName == "Common.Domain.Symbols.MarketDepth.IMarketDepthRepository")
                return CreateRegistrations(typeof(MarketDepthRepository), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IMarketDepthRepository));

            if (serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Custom.Palette.ICustomColorsPaletteService")
                return CreateRegistrations(typeof(CustomColorsPaletteService), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(ICustomColorsPaletteService));

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.Protection.IProtectionAdditionDetector")
                return CreateRegistrations(typeof(ProtectionAdditionDetector), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IProtectionAdditionDetector));

            // As a single instance, one view model is shared by every consumer, and any state it
            // holds carries over between resolutions.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.IStrategyProviderMainDetailsViewModel")
                return CreateRegistrations(typeof(StrategyProviderMainDetailsViewModel), InstanceKind.SingleInstance, Owned.ByRegistration, typeof(IStrategyProviderMainDetailsViewModel));

            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations275(Type serviceType)
        {
            // The implementation sits in the Implementation namespace, which is not imported here,
            // so it is named in full. The contract comes from the imported namespace.
            if (serviceType.FullName == "Core.Framework.Extension.Threading.Timers.PowerConsuming.IPowerConsumingMainThreadTimerFactory")
                return CreateRegistrations(typeof(Core.Framework.Extension.Implementation.Threading.Timers.PowerConsuming.PowerConsumingMainThreadTimerFactory), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IPowerConsumingMainThreadTimerFactory));

            if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.IWithdrawalInitialUrlValueSource")
                return CreateRegistrations(typeof(WithdrawalInitialUrlValueSource), InstanceKind.SingleInstance, Owned.ByRegistration, typeof(IWithdrawalInitialUrlValueSource));

            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations276(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Targets.ITargetRepository")
                return CreateRegistrations(typeof(TargetRepository), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(ITargetRepository));

            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.ISymbolModelAsyncTranslator")
                return CreateRegistrations(typeof(SymbolModelAsyncTranslator), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(ISymbolModelAsyncTranslator));

            // Tutorial states are single instances, so progress stored in a state object is seen
            // by every part that resolves it.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IMenuThenActivateAccountTutorialState")
                return CreateRegistrations(typeof(MenuThenActivateAccountTutorialState), InstanceKind.SingleInstance, Owned.ByRegistration, typeof(IMenuThenActivateAccountTutorialState));

            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols.IListOfSymbolsTutorialState")
                return CreateRegistrations(typeof(ListOfSymbolsTutorialState), InstanceKind.SingleInstance, Owned.ByRegistration, typeof(IListOfSymbolsTutorialState));

            // A single shared command instance, so any state kept on it is visible to every
            // consumer.
            if (serviceType.FullName == "Mobile.ViewModels.Login.IOpenAccountPageCommand")
                return CreateRegistrations(typeof(OpenAccountPageCommand), InstanceKind.SingleInstance, Owned.ByRegistration, typeof(IOpenAccountPageCommand));

            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.IGroupedPropertiesViewModel")
                return CreateRegistrations(typeof(GroupedPropertiesViewModel), InstanceKind.SingleInstance, Owned.ByRegistration, typeof(IGroupedPropertiesViewModel));

            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations277(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.ValueSources.IConstantValueSourceFactory")
                return CreateRegistrations(typeof(ConstantValueSourceFactory), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IConstantValueSourceFactory));

            if (serviceType.FullName == "Mobile.Domain.Watchlist.IWatchlistSymbolItemFactory")
                return CreateRegistrations(typeof(WatchlistSymbolItemFactory), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IWatchlistSymbolItemFactory));

            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.IFollowerCurrencyNameValueSource")
                return CreateRegistrations(typeof(FollowerCurrencyNameValueSource), InstanceKind.SingleInstance, Owned.ByRegistration, typeof(IFollowerCurrencyNameValueSource));

            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations278(Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.Positions.IPositionValuesFactory")
                return CreateRegistrations(typeof(PositionValuesFactory), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IPositionValuesFactory));

            // A fresh parameters object per dependency, so changes one consumer makes to it stay
            // with that consumer.
            if (serviceType.FullName == "Common.Infrastructure.Http.IHttpRequestParameters")
                return CreateRegistrations(typeof(HttpRequestParameters), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IHttpRequestParameters));

            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations279(Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticItemFactory")
                return CreateRegistrations(typeof(ServerTradeStatisticItemFactory), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IServerTradeStatisticItemFactory));

            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.MarketDepth.IMarketDepthSubscriptionAggregationIntervalProvider")
                return CreateRegistrations(typeof(MarketDepthSubscriptionAggregationIntervalProvider), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IMarketDepthSubscriptionAggregationIntervalProvider));

            if (serviceType.FullName == "Mobile.ViewModels.Targets.Trade.ISubtitleValueSourceFactory")
                return CreateRegistrations(typeof(SubtitleValueSourceFactory), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(ISubtitleValueSourceFactory));

            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.IIntroducedTradersRefreshService")
                return CreateRegistrations(typeof(IntroducedTradersRefreshService), InstanceKind.SingleInstance, Owned.ByRegistration, typeof(IIntroducedTradersRefreshService));

            // The key is the concrete class name, not ISymbolOverviewRegularTradeMainTabViewModel,
            // yet the built registration is exposed under both the interface and the class. A
            // request made with the interface type does not match this check.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.SymbolOverviewRegularTradeMainTabViewModel")
                return CreateRegistrations(typeof(SymbolOverviewRegularTradeMainTabViewModel), InstanceKind.SingleInstance, Owned.ByRegistration, typeof(ISymbolOverviewRegularTradeMainTabViewModel), typeof(SymbolOverviewRegularTradeMainTabViewModel));

            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations280(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Tutorial.ICheckFluidOnBoardingStateService")
                return CreateRegistrations(typeof(CheckFluidOnBoardingStateService), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(ICheckFluidOnBoardingStateService));

            if (serviceType.FullName == "Mobile.Infrastructure.Application.ApplicationVersion.IApplicationVersionComparer")
                return CreateRegistrations(typeof(ApplicationVersionComparer), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IApplicationVersionComparer));

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.IFormattedSizeValueSourceFactory")
                return CreateRegistrations(typeof(FormattedSizeValueSourceFactory), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IFormattedSizeValueSourceFactory));

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.ISymbolOverviewMeasure")
                return CreateRegistrations(typeof(SymbolOverviewMeasure), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(ISymbolOverviewMeasure));

            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations281(Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.GuiSettings.IGuiSettingsTranslator")
                return CreateRegistrations(typeof(GuiSettingsTranslator), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IGuiSettingsTranslator));

            if (serviceType.FullName == "Mobile.Domain.Chat.ISendChatMessageService")
                return CreateRegistrations(typeof(SendChatMessageService), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(ISendChatMessageService));

            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations282(Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.PopupNotification.IPendingOrderTradeNoMoneyPopupNotification")
                return CreateRegistrations(typeof(PendingOrderTradeNoMoneyPopupNotification), InstanceKind.SingleInstance, Owned.ByRegistration, typeof(IPendingOrderTradeNoMoneyPopupNotification));

            if (serviceType.FullName == "Common.Connection.Handlers.Outbound.IUpgradeToProtobufHandshakeSerializer")
                return CreateRegistrations(typeof(UpgradeToProtobufHandshakeSerializer), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IUpgradeToProtobufHandshakeSerializer));

            if (serviceType.FullName == "Mobile.ViewModels.ValueSources.Profit.IExpectedMarginInDepositAssetValueSourceFactory")
                return CreateRegistrations(typeof(ExpectedMarginInDepositAssetValueSourceFactory), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IExpectedMarginInDepositAssetValueSourceFactory));

            // This view model is a single shared instance, so every consumer sees the same feature
            // data.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.Features.ILoadedFeatureViewModel")
                return CreateRegistrations(typeof(LoadedFeatureViewModel), InstanceKind.SingleInstance, Owned.ByRegistration, typeof(ILoadedFeatureViewModel));

            if (serviceType.FullName == "Mobile.ViewModels.Navigation.IThreadZoneAwareInitializationService")
                return CreateRegistrations(typeof(ThreadZoneAwareInitializationService), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IThreadZoneAwareInitializationService));

            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.Selectable.Factories.IListPropertiesFactory")
                return CreateRegistrations(typeof(ListPropertiesFactory), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IListPropertiesFactory));

            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations283(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Deals.IOpeningDealsByClosingDealService")
                return CreateRegistrations(typeof(OpeningDealsByClosingDealService), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IOpeningDealsByClosingDealService));

            if (serviceType.FullName == "Common.Infrastructure.TickData.ITickDataDeltaCorrector")
                return CreateRegistrations(typeof(TickDataDeltaCorrector), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(ITickDataDeltaCorrector));

            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.IFollowerActionMenuItemsProvider")
                return CreateRegistrations(typeof(FollowerActionMenuItemsProvider), InstanceKind.SingleInstance, Owned.ByRegistration, typeof(IFollowerActionMenuItemsProvider));

            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations284(Type serviceType)
        {
            // One read-loop handler is shared across all consumers, and ownership stays with the
            // registration.
            if (serviceType.FullName == "Common.Connection.Handlers.InboundAndOutbound.ReadLoop.IReadLoopInboundHandler")
                return CreateRegistrations(typeof(ReadLoopInboundHandler), InstanceKind.SingleInstance, Owned.ByRegistration, typeof(IReadLoopInboundHandler));

            // Only the specific interface name triggers this entry, but the registration also
            // serves the closed generic IHubCloudBinaryToDomainTranslator<HubCloudWatchlist>. Both
            // contracts share one per-dependency lifetime and container ownership.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Translators.IWatchlistHubCloudBinaryToDomainTranslator")
                return CreateRegistrations(typeof(WatchlistHubCloudBinaryToDomainTranslator), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IWatchlistHubCloudBinaryToDomainTranslator), typeof(IHubCloudBinaryToDomainTranslator<Common.Domain.CId.Watchlist.HubCloudWatchlist>));

            if (serviceType.FullName == "Common.Domain.Chart.ChartSource.IChartSourceRepository")
                return CreateRegistrations(typeof(ChartSourceRepository), InstanceKind.InstancePerDependency, Owned.ByContainer, typeof(IChartSourceRepository));

            // This tutorial state is a single shared instance, like the other tutorial states.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ILetsSwitchToLiveAccountTutorialState")
                return CreateRegistrations(typeof(LetsSwitchToLiveAccountTutorialState), InstanceKind.SingleInstance, Owned.ByRegistration, typeof(ILetsSwitchToLiveAccountTutorialState));

            // Unlike the other value source factories in this file, this one is a single shared
            // instance.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.Validation.Price.IStopLossPriceLimitValueSourceFactory")
                return CreateRegistrations(typeof(StopLossPriceLimitValueSourceFactory), InstanceKind.SingleInstance, Owned.ByRegistration, typeof(IStopLossPriceLimitValueSourceFactory));

            if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.IUIThreadTransformationsProvider")
                return CreateRegistrations(typeof(UIThreadTransformationsProvider), InstanceKind.SingleInstance, Owned.ByRegistration, typeof(IUIThreadTransformationsProvider));

            return EmptyArray;
        }
    }
}
