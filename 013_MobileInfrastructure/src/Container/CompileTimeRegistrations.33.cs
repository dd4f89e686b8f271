using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Mobile.ViewModels.Chart.Panels.Drawings.Interaction;
using Mobile.ViewModels.Controls.Protections;
using Mobile.Infrastructure.Account;
using Common.Domain.Account;
using Common.Infrastructure.Connection.Managers;
using Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating;
using Common.Infrastructure.Server.Statistic;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.TestTools.UIThreadPolicyViolation;
using Common.ViewModels.SymbolInfo.Providers.Positions;
using Common.Infrastructure.Server.ServerVersion;
using Common.Domain.Trading.Positions.Modification;
using Common.Domain.CId.Linking;
using Common.Infrastructure.Server.Connection.CId.Linking;
using Common.Domain.Chart;
using Mobile.ViewModels.Blotter.Items.Copy;
using Common.Infrastructure.Server.Connection.CId.Factories;
using Common.Domain.Symbols.Quotes;
using Common.Infrastructure.Server.Repositories.Positions;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
using Mobile.Domain.Blotter.Filter.Update;
using Common.Domain.Statistic;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.CId.Chat;
using Mobile.Infrastructure.Lazy;
using Mobile.Domain.Chat.Attachments;
using Mobile.Infrastructure.Connection.AutoConnect;
using Common.Infrastructure.Server.Orders;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Watchlist;
using Mobile.Infrastructure.Connection.Trade;
using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Common.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;
using Common.Infrastructure.Configuration;
using Common.Domain.Parameters;
using Common.Infrastructure.Server.ProfileManagement;
using Common.Domain.Connection;
using Common.Domain.User;
using Common.Domain.Application;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.Domain.Instrumentation;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Services.CountryDetecting;
using Common.Domain.CId.EmailAlerts;
using Common.Infrastructure.Server.Services;
using Mobile.Infrastructure.FileManagement;
using Mobile.AlgoModel.PluginSystem.Metadata;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services;
using Mobile.Infrastructure.AlgoModel;
using Mobile.ViewModels.Tutorial;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Common.ViewModels.Apps.TradeApp.SymbolQuickInfo;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.Infrastructure.Application;
using Mobile.ViewModels.Apps.TradeApp.History.Offsets;
using Mobile.ViewModels.Tutorial.StepViewModels;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Main.BalanceLine;
using Mobile.ViewModels.Navigation;
using Mobile.Infrastructure.Server;
using Common.Infrastructure.Server.ChartSource.RenkoBars;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Looks up serviceType by its full name and returns the registrations of the first entry
        /// that matches. If no entry matches, it returns EmptyArray, never null. A null serviceType
        /// throws NullReferenceException when FullName is read, before any comparison. Every
        /// GetRegistrations method in this file follows the same pattern.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations467(Type serviceType)
        {
            // Keys are exact, case-sensitive strings compared against Type.FullName, not type
            // identities. If an interface is renamed or moved to another namespace and this
            // literal is not edited to match, the code still compiles, but the lookup falls
            // through to EmptyArray.
            if (serviceType.FullName == "Common.Domain.CId.Linking.ICIdAccountLinkingService")
            {
                // Singleton entries are paired with Owned.No. Per-request entries are paired with
                // Owned.Yes. Every entry in these tables follows this pairing, so a changed
                // lifetime should come with a changed ownership flag.
                return CreateRegistrations(typeof(CIdAccountLinkingService), InstanceKind.Singleton, Owned.No, typeof(ICIdAccountLinkingService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.IModifyPositionTakeProfitViewModel")
            {
                // This entry is per request and owned, so each resolution produces its own
                // ModifyPositionTakeProfitViewModel instead of sharing one.
                return CreateRegistrations(typeof(ModifyPositionTakeProfitViewModel), InstanceKind.SingleInstancePerRequest, Owned.Yes, typeof(IModifyPositionTakeProfitViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Bonuses.IBonusesExistValueSource")
            {
                return CreateRegistrations(typeof(BonusesExistValueSource), InstanceKind.Singleton, Owned.No, typeof(IBonusesExistValueSource));
            }
            // Unmatched names return EmptyArray, so a name missing from this table gives an empty
            // result rather than an exception.
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations468(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Chart.IHistoricalTicksProvider")
            {
                return CreateRegistrations(typeof(HistoricalTicksProvider), InstanceKind.SingleInstancePerRequest, Owned.Yes, typeof(IHistoricalTicksProvider));
            }
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.Providers.Positions.IPositionsCountWithVolumeValueSourceFactory")
            {
                return CreateRegistrations(typeof(PositionsCountWithVolumeValueSourceFactory), InstanceKind.Singleton, Owned.No, typeof(IPositionsCountWithVolumeValueSourceFactory));
            }
            if (serviceType.FullName == "Common.Domain.Statistic.ISymbolDayStatisticAggregator")
            {
                return CreateRegistrations(typeof(SymbolDayStatisticAggregator), InstanceKind.Singleton, Owned.No, typeof(ISymbolDayStatisticAggregator));
            }
            if (serviceType.FullName == "Mobile.Domain.Blotter.Filter.Update.IBlotterFilterPartialUpdateService")
            {
                return CreateRegistrations(typeof(BlotterFilterPartialUpdateService), InstanceKind.Singleton, Owned.No, typeof(IBlotterFilterPartialUpdateService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.IKycProfileListValuesProvider")
            {
                return CreateRegistrations(typeof(KycProfileListValuesProvider), InstanceKind.Singleton, Owned.No, typeof(IKycProfileListValuesProvider));
            }
            if (serviceType.FullName == "Mobile.ViewModels.CId.ICIdCreateAccountViewModelValidator")
            {
                return CreateRegistrations(typeof(CIdCreateAccountViewModelValidator), InstanceKind.SingleInstancePerRequest, Owned.Yes, typeof(ICIdCreateAccountViewModelValidator));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IChartTutorialSlideViewModelListFactory")
            {
                return CreateRegistrations(typeof(ChartTutorialSlideViewModelListFactory), InstanceKind.Singleton, Owned.No, typeof(IChartTutorialSlideViewModelListFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.BecomeStrategyProviderTabViewModel")
            {
                // The key is the concrete class name. The entry also lists
                // IBecomeStrategyProviderTabViewModel as a service type, but in this method only a
                // request made with the class name reaches it.
                return CreateRegistrations(typeof(BecomeStrategyProviderTabViewModel), InstanceKind.SingleInstancePerRequest, Owned.Yes, typeof(IBecomeStrategyProviderTabViewModel), typeof(BecomeStrategyProviderTabViewModel));
            }
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations469(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Account.ITradingAccountSwitchedEventSource")
            {
                return CreateRegistrations(typeof(TradingAccountSwitchedEventSource), InstanceKind.Singleton, Owned.No, typeof(ITradingAccountSwitchedEventSource));
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.Orders.IExecutionEventValidator")
            {
                return CreateRegistrations(typeof(ExecutionEventValidator), InstanceKind.Singleton, Owned.No, typeof(IExecutionEventValidator));
            }
            if (serviceType.FullName == "Common.Domain.Parameters.IServerParametersService")
            {
                // Both the interface and the concrete ServerParametersService are listed. This
                // singleton can therefore serve requests for either type.
                return CreateRegistrations(typeof(ServerParametersService), InstanceKind.Singleton, Owned.No, typeof(IServerParametersService), typeof(ServerParametersService));
            }
            if (serviceType.FullName == "Common.Domain.Connection.IServerCommunicator")
            {
                // One ServerConnectionManager singleton serves all five listed interfaces, so the
                // connection manager, credential providers, communicator and status provider are
                // the same object. This table matches only the IServerCommunicator name. Removing
                // any type from the list stops this registration from serving that type.
                return CreateRegistrations(typeof(ServerConnectionManager), InstanceKind.Singleton, Owned.No, typeof(IServerConnectionManager), typeof(ICurrentCredentialsProvider), typeof(IServerCommunicator), typeof(IServerConnectionStatusProvider), typeof(Common.Domain.Application.ICurrentFrontendCredentialsProvider));
            }
            if (serviceType.FullName == "Common.Domain.Promises.ICountryDetectingService")
            {
                return CreateRegistrations(typeof(CountryDetectingService), InstanceKind.Singleton, Owned.No, typeof(ICountryDetectingService));
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.ServerVersion.IGetServerVersionPromise")
            {
                return CreateRegistrations(typeof(GetServerVersionPromise), InstanceKind.SingleInstancePerRequest, Owned.Yes, typeof(IGetServerVersionPromise));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.AutoConnect.AutoConnectDelayReporter")
            {
                // This entry is keyed by the concrete class, with no interface. Consumers must
                // therefore depend on AutoConnectDelayReporter itself.
                return CreateRegistrations(typeof(AutoConnectDelayReporter), InstanceKind.Singleton, Owned.No, typeof(AutoConnectDelayReporter));
            }
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations470(Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.Apps.TradeApp.SymbolQuickInfo.ISymbolAvailableForTradingValueSourceFactory")
            {
                // Unlike the singleton factories in these tables, this factory is per request and
                // owned. Each resolution gets a separate factory instance.
                return CreateRegistrations(typeof(SymbolAvailableForTradingValueSourceFactory), InstanceKind.SingleInstancePerRequest, Owned.Yes, typeof(ISymbolAvailableForTradingValueSourceFactory));
            }
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ISellTradeButtonTutorialState")
            {
                // Tutorial states are per request, so each resolution starts from a fresh
                // SellTradeButtonTutorialState.
                return CreateRegistrations(typeof(SellTradeButtonTutorialState), InstanceKind.SingleInstancePerRequest, Owned.Yes, typeof(ISellTradeButtonTutorialState));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.Trade.IConnectionTumblerSwitch")
            {
                return CreateRegistrations(typeof(ConnectionTumblerSwitch), InstanceKind.Singleton, Owned.No, typeof(IConnectionTumblerSwitch));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistSymbolListViewModel")
            {
                return CreateRegistrations(typeof(WatchlistSymbolListViewModel), InstanceKind.SingleInstancePerRequest, Owned.Yes, typeof(IWatchlistSymbolListViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.Offsets.IDealOffsetViewModel")
            {
                return CreateRegistrations(typeof(DealOffsetViewModel), InstanceKind.SingleInstancePerRequest, Owned.Yes, typeof(IDealOffsetViewModel));
            }
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations471(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Symbols.Quotes.IUnsubscribeTimerFactory")
            {
                return CreateRegistrations(typeof(UnsubscribeTimerFactory), InstanceKind.Singleton, Owned.No, typeof(IUnsubscribeTimerFactory));
            }
            if (serviceType.FullName == "Common.Domain.CId.EmailAlerts.ICurrentLinkedAccountProvider")
            {
                return CreateRegistrations(typeof(CurrentLinkedAccountProvider), InstanceKind.Singleton, Owned.No, typeof(ICurrentLinkedAccountProvider));
            }
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations472(Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.Apps.TradeApp.Watchlist.AddSymbols.ISymbolViewModelsGroupService")
            {
                return CreateRegistrations(typeof(SymbolViewModelsGroupService), InstanceKind.Singleton, Owned.No, typeof(ISymbolViewModelsGroupService));
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Positions.IPositionRepositoryWithProtoEvent")
            {
                // Three service types, including the closed generic
                // IFrontendRepository<IPosition>, share one PositionRepository singleton. The
                // generic and IPositionRepository are written fully qualified. This entry is keyed
                // only by IPositionRepositoryWithProtoEvent.
                return CreateRegistrations(typeof(PositionRepository), InstanceKind.Singleton, Owned.No, typeof(Common.Domain.Trading.Positions.IPositionRepository), typeof(Common.Domain.Repositories.IFrontendRepository<Common.Domain.Trading.Positions.IPosition>), typeof(IPositionRepositoryWithProtoEvent));
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Positions.IProtoReadyTradesListProvider")
            {
                return CreateRegistrations(typeof(ProtoReadyTradesListProvider), InstanceKind.Singleton, Owned.No, typeof(IProtoReadyTradesListProvider));
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.IKycGuiSettingsInfoTranslator")
            {
                return CreateRegistrations(typeof(KycGuiSettingsInfoTranslator), InstanceKind.Singleton, Owned.No, typeof(IKycGuiSettingsInfoTranslator));
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.Services.IBonusTransactionFolderPathService")
            {
                // The interface comes from the Common namespaces, but the implementation is the
                // mobile-specific MobileBonusTransactionFolderPathService.
                return CreateRegistrations(typeof(MobileBonusTransactionFolderPathService), InstanceKind.Singleton, Owned.No, typeof(IBonusTransactionFolderPathService));
            }
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations473(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Trading.Positions.Modification.IModifyPositionCommandFactory")
            {
                return CreateRegistrations(typeof(ModifyPositionCommandFactory), InstanceKind.Singleton, Owned.No, typeof(IModifyPositionCommandFactory));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Application.IPersistenceErrorService")
            {
                return CreateRegistrations(typeof(PersistenceErrorService), InstanceKind.Singleton, Owned.No, typeof(IPersistenceErrorService));
            }
            if (serviceType.FullName == "Mobile.AlgoModel.PluginSystem.Metadata.IMetadataLoader")
            {
                return CreateRegistrations(typeof(MetadataLoader), InstanceKind.Singleton, Owned.No, typeof(IMetadataLoader));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Tutorial.ITutorialStepViewModelFactory")
            {
                return CreateRegistrations(typeof(TutorialStepViewModelFactory), InstanceKind.Singleton, Owned.No, typeof(ITutorialStepViewModelFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.Interaction.IUniversalDrawingInteractionStrategyFactory")
            {
                return CreateRegistrations(typeof(UniversalDrawingInteractionStrategyFactory), InstanceKind.Singleton, Owned.No, typeof(IUniversalDrawingInteractionStrategyFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services.IMarketDepthCollectionSizeAdjustService")
            {
                return CreateRegistrations(typeof(MarketDepthCollectionSizeAdjustService), InstanceKind.Singleton, Owned.No, typeof(IMarketDepthCollectionSizeAdjustService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Accounts.Selector.ILinkedAccountsSelectorViewModelFactory")
            {
                return CreateRegistrations(typeof(LinkedAccountsSelectorViewModelFactory), InstanceKind.Singleton, Owned.No, typeof(ILinkedAccountsSelectorViewModelFactory));
            }
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations474(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Account.IEnvironmentNameProvider")
            {
                return CreateRegistrations(typeof(EnvironmentNameProvider), InstanceKind.Singleton, Owned.No, typeof(IEnvironmentNameProvider));
            }
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.UIThreadPolicyViolation.IUIThreadPolicyViolationSettingsService")
            {
                return CreateRegistrations(typeof(UIThreadPolicyViolationSettingsService), InstanceKind.Singleton, Owned.No, typeof(IUIThreadPolicyViolationSettingsService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Blotter.Items.Copy.ICopyStrategyContentViewModel")
            {
                return CreateRegistrations(typeof(CopyStrategyContentViewModel), InstanceKind.SingleInstancePerRequest, Owned.Yes, typeof(ICopyStrategyContentViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.IAggregatePositionsToolbarItemViewModel")
            {
                return CreateRegistrations(typeof(AggregatePositionsToolbarItemViewModel), InstanceKind.SingleInstancePerRequest, Owned.Yes, typeof(IAggregatePositionsToolbarItemViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes.IAxisXViewModel")
            {
                return CreateRegistrations(typeof(AxisXViewModel), InstanceKind.SingleInstancePerRequest, Owned.Yes, typeof(IAxisXViewModel));
            }
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations475(Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.Statistic.ISymbolDayStatisticCalculator")
            {
                return CreateRegistrations(typeof(SymbolDayStatisticCalculator), InstanceKind.Singleton, Owned.No, typeof(ISymbolDayStatisticCalculator));
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Factories.IProtoCHPriceAlertFactory")
            {
                return CreateRegistrations(typeof(ProtoCHPriceAlertFactory), InstanceKind.Singleton, Owned.No, typeof(IProtoCHPriceAlertFactory));
            }
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.IFollowerAccountProvider")
            {
                return CreateRegistrations(typeof(FollowerAccountProvider), InstanceKind.SingleInstancePerRequest, Owned.Yes, typeof(IFollowerAccountProvider));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Tutorial.StepViewModels.IOpenPositionTabForTutorialService")
            {
                return CreateRegistrations(typeof(OpenPositionTabForTutorialService), InstanceKind.Singleton, Owned.No, typeof(IOpenPositionTabForTutorialService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthPageViewModel")
            {
                // Both the interface and the concrete class are listed, and the entry is per
                // request. Within a single resolution, a request for either type gets the same
                // MarketDepthPageViewModel.
                return CreateRegistrations(typeof(MarketDepthPageViewModel), InstanceKind.SingleInstancePerRequest, Owned.Yes, typeof(IMarketDepthPageViewModel), typeof(MarketDepthPageViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes.IAxisYViewModel")
            {
                return CreateRegistrations(typeof(AxisYViewModel), InstanceKind.SingleInstancePerRequest, Owned.Yes, typeof(IAxisYViewModel));
            }
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations476(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.ViewModels.Main.BalanceLine.IBalanceLineShowStatusPanelSettingReceiverService")
            {
                // The key is the receiver interface, while the implementation is named after the
                // reporter. Both interfaces are listed on one singleton, so whatever is written
                // through the reporter side is held by the same object the receiver side reads.
                return CreateRegistrations(typeof(BalanceLineShowStatusPanelSettingReporterService), InstanceKind.Singleton, Owned.No, typeof(IBalanceLineShowStatusPanelSettingReceiverService), typeof(IBalanceLineShowStatusPanelSettingReporterService));
            }
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations477(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Watchlist.ICurrentWatchlistSymbolRepository")
            {
                return CreateRegistrations(typeof(CurrentWatchlistSymbolRepository), InstanceKind.Singleton, Owned.No, typeof(ICurrentWatchlistSymbolRepository));
            }
            if (serviceType.FullName == "Mobile.Domain.Instrumentation.IStartupPerformanceLogService")
            {
                return CreateRegistrations(typeof(StartupPerformanceLogService), InstanceKind.Singleton, Owned.No, typeof(IStartupPerformanceLogService));
            }
            if (serviceType.FullName == "Mobile.Domain.Chat.Attachments.IChatAttachmentStatusProvider")
            {
                // A single ChatAttachmentStatusService singleton serves both
                // IChatAttachmentStatusProvider and IChatAttachmentStatusUpdater. As a result,
                // updates and reads go through the same instance. Only the provider name is
                // matched here.
                return CreateRegistrations(typeof(ChatAttachmentStatusService), InstanceKind.Singleton, Owned.No, typeof(IChatAttachmentStatusProvider), typeof(IChatAttachmentStatusUpdater));
            }
            if (serviceType.FullName == "Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating.IAutoCreateAccountErrorHandleStrategyService")
            {
                return CreateRegistrations(typeof(AutoCreateAccountErrorHandleStrategyService), InstanceKind.Singleton, Owned.No, typeof(IAutoCreateAccountErrorHandleStrategyService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.IMultiAppBackStackService")
            {
                return CreateRegistrations(typeof(MultiAppBackStackService), InstanceKind.Singleton, Owned.No, typeof(IMultiAppBackStackService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices.IEntryPriceContextValueSource")
            {
                return CreateRegistrations(typeof(EntryPriceContextValueSource), InstanceKind.SingleInstancePerRequest, Owned.Yes, typeof(IEntryPriceContextValueSource));
            }
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations478(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.AlgoModel.DataManager.IMainThreadDataManagerSynchronizationService")
            {
                // Despite the Service suffix, this registration is per request and owned, not a
                // singleton. Each resolution gets its own
                // MainThreadDataManagerSynchronizationService.
                return CreateRegistrations(typeof(MainThreadDataManagerSynchronizationService), InstanceKind.SingleInstancePerRequest, Owned.Yes, typeof(IMainThreadDataManagerSynchronizationService));
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.RenkoBars.IOriginRestrictions")
            {
                // The Renko origin restrictions interface lives in the Common chart source
                // namespace. Here it is bound to the mobile-specific MobileOriginRestrictions as a
                // singleton.
                return CreateRegistrations(typeof(MobileOriginRestrictions), InstanceKind.Singleton, Owned.No, typeof(IOriginRestrictions));
            }
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations479(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Lazy.LazyFeatureAssertService")
            {
                // This entry is keyed by the concrete LazyFeatureAssertService class and lists no
                // interface. Only requests for the class itself reach it.
                return CreateRegistrations(typeof(LazyFeatureAssertService), InstanceKind.Singleton, Owned.No, typeof(LazyFeatureAssertService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.IProtectionProvider")
            {
                // ProtectionProvider is per request and owned. Each resolution gets its own
                // instance instead of sharing state with other requests.
                return CreateRegistrations(typeof(ProtectionProvider), InstanceKind.SingleInstancePerRequest, Owned.Yes, typeof(IProtectionProvider));
            }
            return EmptyArray;
        }
    }
}
