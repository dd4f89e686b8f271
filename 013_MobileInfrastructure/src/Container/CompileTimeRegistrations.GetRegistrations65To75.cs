/*
 * Looks up container registrations for a requested service type by comparing the type's FullName
 * with fixed string keys, one group of keys per static GetRegistrations method numbered 65 to 75.
 * Each method tests its keys from top to bottom. On the first exact match it passes
 * CreateRegistrations the implementation type, an InstanceKind, an Owned value and the array of
 * service types the registration answers to. If no key matches, the method returns EmptyArray, so
 * an unknown type gets an empty result rather than an exception. The methods keep no state of
 * their own and never call one another, so they can be called in any order.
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
        /// Five keys. FullName is read before any comparison, so a null serviceType throws
        /// NullReferenceException here. For a type whose FullName is null, such as a generic type
        /// parameter, every comparison in C# is false and the call ends at EmptyArray.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations65(Type serviceType)
        {            
            // The string == is ordinal and case-sensitive, so a key must match Type.FullName
            // exactly: the namespace, a dot, then the type name, with a plus sign rather than a
            // dot before the name of a nested type. The trailing //n only numbers the entries
            // inside this method. If a key appeared twice, only the first branch could ever run.
            if (serviceType.FullName == "Common.Domain.Repositories.FundsManagement.ITransferNotesValueSource")   //0                                           
                return CreateRegistrations(typeof(Common.Domain.Repositories.FundsManagement.TransferNotesValueSource), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Common.Domain.Repositories.FundsManagement.ITransferNotesValueSource) });
            // The interface and the class share a namespace and a name stem, and the kind is
            // Single. The service-type array holds only the interface, so this registration
            // answers to that one type.
            if (serviceType.FullName == "Mobile.ViewModels.Login.IAdvancedAccountSettingsViewModelFactory")    //1                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Login.AdvancedAccountSettingsViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Login.IAdvancedAccountSettingsViewModelFactory) });
            // Same shape as the entry above: one interface, its same-named class in the same
            // namespace, Single, and an array with only the interface.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.IParametersFormatter")    //2                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.IndicatorList.ParametersFormatter), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Chart.IndicatorList.IParametersFormatter) });
            // The array names both IDealDetailsViewModel and DealDetailsViewModel, so the one
            // registration answers to either type. Only the interface's FullName leads to this
            // branch, though. A request for DealDetailsViewModel is compared with every key in
            // this method and matches none of them.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.IDealDetailsViewModel")    //3                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetailsViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(Mobile.ViewModels.Apps.TradeApp.History.IDealDetailsViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetailsViewModel) });
            // Throughout these methods, PerDependency entries carry Owned.Externally, and Single
            // or PerLifetimeScope entries carry Owned.ByContainer. A new entry that breaks this
            // pairing departs from every registration shown here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems.ISetEquityStopLossMenuItemViewModel")    //4                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems.SetEquityStopLossMenuItemViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems.ISetEquityStopLossMenuItemViewModel) });
            // Returned when none of the five keys equals serviceType.FullName, including when
            // FullName is null.
            return EmptyArray;
        }
        /// <summary>
        /// Five keys. Four are interfaces, and the last is keyed on a concrete class.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations66(Type serviceType)
        {            
            // The implementation name adds a Mobile prefix that the interface name lacks, so no
            // naming rule yields this pairing. This branch alone sets it. The entry uses
            // PerDependency.
            if (serviceType.FullName == "Mobile.AlgoModel.Dispatchers.IBigDispatcherInvokingStrategy")    //0                                           
                return CreateRegistrations(typeof(Mobile.AlgoModel.Dispatchers.MobileBigDispatcherInvokingStrategy), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(Mobile.AlgoModel.Dispatchers.IBigDispatcherInvokingStrategy) });
            // The interface lives in Mobile.Domain and the implementation in
            // Mobile.Infrastructure. Because both are named through typeof, each must be reachable
            // from this assembly when it compiles, and a rename breaks the build here rather than
            // at lookup time.
            if (serviceType.FullName == "Mobile.Domain.Drawings.FibonacciRetracement.IFibonacciRetracementMementoFactory")    //1                                           
                return CreateRegistrations(typeof(Mobile.Infrastructure.Drawings.FibonacciRetracement.FibonacciRetracementMementoFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.Domain.Drawings.FibonacciRetracement.IFibonacciRetracementMementoFactory) });
            // A navigation menu item view model registered PerDependency, with only its interface
            // in the array.
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.Copy.IBecomeStrategyProviderMenuItemViewModel")    //2                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.Items.Copy.BecomeStrategyProviderMenuItemViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(Mobile.ViewModels.Navigation.Items.Copy.IBecomeStrategyProviderMenuItemViewModel) });
            // A factory that produces value sources, registered Single. Contrast the two value
            // sources further down that are themselves registered PerDependency.
            if (serviceType.FullName == "Mobile.ViewModels.Blotter.ValueSources.IBlotterTimeValueSourceFactory")    //3                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Blotter.ValueSources.BlotterTimeValueSourceFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Blotter.ValueSources.IBlotterTimeValueSourceFactory) });
            // The key is the concrete SymbolOverviewQuickTradeMainTabViewModel, yet the array
            // names the interface and the class. A request for the class takes this branch, and a
            // request for ISymbolOverviewQuickTradeMainTabViewModel matches no key in this method.
            // A rename must update both the typeof and the string, because the compiler does not
            // check the string.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.SymbolOverviewQuickTradeMainTabViewModel")    //4                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.SymbolOverviewQuickTradeMainTabViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.ISymbolOverviewQuickTradeMainTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.SymbolOverviewQuickTradeMainTabViewModel) });
            // Fallback after all five comparisons fail.
            return EmptyArray;
        }
        /// <summary>
        /// Only two keys, so a lookup here costs at most two string comparisons before reaching
        /// EmptyArray.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations67(Type serviceType)
        {            
            // A tutorial state interface from Mobile.Domain is resolved to a class of the same
            // name under Mobile.Infrastructure, with PerDependency.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ISwitchToLiveByTappingHighlightedAreaTutorialState")    //0                                           
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.SwitchToLiveByTappingHighlightedAreaTutorialState), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.ISwitchToLiveByTappingHighlightedAreaTutorialState) });
            // The interface and the monitor class both sit in
            // Mobile.Infrastructure.Analytic.Monitors.Copy, and the kind is Single.
            if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Monitors.Copy.ICopyingManagementMonitor")    //1                                           
                return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.Monitors.Copy.CopyingManagementMonitor), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.Infrastructure.Analytic.Monitors.Copy.ICopyingManagementMonitor) });
            // Returned once both comparisons fail.
            return EmptyArray;
        }
        /// <summary>
        /// Three keys: two services registered Single and one factory registered PerDependency.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations68(Type serviceType)
        {            
            // A trading protection service from Common.Infrastructure, registered Single, with the
            // interface as its only service type.
            if (serviceType.FullName == "Common.Infrastructure.Server.Trading.Protection.ICompareProtectionService")    //0                                           
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Trading.Protection.CompareProtectionService), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Common.Infrastructure.Server.Trading.Protection.ICompareProtectionService) });
            // A value source registered Single, whereas the deposit URL and profile status value
            // sources elsewhere in these methods are PerDependency.
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.Diagnostic.IIsConnectionDiagnosticActiveValueSource")    //1                                           
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.Diagnostic.IsConnectionDiagnosticActiveValueSource), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.Infrastructure.Connection.Diagnostic.IIsConnectionDiagnosticActiveValueSource) });
            // Fifteen implementations named ...Factory are registered across these methods. This
            // is the only one registered PerDependency. The other fourteen are Single.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.TradeStatistics.ICopyTradeStatisticViewModelFactory")    //2                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.TradeStatistics.CopyTradeStatisticViewModelFactory), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(Mobile.ViewModels.Apps.CopyApp.TradeStatistics.ICopyTradeStatisticViewModelFactory) });
            // Returned when none of the three keys match.
            return EmptyArray;
        }
        /// <summary>
        /// Six keys, and every one of them is Single with Owned.ByContainer.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations69(Type serviceType)
        {            
            // Server-side profile management validator, with its interface and class in the same
            // namespace.
            if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.IDocumentContentValidator")    //0                                           
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.DocumentContentValidator), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Common.Infrastructure.Server.ProfileManagement.IDocumentContentValidator) });
            // Quotes updater registered Single, with only its interface listed.
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.Quotes.ISymbolQuotesUpdater")    //1                                           
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.Quotes.SymbolQuotesUpdater), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Common.Infrastructure.Server.Symbol.Quotes.ISymbolQuotesUpdater) });
            // The interface sits in Mobile.ViewModels.Services.Files, but the implementation sits
            // in Mobile.Infrastructure.Services.Photo. The class is found through this line, not
            // by mirroring the interface's namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Files.IPickFileService")    //2                                           
                return CreateRegistrations(typeof(Mobile.Infrastructure.Services.Photo.PickFileService), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Services.Files.IPickFileService) });
            // UI thread detector registered Single, with its interface and class in the same
            // namespace.
            if (serviceType.FullName == "Mobile.ViewModels.ThreadZone.IUIThreadZoneDetector")    //3                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.ThreadZone.UIThreadZoneDetector), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.ViewModels.ThreadZone.IUIThreadZoneDetector) });
            // Test tool factory, registered Single like the other test-tool factories in these
            // methods.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.StartupPerformance.IPerformanceMeasureViewModelFactory")    //4                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.StartupPerformance.PerformanceMeasureViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.ViewModels.TestTools.StartupPerformance.IPerformanceMeasureViewModelFactory) });
            // The implementation sits one namespace deeper, in Login.Demo, than its interface in
            // Login.
            if (serviceType.FullName == "Mobile.ViewModels.Login.ICreateDemoAccountPropertiesStorage")    //5                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Login.Demo.CreateDemoAccountPropertiesStorage), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Login.ICreateDemoAccountPropertiesStorage) });
            // Fallback after six comparisons.
            return EmptyArray;
        }
        /// <summary>
        /// Six keys, mixing PerDependency and Single entries.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations70(Type serviceType)
        {            
            // The proxy list downloader is PerDependency, while the sequence factory just below is
            // Single, although both come from the BestProxy namespaces.
            if (serviceType.FullName == "Common.Infrastructure.Connection.Connections.BestProxy.IProxyListDownloader")    //0                                           
                return CreateRegistrations(typeof(Common.Infrastructure.Connection.Connections.BestProxy.ProxyListDownloader), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(Common.Infrastructure.Connection.Connections.BestProxy.IProxyListDownloader) });
            // The interface and the class are both in the BestProxy.Iterator namespace, and the
            // kind is Single.
            if (serviceType.FullName == "Common.Infrastructure.Connection.Connections.BestProxy.Iterator.IBestProxySequenceFactory")    //1                                           
                return CreateRegistrations(typeof(Common.Infrastructure.Connection.Connections.BestProxy.Iterator.BestProxySequenceFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Common.Infrastructure.Connection.Connections.BestProxy.Iterator.IBestProxySequenceFactory) });
            // The interface is in Mobile.Domain...StrategyProviders.Filter. The implementation is
            // in Mobile.Infrastructure...StrategyProviders, one level shallower, without the
            // Filter segment.
            if (serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.Filter.IStrategyProvidersFilterSettingsStorage")    //2                                           
                return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.StrategyProviders.StrategyProvidersFilterSettingsStorage), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.Domain.Copy.StrategyProviders.Filter.IStrategyProvidersFilterSettingsStorage) });
            // Tab view model for a startup-performance test tool, registered PerDependency.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents.IStartupPerformanceTestToolBootstrapEventsTabViewModel")    //3                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents.StartupPerformanceTestToolBootstrapEventsTabViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents.IStartupPerformanceTestToolBootstrapEventsTabViewModel) });
            // Single: the menu (main container) creates it; the per-scope check forbids PerLifetimeScope there.
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.Commands.TestTools.IThrowAndHandleUnobservedTaskExceptionCommand")    //4                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.Items.Commands.TestTools.ThrowAndHandleUnobservedTaskExceptionCommand), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Navigation.Items.Commands.TestTools.IThrowAndHandleUnobservedTaskExceptionCommand) });
            // Rendering-model repository factory, registered Single with only its interface
            // listed.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.IUIThreadRenderingModelRepositoryFactory")    //5                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.NewDrawings.UIThreadRenderingModelRepositoryFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Chart.NewDrawings.IUIThreadRenderingModelRepositoryFactory) });
            // Fallback after six comparisons.
            return EmptyArray;
        }
        /// <summary>
        /// Nine keys, the most of any method here, so an unmatched request makes nine ordinal
        /// comparisons before reaching EmptyArray.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations71(Type serviceType)
        {            
            // Volume values factory from Common.ViewModels, registered Single.
            if (serviceType.FullName == "Common.ViewModels.Orders.Volume.IPredefinedVolumeValuesFactory")    //0                                           
                return CreateRegistrations(typeof(Common.ViewModels.Orders.Volume.PredefinedVolumeValuesFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Common.ViewModels.Orders.Volume.IPredefinedVolumeValuesFactory) });
            // Value sources are registered both ways in these methods. This one and the profile
            // status source are PerDependency with Owned.Externally, while the others are Single
            // with Owned.ByContainer.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Deposit.IDepositsInitialUrlValueSource")    //1                                           
                return CreateRegistrations(typeof(Mobile.Infrastructure.FundsManagement.EmbeddedDeposit.DepositsInitialUrlValueSource), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(Mobile.ViewModels.Apps.FundsManagementApp.Deposit.IDepositsInitialUrlValueSource) });
            // A Mobile.Domain interface bound to a class in
            // Mobile.Infrastructure.Copy.PlantStatuses, registered Single.
            if (serviceType.FullName == "Mobile.Domain.Copy.PlantStatuses.IPlantStatusProvider")    //2                                           
                return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.PlantStatuses.PlantStatusProvider), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.Domain.Copy.PlantStatuses.IPlantStatusProvider) });
            // This one Single registration lists both the domain interface and the
            // infrastructure class as service types. It is keyed on the interface only.
            if (serviceType.FullName == "Mobile.Domain.Application.IMainApplicationInitializedSignalService")    //3                                           
                return CreateRegistrations(typeof(Mobile.Infrastructure.Application.Startup.MainApplicationInitializedSignalService), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.Domain.Application.IMainApplicationInitializedSignalService), typeof(Mobile.Infrastructure.Application.Startup.MainApplicationInitializedSignalService) });
            // Analytic monitor with its interface and class in the same namespace, registered
            // Single.
            if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Monitors.CampaignData.IAttributionSystemsAnalyticMonitor")    //4                                           
                return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.Monitors.CampaignData.AttributionSystemsAnalyticMonitor), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.Infrastructure.Analytic.Monitors.CampaignData.IAttributionSystemsAnalyticMonitor) });
            // Factory for symbol selector item view models, registered Single.
            if (serviceType.FullName == "Mobile.ViewModels.SymbolSelector.ISymbolSelectorItemViewModelFactory")    //5                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.SymbolSelector.SymbolSelectorItemViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.ViewModels.SymbolSelector.ISymbolSelectorItemViewModelFactory) });
            // Navigation command registered PerDependency, with only its interface listed.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.INavigateToCloseFilteredPositionsCommand")    //6                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.NavigateToCloseFilteredPositionsCommand), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.INavigateToCloseFilteredPositionsCommand) });
            // Keyed on the class SymbolHistoryTabViewModel, with both the class and
            // ISymbolHistoryTabViewModel in the array. This is the same layout as the quick-trade
            // main tab entry in GetRegistrations66. A request for the interface alone finds no key
            // in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.SymbolHistoryTabViewModel")    //7                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.History.SymbolHistoryTabViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(Mobile.ViewModels.Apps.TradeApp.History.ISymbolHistoryTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.History.SymbolHistoryTabViewModel) });
            // PerLifetimeScope appears only here and for the position context view model, and
            // both times it pairs with Owned.ByContainer, as Single does.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementTabsProviderFactory")    //8                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.FundsManagementApp.FundsManagementTabsProviderFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementTabsProviderFactory) });
            // Fallback after all nine comparisons fail.
            return EmptyArray;
        }
        /// <summary>
        /// Eight keys, which draw on the Core, Common and Mobile namespaces.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations72(Type serviceType)
        {            
            // The interface is in Core.Framework.Extension.Threading.Timers, and the class is in
            // Core.Framework.Extension.Implementation.Threading.Timers. Contrast the system timers
            // factory in GetRegistrations74, where the interface itself sits in the Implementation
            // namespace.
            if (serviceType.FullName == "Core.Framework.Extension.Threading.Timers.IUIThreadTimerFactory")    //0                                           
                return CreateRegistrations(typeof(Core.Framework.Extension.Implementation.Threading.Timers.UIThreadTimerFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Core.Framework.Extension.Threading.Timers.IUIThreadTimerFactory) });
            // A value source registered PerDependency, unlike the Single value sources in
            // GetRegistrations65 and GetRegistrations68.
            if (serviceType.FullName == "Common.ViewModels.FluidOnBoarding.Ribbon.IProfileStatusValueSource")    //1                                           
                return CreateRegistrations(typeof(Common.ViewModels.FluidOnBoarding.Ribbon.ProfileStatusValueSource), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(Common.ViewModels.FluidOnBoarding.Ribbon.IProfileStatusValueSource) });
            // This translator is PerDependency, while the two other translators in this method are
            // Single.
            if (serviceType.FullName == "Common.Connection.Connection.ServerRequests.IProtoErrorCodeTranslator")    //2                                           
                return CreateRegistrations(typeof(Common.Connection.Connection.ServerRequests.ProtoErrorCodeTranslator), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(Common.Connection.Connection.ServerRequests.IProtoErrorCodeTranslator) });
            // Keyed on the concrete TraderRankTranslator, while the array also names
            // ITraderRankTranslator. Only a request for the class reaches this branch, and a
            // request for the interface falls through to EmptyArray here.
            if (serviceType.FullName == "Common.Infrastructure.Server.Translation.TraderRankTranslator")    //3                                           
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Translation.TraderRankTranslator), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Common.Infrastructure.Server.Translation.ITraderRankTranslator), typeof(Common.Infrastructure.Server.Translation.TraderRankTranslator) });
            if (serviceType.FullName == "Common.Infrastructure.Server.Translators.IProtoPositionToPositionTranslator")    //4                                           
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Translators.ProtoPositionToPositionTranslator), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Common.Infrastructure.Server.Translators.IProtoPositionToPositionTranslator) });
            // The interface comes from Common.Infrastructure and is named a partial map, while the
            // implementation is Mobile.Infrastructure.Persistence.MementoInitializersMap. This
            // line binds the Mobile class to the Common interface.
            if (serviceType.FullName == "Common.Infrastructure.Persistence.Initialization.IMementoInitializersPartialMap")    //5                                           
                return CreateRegistrations(typeof(Mobile.Infrastructure.Persistence.MementoInitializersMap), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Common.Infrastructure.Persistence.Initialization.IMementoInitializersPartialMap) });
            // The interface is declared under Mobile.ViewModels, and the request service that
            // implements it is in Mobile.Infrastructure.FundsManagement.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementRequestService")    //6                                           
                return CreateRegistrations(typeof(Mobile.Infrastructure.FundsManagement.FundsManagementRequestService), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementRequestService) });
            // Settings view model factory, registered Single.
            if (serviceType.FullName == "Mobile.ViewModels.Settings.AssetsSettings.IAssetClassSettingsViewModelFactory")    //7                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Settings.AssetsSettings.AssetClassSettingsViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Settings.AssetsSettings.IAssetClassSettingsViewModelFactory) });
            // Fallback after eight comparisons.
            return EmptyArray;
        }
        /// <summary>
        /// Four keys.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations73(Type serviceType)
        {            
            // Keyed on the interface, while the array adds ServerDateTimeRepository itself, so the
            // single registration answers to both types. Only the interface string leads here.
            if (serviceType.FullName == "Common.Domain.Time.IServerDateTimeRepository")    //0                                           
                return CreateRegistrations(typeof(Common.Domain.Time.ServerDateTimeRepository), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Common.Domain.Time.IServerDateTimeRepository), typeof(Common.Domain.Time.ServerDateTimeRepository) });
            // Time-offset service from Common.ViewModels, registered Single.
            if (serviceType.FullName == "Common.ViewModels.UserTimeOffset.IUserOffsetPostfixService")    //1                                           
                return CreateRegistrations(typeof(Common.ViewModels.UserTimeOffset.UserOffsetPostfixService), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Common.ViewModels.UserTimeOffset.IUserOffsetPostfixService) });
            // Recently used indicators service, registered Single with only its interface listed.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed.IRecentlyUsedIndicatorsService")    //2                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed.RecentlyUsedIndicatorsService), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed.IRecentlyUsedIndicatorsService) });
            // Details view model registered PerDependency.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Autochartists.Details.IExtendedAutochartistViewModel")    //3                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Autochartists.Details.ExtendedAutochartistViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(Mobile.ViewModels.Apps.TradeApp.Autochartists.Details.IExtendedAutochartistViewModel) });
            // Fallback after four comparisons.
            return EmptyArray;
        }
        /// <summary>
        /// Seven keys, two of which are FullNames of closed generic types.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations74(Type serviceType)
        {            
            // Both the interface and the class live in the Implementation namespace.
            if (serviceType.FullName == "Core.Framework.Extension.Implementation.Threading.Timers.ISystemTimersFactory")    //0                                           
                return CreateRegistrations(typeof(Core.Framework.Extension.Implementation.Threading.Timers.SystemTimersFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Core.Framework.Extension.Implementation.Threading.Timers.ISystemTimersFactory) });
            // The class name DistanceTypeValuesTranslator has a Type that the interface name
            // IDistanceValuesTranslator lacks, so a name search from the interface will not find
            // the class.
            if (serviceType.FullName == "Common.Infrastructure.Symbols.IDistanceValuesTranslator")    //1                                           
                return CreateRegistrations(typeof(Common.Infrastructure.Symbols.DistanceTypeValuesTranslator), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Common.Infrastructure.Symbols.IDistanceValuesTranslator) });
            // The key is the FullName of a closed generic type, which embeds the
            // assembly-qualified name of the type argument, including its assembly version and
            // public key token. If the Common.Domain assembly is renamed or its version changes,
            // this string stops matching and the request falls through to EmptyArray with no
            // error. The comparison is ordinal and case-sensitive, so the spacing after each comma
            // must stay exactly as Type.FullName formats it.
            // Single: the deals repository in the main container creates it; the per-scope check forbids PerLifetimeScope there.
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.IFrontendItemSource`1[[Common.Domain.Deals.IFrontendClosingLightDeal, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")    //2                                           
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Deals.LightDealSource), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Common.Infrastructure.Server.Repositories.IFrontendItemSource<Common.Domain.Deals.IFrontendClosingLightDeal>) });
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.IFrontendItemSource`1[[Common.Domain.Bonuses.IBonusTransaction, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")    //3                                           
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Bonuses.BonusTransactionsSource), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(Common.Infrastructure.Server.Repositories.IFrontendItemSource<Common.Domain.Bonuses.IBonusTransaction>) });
            // A Common.Domain interface bound to a class under
            // Common.Infrastructure.Server.Connection.CId.Watchlist, registered Single.
            if (serviceType.FullName == "Common.Domain.CId.Watchlist.IPopularMarketsWatchlistRepository")    //4                                           
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Watchlist.PopularMarketsWatchlistRepository), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Common.Domain.CId.Watchlist.IPopularMarketsWatchlistRepository) });
            // The equity stop-loss service interface is in Mobile.Domain, and its class is in
            // Mobile.Infrastructure, registered Single.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss.ISetEquityStopLossService")    //5                                           
                return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Followers.FundsManagement.EquityStopLoss.SetEquityStopLossService), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss.ISetEquityStopLossService) });
            // Chart crosshair provider registered PerDependency.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Magnetic.IMagneticPriceStrategyProvider")    //6                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Crosshair.Magnetic.MagneticPriceStrategyProvider), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(Mobile.ViewModels.Chart.Crosshair.Magnetic.IMagneticPriceStrategyProvider) });
            // Fallback after seven comparisons.
            return EmptyArray;
        }
        /// <summary>
        /// Five keys. The last one is the only InstanceKind.PerLifetimeScope registration in this
        /// file.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations75(Type serviceType)
        {            
            // The implementation name does not follow from the interface name here.
            // ICommandExecutionStrategy resolves to PostponeCommandStrategy, with one shared
            // instance.
            if (serviceType.FullName == "Common.Domain.Trading.ICommandExecutionStrategy")    //0                                           
                return CreateRegistrations(typeof(Common.Domain.Trading.PostponeCommandStrategy), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Common.Domain.Trading.ICommandExecutionStrategy) });
            // Factory and interface in the same namespace, registered Single.
            if (serviceType.FullName == "Common.Domain.Symbols.SymbolStatus.Factories.ISymbolStatusFactory")    //1                                           
                return CreateRegistrations(typeof(Common.Domain.Symbols.SymbolStatus.Factories.SymbolStatusFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Common.Domain.Symbols.SymbolStatus.Factories.ISymbolStatusFactory) });
            // Test tool factory, registered Single.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.MemoryTraffic.IMemoryTrafficAllocationViewModelFactory")    //2                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.MemoryTraffic.MemoryTrafficAllocationViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(Mobile.ViewModels.TestTools.MemoryTraffic.IMemoryTrafficAllocationViewModelFactory) });
            // A command registered PerDependency. The commands in these methods are PerDependency,
            // except the test-tool command in GetRegistrations70, which is Single.
            if (serviceType.FullName == "Mobile.ViewModels.Commands.ICancelPendingOrderCommand")    //3                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Commands.CancelPendingOrderCommand), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(Mobile.ViewModels.Commands.ICancelPendingOrderCommand) });
            // This is the second PerLifetimeScope entry, again with Owned.ByContainer. The
            // service-type array holds the interface only.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.IPositionContextViewModel")    //4                                           
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.PositionContextViewModel), InstanceKind.PerLifetimeScope, Owned.ByContainer, new[] { typeof(Mobile.ViewModels.Apps.TradeApp.Positions.IPositionContextViewModel) });
            // Fallback after five comparisons, including the one for the PerLifetimeScope key.
            return EmptyArray;
        }
    }
}
