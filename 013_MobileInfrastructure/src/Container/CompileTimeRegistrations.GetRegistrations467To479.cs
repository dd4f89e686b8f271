/*
 * Maps a requested service Type to the registrations that describe how to build it. Thirteen
 * lookup methods each hold a small fixed table of type names. Each method compares
 * serviceType.FullName with string literals in order, and on the first match passes
 * CreateRegistrations the implementation type, an InstanceKind, an Owned flag and the service
 * types that registration will serve. When no literal matches, the method returns the shared
 * EmptyArray. The methods touch no fields beyond EmptyArray and read only their argument, so the
 * order in which they are called does not change any result. The long using list lets typeof name
 * the implementation and service types briefly.
 */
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
                // Single entries are paired with Owned.ByContainer. PerDependency entries are
                // paired with Owned.Externally. Every entry in these tables follows this pairing,
                // so a changed lifetime should come with a changed ownership flag.
                return CreateRegistrations(typeof(CIdAccountLinkingService), InstanceKind.Single, Owned.ByContainer, typeof(ICIdAccountLinkingService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.IModifyPositionTakeProfitViewModel")
            {
                // This entry is PerDependency and externally owned, so each resolution
                // produces its own ModifyPositionTakeProfitViewModel instead of sharing
                // one.
                return CreateRegistrations(typeof(ModifyPositionTakeProfitViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IModifyPositionTakeProfitViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Bonuses.IBonusesExistValueSource")
            {
                return CreateRegistrations(typeof(BonusesExistValueSource), InstanceKind.Single, Owned.ByContainer, typeof(IBonusesExistValueSource));
            }
            // The Solsato namespace is not among the using directives, so the implementation and
            // the interface are both written with their full namespace. The string key must still
            // spell out that same full name,
            // Mobile.ViewModels.CId.Solsato.ISolsatoCIdLoginViewModel, or a request for it will
            // not match.
            if (serviceType.FullName == "Mobile.ViewModels.CId.Solsato.ISolsatoCIdLoginViewModel")
            {
                // This view model is created on every resolve and owned by its requester.
                return CreateRegistrations(typeof(Mobile.ViewModels.CId.Solsato.SolsatoCIdLoginViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.CId.Solsato.ISolsatoCIdLoginViewModel));
            }
            // Unmatched names return EmptyArray, so a name missing from this table gives an empty
            // result rather than an exception.
            return EmptyArray;
        }

        /// <summary>
        /// This method holds eight entries, tried from top to bottom. Every literal is distinct, so
        /// the order of the checks changes only how many comparisons run, never which entry a name
        /// reaches. For example, a request keyed by the BecomeStrategyProviderTabViewModel class
        /// fails seven comparisons before it matches the last check.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations468(Type serviceType)
        {
            // Example: typeof(IHistoricalTicksProvider).FullName is the namespace
            // Common.Domain.Chart followed by the type name. That equals this literal, so the
            // first branch returns without testing the other seven.
            if (serviceType.FullName == "Common.Domain.Chart.IHistoricalTicksProvider")
            {
                return CreateRegistrations(typeof(HistoricalTicksProvider), InstanceKind.PerDependency, Owned.Externally, typeof(IHistoricalTicksProvider));
            }
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.Providers.Positions.IPositionsCountWithVolumeValueSourceFactory")
            {
                return CreateRegistrations(typeof(PositionsCountWithVolumeValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(IPositionsCountWithVolumeValueSourceFactory));
            }
            // This aggregator and SymbolDayStatisticCalculator in GetRegistrations475 are separate
            // entries. They are keyed by interfaces in different namespaces,
            // Common.Domain.Statistic and Common.Infrastructure.Server.Statistic, so editing one
            // entry leaves the other untouched.
            if (serviceType.FullName == "Common.Domain.Statistic.ISymbolDayStatisticAggregator")
            {
                return CreateRegistrations(typeof(SymbolDayStatisticAggregator), InstanceKind.Single, Owned.ByContainer, typeof(ISymbolDayStatisticAggregator));
            }
            if (serviceType.FullName == "Mobile.Domain.Blotter.Filter.Update.IBlotterFilterPartialUpdateService")
            {
                return CreateRegistrations(typeof(BlotterFilterPartialUpdateService), InstanceKind.Single, Owned.ByContainer, typeof(IBlotterFilterPartialUpdateService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.IKycProfileListValuesProvider")
            {
                return CreateRegistrations(typeof(KycProfileListValuesProvider), InstanceKind.Single, Owned.ByContainer, typeof(IKycProfileListValuesProvider));
            }
            // This validator is PerDependency and externally owned. ExecutionEventValidator in
            // GetRegistrations469 is Single, so validators in these tables do not share one
            // lifetime, and each entry has to be read on its own.
            if (serviceType.FullName == "Mobile.ViewModels.CId.ICIdCreateAccountViewModelValidator")
            {
                return CreateRegistrations(typeof(CIdCreateAccountViewModelValidator), InstanceKind.PerDependency, Owned.Externally, typeof(ICIdCreateAccountViewModelValidator));
            }
            // The slide list factory is Single, while the tutorial states in GetRegistrations470
            // are PerDependency. This entry sets the lifetime of the factory only, not of the
            // lists it produces.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IChartTutorialSlideViewModelListFactory")
            {
                return CreateRegistrations(typeof(ChartTutorialSlideViewModelListFactory), InstanceKind.Single, Owned.ByContainer, typeof(IChartTutorialSlideViewModelListFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.BecomeStrategyProviderTabViewModel")
            {
                // The key is the concrete class name. The entry also lists
                // IBecomeStrategyProviderTabViewModel as a service type, but in this method only a
                // request made with the class name reaches it.
                return CreateRegistrations(typeof(BecomeStrategyProviderTabViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IBecomeStrategyProviderTabViewModel), typeof(BecomeStrategyProviderTabViewModel));
            }
            // Type.FullName is null for generic type parameters and for types that contain unbound
            // generic parameters. A null never equals any of the literals above, so such a request
            // also lands here and gets EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// This method holds seven entries, six Single and one PerDependency. The
        /// IServerParametersService and IServerCommunicator entries pass more than one service
        /// type. The AutoConnectDelayReporter entry is keyed by a concrete class rather than an
        /// interface.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations469(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Account.ITradingAccountSwitchedEventSource")
            {
                return CreateRegistrations(typeof(TradingAccountSwitchedEventSource), InstanceKind.Single, Owned.ByContainer, typeof(ITradingAccountSwitchedEventSource));
            }
            // ExecutionEventValidator is Single and owned by the container, in contrast to the
            // PerDependency CIdCreateAccountViewModelValidator in GetRegistrations468.
            if (serviceType.FullName == "Common.Infrastructure.Server.Orders.IExecutionEventValidator")
            {
                return CreateRegistrations(typeof(ExecutionEventValidator), InstanceKind.Single, Owned.ByContainer, typeof(IExecutionEventValidator));
            }
            if (serviceType.FullName == "Common.Domain.Parameters.IServerParametersService")
            {
                // Both the interface and the concrete ServerParametersService are listed. This
                // Single registration can therefore serve requests for either
                // type.
                return CreateRegistrations(typeof(ServerParametersService), InstanceKind.Single, Owned.ByContainer, typeof(IServerParametersService), typeof(ServerParametersService));
            }
            if (serviceType.FullName == "Common.Domain.Connection.IServerCommunicator")
            {
                // One Single ServerConnectionManager serves all five listed interfaces, so the
                // connection manager, credential providers, communicator and status provider are
                // the same object. This table matches only the IServerCommunicator name. Removing
                // any type from the list stops this registration from serving that type.
                return CreateRegistrations(typeof(ServerConnectionManager), InstanceKind.Single, Owned.ByContainer, typeof(IServerConnectionManager), typeof(ICurrentCredentialsProvider), typeof(IServerCommunicator), typeof(IServerConnectionStatusProvider), typeof(Common.Domain.Application.ICurrentFrontendCredentialsProvider));
            }
            if (serviceType.FullName == "Common.Domain.Promises.ICountryDetectingService")
            {
                return CreateRegistrations(typeof(CountryDetectingService), InstanceKind.Single, Owned.ByContainer, typeof(ICountryDetectingService));
            }
            // This is the only PerDependency entry in the method. Each resolution gets its own
            // GetServerVersionPromise rather than sharing the one created for an earlier request.
            if (serviceType.FullName == "Common.Infrastructure.Server.ServerVersion.IGetServerVersionPromise")
            {
                return CreateRegistrations(typeof(GetServerVersionPromise), InstanceKind.PerDependency, Owned.Externally, typeof(IGetServerVersionPromise));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.AutoConnect.AutoConnectDelayReporter")
            {
                // This entry is keyed by the concrete class, with no interface. Consumers must
                // therefore depend on AutoConnectDelayReporter itself.
                return CreateRegistrations(typeof(AutoConnectDelayReporter), InstanceKind.Single, Owned.ByContainer, typeof(AutoConnectDelayReporter));
            }
            // A request named IServerConnectionManager, ICurrentCredentialsProvider or any other
            // type that is listed but not used as a key ends here with EmptyArray. Only the key
            // literal is compared, never the service type list passed to CreateRegistrations.
            return EmptyArray;
        }

        /// <summary>
        /// This method holds five entries. Each passes exactly one service type, so every key and
        /// its typeof argument name the same interface. Renaming one without the other breaks only
        /// the string match, not compilation.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations470(Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.Apps.TradeApp.SymbolQuickInfo.ISymbolAvailableForTradingValueSourceFactory")
            {
                return CreateRegistrations(typeof(SymbolAvailableForTradingValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(ISymbolAvailableForTradingValueSourceFactory));
            }
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ISellTradeButtonTutorialState")
            {
                // Tutorial states are PerDependency, so each resolution starts from a
                // fresh SellTradeButtonTutorialState.
                return CreateRegistrations(typeof(SellTradeButtonTutorialState), InstanceKind.PerDependency, Owned.Externally, typeof(ISellTradeButtonTutorialState));
            }
            // ConnectionTumblerSwitch is Single, so every consumer of IConnectionTumblerSwitch
            // works with the one instance and not with a private copy.
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.Trade.IConnectionTumblerSwitch")
            {
                return CreateRegistrations(typeof(ConnectionTumblerSwitch), InstanceKind.Single, Owned.ByContainer, typeof(IConnectionTumblerSwitch));
            }
            // WatchlistSymbolListViewModel is PerDependency, so two consumers that each request
            // the list view model hold separate instances.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistSymbolListViewModel")
            {
                return CreateRegistrations(typeof(WatchlistSymbolListViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IWatchlistSymbolListViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.Offsets.IDealOffsetViewModel")
            {
                return CreateRegistrations(typeof(DealOffsetViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IDealOffsetViewModel));
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method holds only two entries, both Single. Any other name returns EmptyArray after
        /// exactly two failed comparisons.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations471(Type serviceType)
        {
            // This entry governs the lifetime of the UnsubscribeTimerFactory only. The timers it
            // makes are not registered in this method.
            if (serviceType.FullName == "Common.Domain.Symbols.Quotes.IUnsubscribeTimerFactory")
            {
                return CreateRegistrations(typeof(UnsubscribeTimerFactory), InstanceKind.Single, Owned.ByContainer, typeof(IUnsubscribeTimerFactory));
            }
            if (serviceType.FullName == "Common.Domain.CId.EmailAlerts.ICurrentLinkedAccountProvider")
            {
                return CreateRegistrations(typeof(CurrentLinkedAccountProvider), InstanceKind.Single, Owned.ByContainer, typeof(ICurrentLinkedAccountProvider));
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method holds six entries. In two of them the implementation name does not follow
        /// the interface name: MobileBonusTransactionFolderPathService and
        /// ForexExperienceInYearsTranslator. Check the implementation argument, not just the key,
        /// when tracing what a name resolves to.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations472(Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.Apps.TradeApp.Watchlist.AddSymbols.ISymbolViewModelsGroupService")
            {
                return CreateRegistrations(typeof(SymbolViewModelsGroupService), InstanceKind.Single, Owned.ByContainer, typeof(ISymbolViewModelsGroupService));
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Positions.IPositionRepositoryWithProtoEvent")
            {
                // Three service types, including the closed generic
                // IFrontendRepository<IPosition>, share one Single PositionRepository. The
                // generic and IPositionRepository are written fully qualified. This entry is keyed
                // only by IPositionRepositoryWithProtoEvent.
                return CreateRegistrations(typeof(PositionRepository), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Trading.Positions.IPositionRepository), typeof(Common.Domain.Repositories.IFrontendRepository<Common.Domain.Trading.Positions.IPosition>), typeof(IPositionRepositoryWithProtoEvent));
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Positions.IProtoReadyTradesListProvider")
            {
                return CreateRegistrations(typeof(ProtoReadyTradesListProvider), InstanceKind.Single, Owned.ByContainer, typeof(IProtoReadyTradesListProvider));
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.IKycGuiSettingsInfoTranslator")
            {
                return CreateRegistrations(typeof(KycGuiSettingsInfoTranslator), InstanceKind.Single, Owned.ByContainer, typeof(IKycGuiSettingsInfoTranslator));
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.Services.IBonusTransactionFolderPathService")
            {
                // The interface comes from the Common namespaces, but the implementation is the
                // mobile-specific MobileBonusTransactionFolderPathService.
                return CreateRegistrations(typeof(MobileBonusTransactionFolderPathService), InstanceKind.Single, Owned.ByContainer, typeof(IBonusTransactionFolderPathService));
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.ElteFenExperienceInYearsTranslator")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.Translation.ForexExperienceInYearsTranslator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.ProfileManagement.Translation.ElteFenExperienceInYearsTranslator));
            }
            // The FullName of a closed generic such as IFrontendRepository<IPosition> embeds the
            // assembly-qualified names of its type arguments in brackets. Matching it would
            // therefore need a far longer literal than the plain names used as keys in this
            // method.
            return EmptyArray;
        }

        /// <summary>
        /// This method holds seven entries, all Single and all owned by the container. Five of them
        /// are factories or a loader. Changing any of them to PerDependency would also call for
        /// Owned.Externally, as elsewhere in these tables.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations473(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Trading.Positions.Modification.IModifyPositionCommandFactory")
            {
                return CreateRegistrations(typeof(ModifyPositionCommandFactory), InstanceKind.Single, Owned.ByContainer, typeof(IModifyPositionCommandFactory));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Application.IPersistenceErrorService")
            {
                return CreateRegistrations(typeof(PersistenceErrorService), InstanceKind.Single, Owned.ByContainer, typeof(IPersistenceErrorService));
            }
            if (serviceType.FullName == "Mobile.AlgoModel.PluginSystem.Metadata.IMetadataLoader")
            {
                return CreateRegistrations(typeof(MetadataLoader), InstanceKind.Single, Owned.ByContainer, typeof(IMetadataLoader));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Tutorial.ITutorialStepViewModelFactory")
            {
                return CreateRegistrations(typeof(TutorialStepViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(ITutorialStepViewModelFactory));
            }
            // The literal is compared as a whole string. A request must carry the full
            // Mobile.ViewModels.Chart.Panels.Drawings.Interaction namespace, so a shortened or
            // partial namespace never reaches this entry.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.Interaction.IUniversalDrawingInteractionStrategyFactory")
            {
                return CreateRegistrations(typeof(UniversalDrawingInteractionStrategyFactory), InstanceKind.Single, Owned.ByContainer, typeof(IUniversalDrawingInteractionStrategyFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services.IMarketDepthCollectionSizeAdjustService")
            {
                return CreateRegistrations(typeof(MarketDepthCollectionSizeAdjustService), InstanceKind.Single, Owned.ByContainer, typeof(IMarketDepthCollectionSizeAdjustService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Accounts.Selector.ILinkedAccountsSelectorViewModelFactory")
            {
                return CreateRegistrations(typeof(LinkedAccountsSelectorViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(ILinkedAccountsSelectorViewModelFactory));
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method holds five entries. The two Single services come first, and the three
        /// PerDependency view models follow them.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations474(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Account.IEnvironmentNameProvider")
            {
                return CreateRegistrations(typeof(EnvironmentNameProvider), InstanceKind.Single, Owned.ByContainer, typeof(IEnvironmentNameProvider));
            }
            // This test tool settings service is registered with no condition on build or
            // environment. Like any other entry, it is found whenever its name is passed to this
            // method.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.UIThreadPolicyViolation.IUIThreadPolicyViolationSettingsService")
            {
                return CreateRegistrations(typeof(UIThreadPolicyViolationSettingsService), InstanceKind.Single, Owned.ByContainer, typeof(IUIThreadPolicyViolationSettingsService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Blotter.Items.Copy.ICopyStrategyContentViewModel")
            {
                return CreateRegistrations(typeof(CopyStrategyContentViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(ICopyStrategyContentViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.IAggregatePositionsToolbarItemViewModel")
            {
                return CreateRegistrations(typeof(AggregatePositionsToolbarItemViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IAggregatePositionsToolbarItemViewModel));
            }
            // AxisXViewModel here and AxisYViewModel in GetRegistrations475 are both
            // PerDependency. Each consumer that asks for an axis view model gets its own instance.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes.IAxisXViewModel")
            {
                return CreateRegistrations(typeof(AxisXViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IAxisXViewModel));
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method holds six entries. The MarketDepthPageViewModel entry is the only one that
        /// passes two service types, the interface and the concrete class.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations475(Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.Statistic.ISymbolDayStatisticCalculator")
            {
                return CreateRegistrations(typeof(SymbolDayStatisticCalculator), InstanceKind.Single, Owned.ByContainer, typeof(ISymbolDayStatisticCalculator));
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Factories.IProtoCHPriceAlertFactory")
            {
                return CreateRegistrations(typeof(ProtoCHPriceAlertFactory), InstanceKind.Single, Owned.ByContainer, typeof(IProtoCHPriceAlertFactory));
            }
            // FollowerAccountProvider is PerDependency, unlike the Single providers and factories
            // around it. Each resolution gets its own instance.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.IFollowerAccountProvider")
            {
                return CreateRegistrations(typeof(FollowerAccountProvider), InstanceKind.PerDependency, Owned.Externally, typeof(IFollowerAccountProvider));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Tutorial.StepViewModels.IOpenPositionTabForTutorialService")
            {
                return CreateRegistrations(typeof(OpenPositionTabForTutorialService), InstanceKind.Single, Owned.ByContainer, typeof(IOpenPositionTabForTutorialService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthPageViewModel")
            {
                // Both the interface and the concrete class are listed, and the entry is per
                // request. Within a single resolution, a request for either type gets the same
                // MarketDepthPageViewModel.
                return CreateRegistrations(typeof(MarketDepthPageViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IMarketDepthPageViewModel), typeof(MarketDepthPageViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes.IAxisYViewModel")
            {
                return CreateRegistrations(typeof(AxisYViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IAxisYViewModel));
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method holds a single entry. Every other name, including the reporter interface
        /// IBalanceLineShowStatusPanelSettingReporterService, returns EmptyArray after one
        /// comparison, even though that interface is in the entry's service list.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations476(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.ViewModels.Main.BalanceLine.IBalanceLineShowStatusPanelSettingReceiverService")
            {
                // The key is the receiver interface, while the implementation is named after the
                // reporter. Both interfaces are listed on one Single entry, so whatever is written through
                // the reporter side is held by the same object the receiver side reads.
                return CreateRegistrations(typeof(BalanceLineShowStatusPanelSettingReporterService), InstanceKind.Single, Owned.ByContainer, typeof(IBalanceLineShowStatusPanelSettingReceiverService), typeof(IBalanceLineShowStatusPanelSettingReporterService));
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method holds six entries: five Single and one PerDependency, the entry price
        /// context value source at the end.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations477(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Watchlist.ICurrentWatchlistSymbolRepository")
            {
                return CreateRegistrations(typeof(CurrentWatchlistSymbolRepository), InstanceKind.Single, Owned.ByContainer, typeof(ICurrentWatchlistSymbolRepository));
            }
            // StartupPerformanceLogService is Single, so whatever it records is held on one
            // instance shared by all of its consumers.
            if (serviceType.FullName == "Mobile.Domain.Instrumentation.IStartupPerformanceLogService")
            {
                return CreateRegistrations(typeof(StartupPerformanceLogService), InstanceKind.Single, Owned.ByContainer, typeof(IStartupPerformanceLogService));
            }
            if (serviceType.FullName == "Mobile.Domain.Chat.Attachments.IChatAttachmentStatusProvider")
            {
                // One Single ChatAttachmentStatusService serves both
                // IChatAttachmentStatusProvider and IChatAttachmentStatusUpdater. As a result,
                // updates and reads go through the same instance. Only the provider name is
                // matched here.
                return CreateRegistrations(typeof(ChatAttachmentStatusService), InstanceKind.Single, Owned.ByContainer, typeof(IChatAttachmentStatusProvider), typeof(IChatAttachmentStatusUpdater));
            }
            if (serviceType.FullName == "Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating.IAutoCreateAccountErrorHandleStrategyService")
            {
                return CreateRegistrations(typeof(AutoCreateAccountErrorHandleStrategyService), InstanceKind.Single, Owned.ByContainer, typeof(IAutoCreateAccountErrorHandleStrategyService));
            }
            // MultiAppBackStackService is Single, so one back stack service is shared by every
            // consumer that asks for IMultiAppBackStackService.
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.IMultiAppBackStackService")
            {
                return CreateRegistrations(typeof(MultiAppBackStackService), InstanceKind.Single, Owned.ByContainer, typeof(IMultiAppBackStackService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices.IEntryPriceContextValueSource")
            {
                return CreateRegistrations(typeof(EntryPriceContextValueSource), InstanceKind.PerDependency, Owned.Externally, typeof(IEntryPriceContextValueSource));
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method holds two entries with opposite lifetimes. The first is PerDependency and
        /// externally owned. The second is Single and owned by the container.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations478(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.AlgoModel.DataManager.IMainThreadDataManagerSynchronizationService")
            {
                // Despite the Service suffix, this registration is PerDependency and externally owned, not
                // Single. Each resolution gets its own MainThreadDataManagerSynchronizationService.
                return CreateRegistrations(typeof(MainThreadDataManagerSynchronizationService), InstanceKind.PerDependency, Owned.Externally, typeof(IMainThreadDataManagerSynchronizationService));
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.RenkoBars.IOriginRestrictions")
            {
                // The Renko origin restrictions interface lives in the Common chart source
                // namespace. Here it is bound to the mobile-specific MobileOriginRestrictions as a
                // Single instance.
                return CreateRegistrations(typeof(MobileOriginRestrictions), InstanceKind.Single, Owned.ByContainer, typeof(IOriginRestrictions));
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method holds two entries, one keyed by a concrete class and one by an interface. A
        /// request named after the ProtectionProvider class itself matches neither literal and gets
        /// EmptyArray, because only IProtectionProvider is a key.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations479(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Lazy.LazyFeatureAssertService")
            {
                // This entry is keyed by the concrete LazyFeatureAssertService class and lists no
                // interface. Only requests for the class itself reach it.
                return CreateRegistrations(typeof(LazyFeatureAssertService), InstanceKind.Single, Owned.ByContainer, typeof(LazyFeatureAssertService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.IProtectionProvider")
            {
                // ProtectionProvider is PerDependency and externally owned. Each resolution
                // gets its own instance instead of sharing state with other requests.
                return CreateRegistrations(typeof(ProtectionProvider), InstanceKind.PerDependency, Owned.Externally, typeof(IProtectionProvider));
            }
            return EmptyArray;
        }
    }
}
