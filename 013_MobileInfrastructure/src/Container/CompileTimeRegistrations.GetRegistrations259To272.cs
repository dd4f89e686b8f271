#pragma warning disable 414, 3021, 435, 649, 693, 1591

using System;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : Core.Container.Registry.ICompileTimeRegistrations
    {
        #region 259

        /// <summary>
        /// Each test uses exact string equality on FullName, which is ordinal and case-sensitive.
        /// If a service type is renamed or moved, the typeof expressions below follow it but the
        /// literal does not, and the lookup silently falls through to EmptyArray. A null
        /// serviceType throws NullReferenceException at the first FullName read. A Type whose
        /// FullName is null, such as a generic type parameter, fails every test and also ends in
        /// EmptyArray.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations259(Type serviceType)
        {
            // The requested service is a Common interface but the implementation lives in
            // Mobile.Infrastructure, so asking for ITradingPingResponseFactory yields
            // MobileTradingPingResponseFactory. The literal must always spell the service's name,
            // never the implementation's.
            if (serviceType.FullName == "Common.Connection.Handlers.InboundAndOutbound.PingHandlers.ITradingPingResponseFactory")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.Handlers.MobileTradingPingResponseFactory),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Connection.Handlers.InboundAndOutbound.PingHandlers.ITradingPingResponseFactory) });

            // In this file the Single kind always comes with Owned.ByContainer. The service array
            // holds only the matched interface, so a request for the concrete
            // QuickTradeStopLossViewModelValidator finds no literal here and gets EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.Settings.QuickTrade.Validation.IQuickTradeStopLossViewModelValidator")
                return CreateRegistrations(typeof(Mobile.ViewModels.Settings.QuickTrade.Validation.QuickTradeStopLossViewModelValidator),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Settings.QuickTrade.Validation.IQuickTradeStopLossViewModelValidator) });

            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingCommandFactory")
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.StartCopyingCommandFactory),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingCommandFactory) });

            // Tests run top to bottom and the first equal literal returns. Order would matter only
            // if two tests in one method used the same string, and none here do, so a new entry
            // can go anywhere before the final return.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.IAccountSelectorViewModelFactory")
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.AccountSelectorViewModelFactory),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.IAccountSelectorViewModelFactory) });

            // This is the last candidate in bucket 259. Like the four entries above it, it maps a
            // single interface to a single implementation with Single and ByContainer.
            if (serviceType.FullName == "Mobile.ViewModels.ActionBar.ITitleViewTypeProvider")
                return CreateRegistrations(typeof(Mobile.ViewModels.ActionBar.TitleViewTypeProvider),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.ActionBar.ITitleViewTypeProvider) });

            // Reached only when none of the five literals equals FullName. Every method here
            // returns the same EmptyArray member as its no-match value.
            return EmptyArray;
        }

        #endregion

        #region 260

        /// <summary>
        /// Every entry in this bucket uses PerDependency with Owned.Externally. Throughout the
        /// file, PerDependency is always paired with Externally, while Single and PerLifetimeScope
        /// entries pass Owned.ByContainer.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations260(Type serviceType)
        {
            // The literal names a concrete state class, not an interface, and that class is both
            // the implementation and the only service type. This entry is therefore reached only
            // by requesting AuthenticateState itself.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.AuthenticateState")
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.AuthenticateState),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.AuthenticateState) });

            // A sibling state from the same States namespace, registered the same self-to-self way
            // as AuthenticateState above, so both states get PerDependency, externally owned
            // registrations.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.ObtainGuiSettingsState")
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.ObtainGuiSettingsState),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.ObtainGuiSettingsState) });

            // The service array lists both IReferTabViewModel and the concrete ReferTabViewModel,
            // but only the interface's name is tested. A lookup by ReferTabViewModel's own
            // FullName does not match in this method and returns EmptyArray from it.
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferTabViewModel")
                return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferTabViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferTabViewModel), typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferTabViewModel) });

            // No-match result for bucket 260, reached after the three state and view-model
            // literals have all failed.
            return EmptyArray;
        }

        #endregion

        #region 261

        /// <summary>
        /// This bucket mixes the two lifetime styles: a Single, container-owned translator and a
        /// PerDependency, externally owned view model.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations261(Type serviceType)
        {
            // The Common.Infrastructure.Server implementation is registered under a service
            // interface from the same LegalEntities namespace.
            if (serviceType.FullName == "Common.Infrastructure.Server.Account.LegalEntities.ILegalEntityTranslator")
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Account.LegalEntities.LegalEntityTranslator),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Infrastructure.Server.Account.LegalEntities.ILegalEntityTranslator) });

            // This entry is keyed by the concrete class while also exposing IPositionViewModel.
            // Trace: GetRegistrations261(typeof(IPositionViewModel)) reads FullName
            // "Mobile.ViewModels.Apps.TradeApp.Positions.IPositionViewModel". That differs from
            // the literal by the leading I, so both tests fail and EmptyArray is returned. Only
            // typeof(PositionViewModel) reaches CreateRegistrations here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.PositionViewModel")
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.PositionViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Apps.TradeApp.Positions.IPositionViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Positions.PositionViewModel) });

            return EmptyArray;
        }

        #endregion

        #region 262

        /// <summary>
        /// Bucket 262 pairs a PerDependency subscription with a Single factory, one interface each.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations262(Type serviceType)
        {
            // The subscription is registered PerDependency and externally owned, unlike the
            // Single, container-owned factory that follows.
            if (serviceType.FullName == "Mobile.AlgoModel.SymbolsApi.IBigSymbolSubscription")
                return CreateRegistrations(typeof(Mobile.AlgoModel.SymbolsApi.BigSymbolSubscription),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.AlgoModel.SymbolsApi.IBigSymbolSubscription) });

            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IIndicatorCollectionFactory")
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IndicatorCollectionFactory),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IIndicatorCollectionFactory) });

            return EmptyArray;
        }

        #endregion

        #region 263

        /// <summary>
        /// Five of the six entries here are Single and container-owned. Several cross namespaces,
        /// e.g. IQuotesUpdatingService in Common.Domain resolves to QuotesUpdatingService in
        /// Common.Infrastructure.Server.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations263(Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.ISymbolDynamicLeverageTierViewModelFactory")
                return CreateRegistrations(typeof(Common.ViewModels.SymbolInfo.SymbolDynamicLeverageTierViewModelFactory),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.ViewModels.SymbolInfo.ISymbolDynamicLeverageTierViewModelFactory) });

            // The interface sits under Common.Domain.Symbols.Quotes and the implementation under
            // Common.Infrastructure.Server.Symbol.Quotes, so both full names must be kept in step
            // when either moves.
            if (serviceType.FullName == "Common.Domain.Symbols.Quotes.IQuotesUpdatingService")
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.Quotes.QuotesUpdatingService),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Domain.Symbols.Quotes.IQuotesUpdatingService) });

            // The domain-level interface from Mobile.Domain.Services maps to the
            // Mobile.Infrastructure.Services implementation.
            if (serviceType.FullName == "Mobile.Domain.Services.IAppPermissionsService")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Services.AppPermissionsService),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.Domain.Services.IAppPermissionsService) });

            // Interface and implementation share the Mobile.ViewModels.Services namespace. This
            // entry is Single and ByContainer like its neighbours.
            if (serviceType.FullName == "Mobile.ViewModels.Services.IStopLossPipsDefaultValueService")
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.StopLossPipsDefaultValueService),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Services.IStopLossPipsDefaultValueService) });

            // Single: the menu (main container) creates it; the per-scope check forbids PerLifetimeScope there.
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.Commands.TestTools.IToggleMemoryMonitorCommand")
                return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.Items.Commands.TestTools.ToggleMemoryMonitorCommand),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Navigation.Items.Commands.TestTools.IToggleMemoryMonitorCommand) });

            // This is the only PerDependency entry in this bucket, and it exposes only its
            // interface. A request by the concrete StrategyProviderDetailsCardViewModel name
            // therefore returns EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderDetailsCardViewModel")
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.StrategyProviderDetailsCardViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderDetailsCardViewModel) });

            // No-match result for bucket 263.
            return EmptyArray;
        }

        #endregion

        #region 264

        /// <summary>
        /// Bucket 264 holds four Single service entries followed by two PerDependency entries, one
        /// of which is keyed by a concrete class.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations264(Type serviceType)
        {
            // Interface and implementation share the TradingQueue namespace in Common.Domain.
            if (serviceType.FullName == "Common.Domain.Trading.TradingQueue.IClosePositionsService")
                return CreateRegistrations(typeof(Common.Domain.Trading.TradingQueue.ClosePositionsService),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Domain.Trading.TradingQueue.IClosePositionsService) });

            if (serviceType.FullName == "Common.Infrastructure.Analytic.Monitors.TradingAccount.ITradingAccountCreatedAnalyticMonitor")
                return CreateRegistrations(typeof(Common.Infrastructure.Analytic.Monitors.TradingAccount.TradingAccountCreatedAnalyticMonitor),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Infrastructure.Analytic.Monitors.TradingAccount.ITradingAccountCreatedAnalyticMonitor) });

            // IsSymbolSubscribedService is exposed as two services, IIsSymbolSubscribedProvider
            // and IIsSymbolSubscribedChanger, but only the provider's FullName is tested. A
            // request for IIsSymbolSubscribedChanger finds no matching literal in this method and
            // gets EmptyArray from it.
            if (serviceType.FullName == "Common.Domain.Symbols.IIsSymbolSubscribedProvider")
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.IsSymbolSubscribedService),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Domain.Symbols.IIsSymbolSubscribedProvider), typeof(Common.Infrastructure.Server.Symbol.IIsSymbolSubscribedChanger) });

            // The controller interface and implementation both live in
            // Mobile.Infrastructure.Blotter.Items.
            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Items.IBlotterItemController")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Items.BlotterItemController),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.Infrastructure.Blotter.Items.IBlotterItemController) });

            // Like PositionViewModel, this entry is keyed by the concrete class while also
            // exposing IAggregatedPositionViewModel. A request by the interface's FullName, which
            // adds a leading I, fails this test and ends in EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.AggregatedPositionViewModel")
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.AggregatedPositionViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.IAggregatedPositionViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.AggregatedPositionViewModel) });

            // RestartCopyingService is PerDependency, so unlike the service entries earlier in
            // this method it is paired with Owned.Externally.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying.IRestartCopyingService")
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying.RestartCopyingService),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying.IRestartCopyingService) });

            // No-match result for bucket 264, reached after six failed comparisons.
            return EmptyArray;
        }

        #endregion

        #region 265

        /// <summary>
        /// Bucket 265 contains the only closed-generic service and the only PerLifetimeScope
        /// registration shown.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations265(Type serviceType)
        {
            // The chat loader interface in Mobile.Domain maps to its Mobile.Infrastructure
            // implementation as a Single, container-owned entry.
            if (serviceType.FullName == "Mobile.Domain.Chat.IChatMessageLoader")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Chat.ChatMessageLoader),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.Domain.Chat.IChatMessageLoader) });

            // The FullName of a closed generic embeds each type argument's assembly-qualified name
            // in double brackets. This literal therefore matches only
            // IRepositoryContextWatcher<ISymbol> when ISymbol comes from the assembly named Client
            // with exactly the identity spelled out. The open generic's FullName ends after `1 and
            // never matches, and any change to that assembly's name or identity makes the test
            // fail. The non-generic SymbolContextWatcher is registered PerLifetimeScope with
            // ByContainer.
            if (serviceType.FullName == "Mobile.ViewModels.Base.IRepositoryContextWatcher`1[[Common.Domain.Symbols.ISymbol, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
                return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Watcher.SymbolContextWatcher),
                    Core.Container.Attributes.InstanceKind.PerLifetimeScope, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Base.IRepositoryContextWatcher<Common.Domain.Symbols.ISymbol>) });

            return EmptyArray;
        }

        #endregion

        #region 266

        /// <summary>
        /// Bucket 266 holds five Single factories and services, then three PerDependency tutorial
        /// and view-model entries.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations266(Type serviceType)
        {
            // Both interface and implementation sit in Mobile.Domain.Blotter.Filter.Update, so
            // this service is registered within the domain layer itself.
            if (serviceType.FullName == "Mobile.Domain.Blotter.Filter.Update.IUpdateAccountsInBlotterFilterService")
                return CreateRegistrations(typeof(Mobile.Domain.Blotter.Filter.Update.UpdateAccountsInBlotterFilterService),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.Domain.Blotter.Filter.Update.IUpdateAccountsInBlotterFilterService) });

            // The tutorial state interface is in Mobile.Domain but its implementation is in
            // Mobile.Infrastructure. The state is PerDependency and externally owned.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IWaitForProfitTutorialState")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.WaitForProfitTutorialState),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IWaitForProfitTutorialState) });

            // Interface and implementation share the Mobile.ViewModels.Services namespace. This
            // entry is Single and ByContainer.
            if (serviceType.FullName == "Mobile.ViewModels.Services.IInvertedRateAvailabilityService")
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.InvertedRateAvailabilityService),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Services.IInvertedRateAvailabilityService) });

            // This is one of three consecutive chart factories, each mapped one interface to one
            // implementation as Single.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.Filter.IChartPositionFilterFactory")
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.Positions.Filter.ChartPositionFilterFactory),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Chart.Trades.Positions.Filter.IChartPositionFilterFactory) });

            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.Lines.ILineStyleParametersFactory")
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.IndicatorList.Lines.LineStyleParametersFactory),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Chart.IndicatorList.Lines.ILineStyleParametersFactory) });

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Details.IBlotterTargetDetailsViewModelFactory")
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.Details.BlotterTargetDetailsViewModelFactory),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Chart.Targets.Details.IBlotterTargetDetailsViewModelFactory) });

            // TradeAppViewModel is exposed through both its interface and its concrete type, but
            // only the interface literal is tested. A request by the concrete name does not match
            // in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.TradeTabs.ITradeAppViewModel")
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.TradeTabs.TradeAppViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Apps.TradeApp.TradeTabs.ITradeAppViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.TradeTabs.TradeAppViewModel) });

            // Unlike TradeAppViewModel just above, CloseFilteredPositionsViewModel is exposed only
            // through its interface, so its service array has one element.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ICloseFilteredPositionsViewModel")
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.CloseFilteredPositionsViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ICloseFilteredPositionsViewModel) });

            // No-match result for bucket 266, reached after eight failed comparisons.
            return EmptyArray;
        }

        #endregion

        #region 267

        /// <summary>
        /// Bucket 267 has a single entry, so any serviceType other than
        /// IMainPriceAlertsTabViewModel returns EmptyArray after one comparison.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations267(Type serviceType)
        {
            // The view model is exposed as both the interface and the concrete
            // MainPriceAlertsTabViewModel, but only the interface's name is matched here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IMainPriceAlertsTabViewModel")
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.MainPriceAlertsTabViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IMainPriceAlertsTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.MainPriceAlertsTabViewModel) });

            // No-match result for bucket 267.
            return EmptyArray;
        }

        #endregion

        #region 268

        /// <summary>
        /// Bucket 268 holds three Single repositories or providers, the Single test-tool command,
        /// and two PerDependency view-level entries.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations268(Type serviceType)
        {
            // SimpleShiftedQuotesProvider sits in the same Common.Domain.Symbols namespace as the
            // interface it is registered for.
            if (serviceType.FullName == "Common.Domain.Symbols.IShiftedQuotesProvider")
                return CreateRegistrations(typeof(Common.Domain.Symbols.SimpleShiftedQuotesProvider),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Domain.Symbols.IShiftedQuotesProvider) });

            // The repository interface is in Common.Domain.EconomicCalendar and its implementation
            // in Common.Infrastructure.Server.EconomicCalendar.
            if (serviceType.FullName == "Common.Domain.EconomicCalendar.Repositories.IEconomicCalendarRepository")
                return CreateRegistrations(typeof(Common.Infrastructure.Server.EconomicCalendar.Repositories.EconomicCalendarRepository),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Domain.EconomicCalendar.Repositories.IEconomicCalendarRepository) });

            // The Mobile.Domain interface maps to the Mobile.Infrastructure repository as a
            // Single, container-owned entry.
            if (serviceType.FullName == "Mobile.Domain.Symbols.IGslScheduleRepository")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Symbols.GslScheduleRepository),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.Domain.Symbols.IGslScheduleRepository) });

            // Single: the menu (main container) creates it; the per-scope check forbids PerLifetimeScope there.
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.Commands.TestTools.ITogglePerformanceMonitorCommand")
                return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.Items.Commands.TestTools.TogglePerformanceMonitorCommand),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Navigation.Items.Commands.TestTools.ITogglePerformanceMonitorCommand) });

            // Registered PerDependency with Owned.Externally, like the chat attachment value
            // source below.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IThreadSafeChartContextPersistenceBehavior")
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.ThreadSafeChartContextPersistenceBehavior),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Chart.FullScreenChart.IThreadSafeChartContextPersistenceBehavior) });

            // This is the last candidate in bucket 268; it exposes only its interface.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.Attachments.IChatAttachmentStatusValueSource")
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.ChatApp.Attachments.ChatAttachmentStatusValueSource),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Apps.ChatApp.Attachments.IChatAttachmentStatusValueSource) });

            // No-match result for bucket 268.
            return EmptyArray;
        }

        #endregion

        #region 269

        /// <summary>
        /// Bucket 269 holds eight entries, all Single and container-owned except
        /// ProtectionPriceValueSource, which is PerDependency.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations269(Type serviceType)
        {
            // Interface and implementation share Common.Domain.Symbols.
            if (serviceType.FullName == "Common.Domain.Symbols.IPointsToPipsConverter")
                return CreateRegistrations(typeof(Common.Domain.Symbols.PointsToPipsConverter),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Domain.Symbols.IPointsToPipsConverter) });

            // The symbol translator implementation comes from Common.Infrastructure.Server.Symbol
            // while its interface lives in Common.Domain.Symbols.
            if (serviceType.FullName == "Common.Domain.Symbols.ISymbolTranslator")
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.SymbolTranslator),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Domain.Symbols.ISymbolTranslator) });

            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.IAggregatedPositionsStorage")
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.AggregatedPositionsStorage),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Infrastructure.Server.Repositories.IAggregatedPositionsStorage) });

            // The implementation is written without a namespace. C# resolves it by searching
            // Mobile.Infrastructure.Container, then Mobile.Infrastructure, Mobile and the global
            // namespace, plus the System using directive. If a same-named type is added to a
            // closer namespace, that type is bound instead.
            if (serviceType.FullName == "Common.Domain.Account.PhoneTrading.IPhoneTradingCredentialsProvider")
                return CreateRegistrations(typeof(PhoneTradingCredentialsProvider),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Domain.Account.PhoneTrading.IPhoneTradingCredentialsProvider) });

            // The Mobile-specific MobileTradingPreconditionService is registered for the
            // Common.Domain.Trading service interface.
            if (serviceType.FullName == "Common.Domain.Trading.ITradingPreconditionService")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Trading.MobileTradingPreconditionService),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Domain.Trading.ITradingPreconditionService) });

            // This value source is PerDependency and externally owned, unlike every other entry in
            // this bucket.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.Protection.IProtectionPriceValueSource")
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.Positions.Protection.ProtectionPriceValueSource),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Chart.Trades.Positions.Protection.IProtectionPriceValueSource) });

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Tool.ICrosshairDistanceMeasureService")
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Crosshair.Tool.CrosshairDistanceMeasureService),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Chart.Crosshair.Tool.ICrosshairDistanceMeasureService) });

            // This is the last candidate in bucket 269: a Single validator with one interface.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.IRemoveFundsAmountValidator")
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.RemoveFundsAmountValidator),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.IRemoveFundsAmountValidator) });

            // No-match result for bucket 269, reached after eight failed comparisons.
            return EmptyArray;
        }

        #endregion

        #region 270

        /// <summary>
        /// Bucket 270 mixes PerDependency promise, tutorial state and test-tool view model entries
        /// with one Single deserializer.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations270(Type serviceType)
        {
            // The promise type is registered PerDependency with Owned.Externally; interface and
            // implementation share the MarketDepth.Cached namespace.
            if (serviceType.FullName == "Common.Domain.Symbols.MarketDepth.Cached.IRefreshSymbolMarketDepthPromise")
                return CreateRegistrations(typeof(Common.Domain.Symbols.MarketDepth.Cached.RefreshSymbolMarketDepthPromise),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Common.Domain.Symbols.MarketDepth.Cached.IRefreshSymbolMarketDepthPromise) });

            // The tutorial state follows the same Domain-interface and
            // Infrastructure-implementation split as WaitForProfitTutorialState in bucket 266.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ICloserLookAtSymbolTutorialState")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.CloserLookAtSymbolTutorialState),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.ICloserLookAtSymbolTutorialState) });

            // The blotter payload deserializer is Single and container-owned. Its interface and
            // implementation share Mobile.Infrastructure.Blotter.Translators.
            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Translators.IBlotterPayloadDeserializer")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Translators.BlotterPayloadDeserializer),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.Infrastructure.Blotter.Translators.IBlotterPayloadDeserializer) });

            // This test-tool tab view model is PerDependency and exposes only its interface.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents.IStartupPerformanceTestToolUIEventsTabViewModel")
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents.StartupPerformanceTestToolUIEventsTabViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents.IStartupPerformanceTestToolUIEventsTabViewModel) });

            // No-match result for bucket 270.
            return EmptyArray;
        }

        #endregion

        #region 271

        /// <summary>
        /// Bucket 271 has one Single diagnostic entry followed by two PerDependency view-model
        /// entries.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations271(Type serviceType)
        {
            // The diagnostic events interface and implementation share
            // Common.Domain.Connection.Diagnostic; this entry is Single and ByContainer.
            if (serviceType.FullName == "Common.Domain.Connection.Diagnostic.IConnectionDiagnosticEvents")
                return CreateRegistrations(typeof(Common.Domain.Connection.Diagnostic.ConnectionDiagnosticEvents),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Domain.Connection.Diagnostic.IConnectionDiagnosticEvents) });

            // The target context is PerDependency and externally owned, with its interface as the
            // only service type.
            if (serviceType.FullName == "Mobile.ViewModels.Targets.Trade.ITargetConstantContext")
                return CreateRegistrations(typeof(Mobile.ViewModels.Targets.Trade.TargetConstantContext),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Targets.Trade.ITargetConstantContext) });

            // The UI-thread trade collection view model is also PerDependency; only its interface
            // is listed in the service array.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.IUIThreadTradeCollectionViewModel")
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.UIThreadTradeCollectionViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Chart.Trades.IUIThreadTradeCollectionViewModel) });

            // No-match result for bucket 271.
            return EmptyArray;
        }

        #endregion

        #region 272

        /// <summary>
        /// Bucket 272 holds three Single services or factories, then one PerDependency view model
        /// exposed under two service types.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations272(Type serviceType)
        {
            // The token protection service and its interface share the CId.Authentication
            // namespace.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.IAuthTokenProtectionService")
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Authentication.AuthTokenProtectionService),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Infrastructure.Server.Connection.CId.Authentication.IAuthTokenProtectionService) });

            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Translators.IBlotterTranslatorsMap")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Translators.BlotterTranslatorsMap),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.Infrastructure.Blotter.Translators.IBlotterTranslatorsMap) });

            // The KYC state providers factory is Single and container-owned.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.State.IStateProvidersFactory")
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Properties.State.StateProvidersFactory),
                    Core.Container.Attributes.InstanceKind.Single, Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Kyc.Properties.State.IStateProvidersFactory) });

            // As with the other main tab view models, both the interface and the concrete
            // MainOrdersTabViewModel are exposed, but only the interface's FullName selects this
            // entry.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.IMainOrdersTabViewModel")
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.MainOrdersTabViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Apps.TradeApp.Orders.IMainOrdersTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Orders.MainOrdersTabViewModel) });

            // No-match result for bucket 272, the last method in this part of the class.
            return EmptyArray;
        }

        #endregion
    }
}
