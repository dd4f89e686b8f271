/*
 * Maps a requested service type to container registrations by comparing the type's full name with
 * string literals. Each GetRegistrations method tests a few names in turn and returns at the first
 * match. A match returns the result of CreateRegistrations, given the class to build, an
 * InstanceKind, an Owned value and the array of service types the registration answers to. A type
 * that matches no test gets the shared EmptyArray. The methods keep no state of their own and do
 * not depend on being called in any order.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations :
    Core.Container.Registry.ICompileTimeRegistrations
    {
        /// <summary>
        /// Each method reads serviceType.FullName once per test, so a null serviceType throws
        /// NullReferenceException at the first test. The keys within one method are all different,
        /// so reordering its tests changes no result.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations390(Type serviceType)
        {
            // The test uses string ==, which is ordinal and case-sensitive, so the literal must
            // equal the namespace-qualified name exactly. Renaming or moving this class breaks the
            // typeof below at compile time. The literal is only a string, though, and must be
            // edited by hand, or lookups for the type fall through to EmptyArray.
            if (serviceType.FullName == "Common.Connection.Connection.ServerRequests.DisconnectedSentRequest")
            {
                // Every entry in this file pairs PerDependency with Owned.Externally and Single
                // with Owned.ByContainer. Keep the two arguments together when changing either
                // one.
                return CreateRegistrations(typeof(global::Common.Connection.Connection.ServerRequests.DisconnectedSentRequest), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Common.Connection.Connection.ServerRequests.DisconnectedSentRequest)});
            }
            // The key is the concrete class, but the registration also lists ISystemReadyMonitor
            // from a Domain namespace. Within this method, a request for that interface matches no
            // test and returns EmptyArray.
            if (serviceType.FullName == "Common.Infrastructure.Connection.SystemReadyMonitor")
            {
                // The global:: prefix makes every type name here resolve from the root namespace.
                // Names starting with Common or Mobile are then not looked up inside the enclosing
                // Mobile.Infrastructure.Container namespace first.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Connection.SystemReadyMonitor), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.Domain.Application.Ready.ISystemReadyMonitor), typeof(global::Common.Infrastructure.Connection.SystemReadyMonitor)});
            }
            // The key is a Domain interface, while the class passed below lives under
            // Mobile.Infrastructure. The first argument of CreateRegistrations sets what is built,
            // and the array sets what it is served as.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IChooseCurrencyTutorialState")
            {
                // Example: requesting IChooseCurrencyTutorialState matches the test above and
                // yields a PerDependency registration for ChooseCurrencyTutorialState. Requesting
                // the class ChooseCurrencyTutorialState itself matches nothing in this method.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.ChooseCurrencyTutorialState), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.IChooseCurrencyTutorialState)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Watcher.ISymbolContextWatcherFactory")
            {
                // The service array holds only the interface, so the factory class is reachable
                // through this entry only by its interface name.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Symbols.Watcher.SymbolContextWatcherFactory), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Mobile.ViewModels.Symbols.Watcher.ISymbolContextWatcherFactory)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.StrategyProviderDetailsTabbedViewModel")
            {
                // The view model is listed under both its interface and its class in one
                // PerDependency registration. The lookup here is on the class name only.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.StrategyProviderDetailsTabbedViewModel), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.IStrategyProviderDetailsTabbedViewModel), typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.StrategyProviderDetailsTabbedViewModel)});
            }
            
            // A miss ends at this return after every literal in the method has been compared.
            return EmptyArray;            
        }
        /// <summary>
        /// Both keys here are factory or provider interfaces registered Single with
        /// Owned.ByContainer. Any other type falls through to EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations391(Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.Cache.IChartSourceFileCacheProvider")
            {
                // The file cache provider is registered under its interface alone. The concrete
                // ChartSourceFileCacheProvider name is not a key here.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.ChartSource.Cache.ChartSourceFileCacheProvider), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.Infrastructure.Server.ChartSource.Cache.IChartSourceFileCacheProvider)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.IChartTradeCollectionControllerFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Trades.ChartTradeCollectionControllerFactory), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Mobile.ViewModels.Chart.Trades.IChartTradeCollectionControllerFactory)});
            }
            
            // Reached when the name matches neither of the two literals above.
            return EmptyArray;            
        }
        private static SingleThreadComponentRegistration[] GetRegistrations392(Type serviceType)
        {
            // A factory interface from Common.ViewModels, registered Single like the other
            // factories in this file.
            if (serviceType.FullName == "Common.ViewModels.Positions.ICommissionCalculatorFactory")
            {
                return CreateRegistrations(typeof(global::Common.ViewModels.Positions.CommissionCalculatorFactory), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.ViewModels.Positions.ICommissionCalculatorFactory)});
            }
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IRealizeProfitOrLossTutorialState")
            {
                // This is the same tutorial-state shape as IChooseCurrencyTutorialState: a Domain
                // interface key, an Infrastructure class and PerDependency.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.RealizeProfitOrLossTutorialState), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.IRealizeProfitOrLossTutorialState)});
            }
            
            return EmptyArray;            
        }
        private static SingleThreadComponentRegistration[] GetRegistrations393(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Repositories.IPartnerRepository")
            {
                // The repository class lives under Common.Infrastructure.Server while its
                // interface is in Common.Domain. Only the interface name resolves here.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Repositories.PartnerRepository), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.Domain.Repositories.IPartnerRepository)});
            }
            if (serviceType.FullName == "Common.Domain.CId.EmailAlerts.ICIdEmailAlertRepository")
            {
                // The class name CIdEmailAlertsRepository and the interface name
                // ICIdEmailAlertRepository differ in spelling. The pairing comes only from this
                // call, not from any match between the names.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Alerts.CIdEmailAlertsRepository), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.Domain.CId.EmailAlerts.ICIdEmailAlertRepository)});
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.Services.IDeviceNameProvider")
            {
                // A Mobile.Infrastructure class is served for an interface declared under
                // Common.Infrastructure.Server, so this entry decides which device name provider a
                // request for that interface gets.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Services.MobileDeviceNameProvider), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.Infrastructure.Server.Services.IDeviceNameProvider)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartMainToolsPanelViewModel")
            {
                // ChartMainToolsPanelViewModel is the only class named as a view model that this
                // file registers Single. The other view models are PerDependency.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.ChartMainToolsPanelViewModel), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartMainToolsPanelViewModel)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewViewModel")
            {
                // Like StrategyProviderDetailsTabbedViewModel, this is keyed on the class, and the
                // one registration is listed under both the class and ISymbolOverviewViewModel.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewViewModel), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolOverviewViewModel), typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewViewModel)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStrategyContextFactory")
            {
                // A factory interface, served Single with Owned.ByContainer.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.StrategyContextFactory), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStrategyContextFactory)});
            }
            
            return EmptyArray;            
        }
        private static SingleThreadComponentRegistration[] GetRegistrations395(Type serviceType)
        {
            // The culture provider comes from Core.Framework rather than the Common or Mobile
            // namespaces, and is registered the same way as the application services.
            if (serviceType.FullName == "Core.Framework.Extension.Localization.ICurrentCultureProvider")
            {
                return CreateRegistrations(typeof(global::Core.Framework.Extension.Localization.CurrentCultureProvider), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Core.Framework.Extension.Localization.ICurrentCultureProvider)});
            }
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Roi.IFollowerTimeWeightedRoiRequestService")
            {
                // The Domain interface is paired with a Mobile.Infrastructure class of the
                // matching name, registered Single.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Copy.Followers.Roi.FollowerTimeWeightedRoiRequestService), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Mobile.Domain.Copy.Followers.Roi.IFollowerTimeWeightedRoiRequestService)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.Attachments.IChatDraftAttachmentViewModel")
            {
                // The chat draft attachment view model is PerDependency and listed under its
                // interface only.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.ChatApp.Attachments.ChatDraftAttachmentViewModel), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Mobile.ViewModels.Apps.ChatApp.Attachments.IChatDraftAttachmentViewModel)});
            }
            
            return EmptyArray;            
        }
        private static SingleThreadComponentRegistration[] GetRegistrations396(Type serviceType)
        {
            // SwapPropertiesProvider is the only provider in this file registered PerDependency
            // with Owned.Externally. Every other provider here is Single with Owned.ByContainer.
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.Providers.Swap.ISwapPropertiesProvider")
            {
                return CreateRegistrations(typeof(global::Common.ViewModels.SymbolInfo.Providers.Swap.SwapPropertiesProvider), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Common.ViewModels.SymbolInfo.Providers.Swap.ISwapPropertiesProvider)});
            }
            if (serviceType.FullName == "Common.Infrastructure.Configuration.ServerParametersService")
            {
                // Keyed on the class ServerParametersService, but the array also lists
                // IServerParametersService from Common.Domain.Parameters. Here only the class name
                // is a key, the same as SystemReadyMonitor.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Configuration.ServerParametersService), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.Domain.Parameters.IServerParametersService), typeof(global::Common.Infrastructure.Configuration.ServerParametersService)});
            }
            
            return EmptyArray;            
        }
        private static SingleThreadComponentRegistration[] GetRegistrations397(Type serviceType)
        {
            // The literal is compared whole, so every namespace segment of this long name must
            // stay in step with the interface's real FullName.
            if (serviceType.FullName == "Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.ILoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.LoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.ILoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)});
            }
            if (serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.IStrategyProviderFollowersStatisticService")
            {
                // The class sits under Mobile.Infrastructure.Repositories although its interface
                // is named as a service in Mobile.Domain.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Repositories.Copy.StrategyProviders.Statistic.StrategyProviderFollowersStatisticService), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Mobile.Domain.Copy.StrategyProviders.IStrategyProviderFollowersStatisticService)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.Spot.ISpotPriceValueUIThreadViewModelFactory")
            {
                // The factory for UI-thread spot price view models is Single, while the view
                // models themselves are not registered in this method.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Panels.Title.Spot.SpotPriceValueUIThreadViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Mobile.ViewModels.Chart.Panels.Title.Spot.ISpotPriceValueUIThreadViewModelFactory)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartFramePeriodItemComparer")
            {
                // A comparer registered Single with Owned.ByContainer under its interface.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.ChartFramePeriodItemComparer), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartFramePeriodItemComparer)});
            }
            
            return EmptyArray;            
        }
        private static SingleThreadComponentRegistration[] GetRegistrations398(Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.Orders.Modify.Position.IModifyPositionStateProvider")
            {
                // The position state provider is Single and served only as its interface.
                return CreateRegistrations(typeof(global::Common.ViewModels.Orders.Modify.Position.ModifyPositionStateProvider), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.ViewModels.Orders.Modify.Position.IModifyPositionStateProvider)});
            }
            if (serviceType.FullName == "Common.Domain.CId.Watchlist.IHubCloudWatchlistRepository")
            {
                // The hub cloud watchlist repository is paired with an interface from
                // Common.Domain.CId.Watchlist. The translators for the same watchlist types appear
                // in GetRegistrations401.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Watchlist.HubCloudWatchlistRepository), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.Domain.CId.Watchlist.IHubCloudWatchlistRepository)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IMainPanelYTransformationCalculationService")
            {
                // The calculation service is PerDependency with Owned.Externally, like the
                // tutorial states and most view models here.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Services.MainPanelYTransformationCalculationService), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Mobile.ViewModels.Chart.Services.IMainPanelYTransformationCalculationService)});
            }
            
            // Reached when none of the three names above matches.
            return EmptyArray;            
        }
        private static SingleThreadComponentRegistration[] GetRegistrations399(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Equity.IFollowerEquityProvider")
            {
                // The follower equity provider is Single and listed under its Domain interface
                // only.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Copy.Followers.Equity.FollowerEquityProvider), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Mobile.Domain.Copy.Followers.Equity.IFollowerEquityProvider)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.Protection.IPendingOrderProtectionIsValidValueSourceFactory")
            {
                // The value source factory is Single. The value sources it produces are not
                // registered in this method.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Trades.PendingOrders.Protection.PendingOrderProtectionIsValidValueSourceFactory), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Mobile.ViewModels.Chart.Trades.PendingOrders.Protection.IPendingOrderProtectionIsValidValueSourceFactory)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.IUIThreadChartSettingsService")
            {
                // A chart settings service, served Single under its interface.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Settings.UIThreadChartSettingsService), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Mobile.ViewModels.Chart.Settings.IUIThreadChartSettingsService)});
            }
            
            return EmptyArray;            
        }
        private static SingleThreadComponentRegistration[] GetRegistrations400(Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.Formatting.IFakeStakeFormatter")
            {
                // The formatter is Single and keyed on IFakeStakeFormatter. The class name
                // FakeStakeFormatter is not a key.
                return CreateRegistrations(typeof(global::Common.ViewModels.Formatting.FakeStakeFormatter), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.ViewModels.Formatting.IFakeStakeFormatter)});
            }
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.INetProfitLossColumnTutorialState")
            {
                // A third tutorial state with the same Domain interface, Infrastructure class and
                // PerDependency shape.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.NetProfitLossColumnTutorialState), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.INetProfitLossColumnTutorialState)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Login.Live.ICreateLiveAccountLeverageInfoMessageVisibilityValueSource")
            {
                // The value source is PerDependency with Owned.Externally and is listed under its
                // interface alone.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Login.Live.CreateLiveAccountLeverageInfoMessageVisibilityValueSource), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Mobile.ViewModels.Login.Live.ICreateLiveAccountLeverageInfoMessageVisibilityValueSource)});
            }
            
            return EmptyArray;            
        }
        private static SingleThreadComponentRegistration[] GetRegistrations401(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Symbols.GSL.IGslScheduleService")
            {
                // GslScheduleService sits in Common.Domain next to its interface, rather than
                // under Infrastructure like most implementations in this file.
                return CreateRegistrations(typeof(global::Common.Domain.Symbols.GSL.GslScheduleService), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.Domain.Symbols.GSL.IGslScheduleService)});
            }
            if (serviceType.FullName == "Common.Domain.AlgoModel.Repositories.IAlgoPositionRepository")
            {
                // The repository class lives under
                // Common.Infrastructure.Server.Repositories.Positions while its interface is in
                // Common.Domain.AlgoModel.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Repositories.Positions.AlgoPositionRepository), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.Domain.AlgoModel.Repositories.IAlgoPositionRepository)});
            }
            // For a closed generic type, FullName is the open name with its backtick arity, then
            // each type argument's assembly-qualified name in double brackets. The literal
            // therefore includes the argument's assembly name, version, culture and public key
            // token. If any of those change, this test stops matching even though the typeof below
            // still compiles.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Translators.IHubCloudDomainToProtoTranslator`1[[Common.Domain.CId.Watchlist.HubCloudWatchlistOrder, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // The service array uses the closed generic interface, so this translator answers
                // only for the HubCloudWatchlistOrder argument.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Translators.HubCloudWatchlistOrderToProtoTranslator), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.Infrastructure.Server.Connection.CId.Translators.IHubCloudDomainToProtoTranslator<global::Common.Domain.CId.Watchlist.HubCloudWatchlistOrder>)});
            }
            // This is the same generic interface with a different type argument, so it has its own
            // key and translator. The open generic definition has no bracketed argument list in
            // its FullName, so it matches neither literal.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Translators.IHubCloudDomainToProtoTranslator`1[[Common.Domain.CId.Watchlist.HubCloudWatchlist, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Translators.HubCloudWatchlistToProtoTranslator), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.Infrastructure.Server.Connection.CId.Translators.IHubCloudDomainToProtoTranslator<global::Common.Domain.CId.Watchlist.HubCloudWatchlist>)});
            }
            if (serviceType.FullName == "Mobile.CrossDomain.Wrapper.IAlgoActivator")
            {
                // A Mobile.Infrastructure class is served for an interface declared under
                // Mobile.CrossDomain.Wrapper.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.AlgoModel.MobileAlgoActivator), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Mobile.CrossDomain.Wrapper.IAlgoActivator)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.IIndicatorValueUIThreadViewModelFactory")
            {
                // The indicator value view model factory is Single under its interface, like the
                // spot price factory in GetRegistrations397.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Panels.Title.IndicatorValueUIThreadViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Mobile.ViewModels.Chart.Panels.Title.IIndicatorValueUIThreadViewModelFactory)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl.IGuaranteedStopLossMinDistanceValueSourceFactory")
            {
                // This factory is PerDependency with Owned.Externally, unlike the other factories
                // in this file, which are Single with Owned.ByContainer.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl.GuaranteedStopLossMinDistanceValueSourceFactory), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl.IGuaranteedStopLossMinDistanceValueSourceFactory)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.IFavoriteStrategyProvidersTabViewModel")
            {
                // The favorite strategy providers tab view model is PerDependency and listed under
                // its interface only.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.FavoriteStrategyProvidersTabViewModel), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.IFavoriteStrategyProvidersTabViewModel)});
            }
            
            // Reached when none of the eight names in this method matches.
            return EmptyArray;            
        }
        private static SingleThreadComponentRegistration[] GetRegistrations402(Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Deals.Offsets.IDealOffsetsStorage")
            {
                // The storage is Single, so it pairs with Owned.ByContainer like the other
                // Single entries.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Repositories.Deals.Offsets.DealOffsetsStorage), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.Infrastructure.Server.Repositories.Deals.Offsets.IDealOffsetsStorage)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.IIndicatorPanelViewModel")
            {
                // The indicator panel view model is PerDependency with Owned.Externally, keyed and
                // served as its interface.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Panels.Indicators.IndicatorPanelViewModel), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Mobile.ViewModels.Chart.Panels.Indicators.IIndicatorPanelViewModel)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.MarketDepth.MarketDepthPageViewModel")
            {
                // Keyed on the class, with the registration listed under both
                // IMarketDepthPageViewModel and MarketDepthPageViewModel.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.MarketDepth.MarketDepthPageViewModel), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthPageViewModel), typeof(global::Mobile.ViewModels.Apps.TradeApp.MarketDepth.MarketDepthPageViewModel)});
            }
            
            // Reached when none of the three names above matches.
            return EmptyArray;            
        }
        private static SingleThreadComponentRegistration[] GetRegistrations403(Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticsViewModelFactory")
            {
                // A server trade statistics view model factory from Common.ViewModels, registered
                // Single.
                return CreateRegistrations(typeof(global::Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics.ServerTradeStatisticsViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticsViewModelFactory)});
            }
            if (serviceType.FullName == "Common.Domain.Time.IActiveStateClockService")
            {
                // Unlike SystemReadyMonitor, the key here is the interface, and the array adds the
                // class. A request for IActiveStateClockService matches. A request for
                // ActiveStateClockService finds no key in this method and returns EmptyArray.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Services.ActiveStateClockService), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.Domain.Time.IActiveStateClockService), typeof(global::Common.Infrastructure.Services.ActiveStateClockService)});
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.DoneState")
            {
                // A state class is registered as itself and as PerDependency, like
                // DisconnectedSentRequest. Only its own full name resolves through this entry.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.DoneState), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.DoneState)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.IMainHistoryTabViewModel")
            {
                // Keyed on IMainHistoryTabViewModel, with MainHistoryTabViewModel also in the
                // service array. The key is the interface, the reverse of
                // MarketDepthPageViewModel.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.History.MainHistoryTabViewModel), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Mobile.ViewModels.Apps.TradeApp.History.IMainHistoryTabViewModel), typeof(global::Mobile.ViewModels.Apps.TradeApp.History.MainHistoryTabViewModel)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels.IStrategyProvidersViewModeService")
            {
                // The view mode service is Single, while the tab view models in the same CopyApp
                // area are PerDependency.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels.StrategyProvidersViewModeService), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels.IStrategyProvidersViewModeService)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.GeneralCard.IFollowerGeneralCardViewModel")
            {
                // The follower general card view model is PerDependency and listed under its
                // interface only.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.GeneralCard.FollowerGeneralCardViewModel), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.GeneralCard.IFollowerGeneralCardViewModel)});
            }
            
            // Reached when none of the six names above matches.
            return EmptyArray;            
        }
        private static SingleThreadComponentRegistration[] GetRegistrations404(Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.CancelledState")
            {
                // This is the same pattern as DoneState: a state class registered as itself,
                // PerDependency, with no interface alias.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.CancelledState), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.CancelledState)});
            }
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Account.ICopyAccountsRepository")
            {
                // Both CopyAccountsRepository and its interface are in
                // Mobile.Domain.Copy.Followers.Account, unlike the Infrastructure-side
                // repositories elsewhere in this file.
                return CreateRegistrations(typeof(global::Mobile.Domain.Copy.Followers.Account.CopyAccountsRepository), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Mobile.Domain.Copy.Followers.Account.ICopyAccountsRepository)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Main.ICloseScreenService")
            {
                // This is the only PerLifetimeScope entry in this file, and it is paired with
                // Owned.ByContainer. The top-of-file pairing note speaks only of PerDependency and
                // Single.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Main.CloseScreenService), InstanceKind.PerLifetimeScope, Owned.ByContainer, new[]{typeof(global::Mobile.ViewModels.Main.ICloseScreenService)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Base.ICurrentSymbolContextService")
            {
                // The class comes from Mobile.ViewModels.Main while its interface is in
                // Mobile.ViewModels.Base, so the namespaces of key and implementation differ.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Main.CurrentSymbolContextService), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Mobile.ViewModels.Base.ICurrentSymbolContextService)});
            }
            
            // Reached when none of the four names above matches.
            return EmptyArray;            
        }
        private static SingleThreadComponentRegistration[] GetRegistrations405(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Connection.ITradingPingService")
            {
                // Example: typeof(ITradingPingService).FullName equals the literal above, so the
                // Single registration for TradingPingService is returned.
                // typeof(TradingPingService) matches no test here.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Connection.Ping.TradingPingService), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.Domain.Connection.ITradingPingService)});
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.ISymbolByTradingCentralAliasLoader")
            {
                // The alias loader is Single with Owned.ByContainer and listed under its interface
                // alone.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Symbol.SymbolByTradingCentralAliasLoader), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Common.Infrastructure.Server.Symbol.ISymbolByTradingCentralAliasLoader)});
            }
            if (serviceType.FullName == "Mobile.Domain.Copy.Roi.IRoiCalculator")
            {
                // RoiCalculator sits in Mobile.Domain next to its interface and is registered
                // Single.
                return CreateRegistrations(typeof(global::Mobile.Domain.Copy.Roi.RoiCalculator), InstanceKind.Single, Owned.ByContainer, new[]{typeof(global::Mobile.Domain.Copy.Roi.IRoiCalculator)});
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.CId.Authentication.AutoCreateAccount.IAutoCreateDemoAccountService")
            {
                // The service is PerDependency with Owned.Externally, while the other services
                // in this method are Single.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Connection.CId.Authentication.AutoCreateAccount.AutoCreateDemoAccountService), InstanceKind.PerDependency, Owned.Externally, new[]{typeof(global::Mobile.Infrastructure.Connection.CId.Authentication.AutoCreateAccount.IAutoCreateDemoAccountService)});
            }
            
            // Reached when none of the four names in this last method matches.
            return EmptyArray;
        }
    }
}
