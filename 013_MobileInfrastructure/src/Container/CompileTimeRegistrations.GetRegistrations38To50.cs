/*
 * Looks up container registrations for a requested service type by comparing the type's full name,
 * as a string, with a fixed list of names split across GetRegistrations38 to GetRegistrations50.
 * Each method tests its names in order. At the first match it returns what CreateRegistrations
 * builds from a concrete class, an instance kind, an ownership flag and the service types that
 * class is exposed as. If nothing matches, it returns EmptyArray. The methods keep no state of
 * their own and touch none between calls, so their order of use does not matter. A null
 * serviceType throws on the FullName access before any test runs.
 */
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;

namespace Mobile.Infrastructure.Container
{
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{
		/// <summary>
		/// Each test reads serviceType.FullName again and compares it with C# string equality,
		/// which is ordinal and case-sensitive. A type matches only when its exact
		/// namespace-qualified name matches; a name differing only in letter case falls through to
		/// EmptyArray. The five names in this method are distinct, so the order of the tests
		/// changes only how many comparisons run, not the result.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations38(System.Type serviceType) 
		{
			// The name tested is the Mobile.Domain interface, while the class handed back lives in
			// Mobile.Infrastructure.Tutorial. A request by the class's own name does not match
			// here.
			if (serviceType.FullName == "Mobile.Domain.Tutorial.IShouldFilterWatchlistForTutorialValueSource") 
			{
				// In these methods every Single is paired with Owned.ByContainer and every
				// PerDependency with Owned.Externally. Switching an entry's InstanceKind
				// without switching its Owned value breaks that pattern.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.ShouldFilterWatchlistForTutorialValueSource), InstanceKind.Single, Owned.ByContainer, 
					typeof(Mobile.Domain.Tutorial.IShouldFilterWatchlistForTutorialValueSource));
			}
			// Single and container-owned, so every requester of this factory shares one instance.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.Menu.IIndicatorSheetItemViewModelFactory") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.IndicatorList.Menu.IndicatorSheetItemViewModelFactory), InstanceKind.Single, Owned.ByContainer, 
					typeof(Mobile.ViewModels.Chart.IndicatorList.Menu.IIndicatorSheetItemViewModelFactory));
			}
			// Single, unlike the ChartContextFactory in GetRegistrations40, which is
			// PerDependency. The two chart context factories therefore differ in whether consumers
			// share an instance.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Context.IPanelContextFactory") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Context.PanelContextFactory), InstanceKind.Single, Owned.ByContainer, 
					typeof(Mobile.ViewModels.Chart.Context.IPanelContextFactory));
			}
			if (serviceType.FullName == "Mobile.ViewModels.Blotter.Items.Target.IBlotterTargetDetailsViewModel") 
			{
				// PerDependency and owned by the requester, so each blotter item gets its own
				// details view model.
				return CreateRegistrations(typeof(Mobile.ViewModels.Blotter.Items.Target.BlotterTargetDetailsViewModel), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.ViewModels.Blotter.Items.Target.IBlotterTargetDetailsViewModel));
			}
			// The interface and class share the Mobile.ViewModels.Accounts namespace. One instance
			// is shared app-wide.
			if (serviceType.FullName == "Mobile.ViewModels.Accounts.IIsCreatingLiveTradingAccountValueSource") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.IsCreatingLiveTradingAccountValueSource), InstanceKind.Single, Owned.ByContainer, 
					typeof(Mobile.ViewModels.Accounts.IIsCreatingLiveTradingAccountValueSource));
			}
			// Reached when none of the five names above matched. It is also the result when
			// FullName is null, as it is for a generic type parameter, because comparing null with
			// a string literal using == gives false.
			return EmptyArray;
		}
		/// <summary>
		/// Same lookup pattern with three names. Two of them map Common interfaces to classes in
		/// other namespaces, and one maps to a Mobile class.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations39(System.Type serviceType) 
		{
			// The interface is in Common.Domain.Account and the class is in
			// Common.Infrastructure.Server.Repositories. As Single, one provider instance serves
			// every consumer.
			if (serviceType.FullName == "Common.Domain.Account.IAccountCalculatedInfoProvider") 
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.AccountCalculatedInfoProvider), InstanceKind.Single, Owned.ByContainer, 
					typeof(Common.Domain.Account.IAccountCalculatedInfoProvider));
			}
			// The class is exposed under two service types, but only the ILightDealRepository name
			// is tested here. A request for the generic
			// IFrontendRepository<IFrontendClosingLightDeal> type fails this test. Its FullName is
			// the mangled generic form with a backtick and bracketed type arguments, so it would
			// not equal this plain interface name anyway.
			if (serviceType.FullName == "Common.Domain.Trading.Deals.ILightDealRepository") 
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Deals.LightDealRepository), InstanceKind.Single, Owned.ByContainer, 
					typeof(Common.Domain.Trading.Deals.ILightDealRepository), 
					typeof(Common.Domain.Repositories.IFrontendRepository<Common.Domain.Deals.IFrontendClosingLightDeal>));
			}
			// Only the interface name is tested. A request for MobileCIdLoginService by its own
			// class name falls through to EmptyArray.
			if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.ICIdLoginService") 
			{
				// The interface comes from Common, but the class handed out is the Mobile one.
				// Because it is Single, this line decides which login service every consumer in
				// the app gets.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.Authentication.MobileCIdLoginService), InstanceKind.Single, Owned.ByContainer, 
					typeof(Common.Infrastructure.Server.Connection.CId.Authentication.ICIdLoginService));
			}
			// Reached when none of the three names matched.
			return EmptyArray;
		}
		/// <summary>
		/// Six names mixing Single services with PerDependency view models and factories; each
		/// branch returns on its own match.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations40(System.Type serviceType) 
		{
			// A Common.Infrastructure interface served by the class of the same namespace, shared
			// as one instance.
			if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.IChartSourceOriginFactory") 
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Server.ChartSource.ChartSourceOriginFactory), InstanceKind.Single, Owned.ByContainer, 
					typeof(Common.Infrastructure.Server.ChartSource.IChartSourceOriginFactory));
			}
			// The tutorial trade-button service is Single, so every tutorial state that asks for
			// it receives the same instance. Any state it holds is seen by all of them.
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons.IExpectedPriceDirectionService") 
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.TradeButtons.ExpectedPriceDirectionService), InstanceKind.Single, Owned.ByContainer, 
					typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons.IExpectedPriceDirectionService));
			}
			// PerDependency, so each requester of the balance page gets a fresh view model rather
			// than a shared one.
			if (serviceType.FullName == "Mobile.ViewModels.Main.BalanceLine.IBalancePageViewModel") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Main.BalanceLine.BalancePageViewModel), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.ViewModels.Main.BalanceLine.IBalancePageViewModel));
			}
			// Single, while the view models around it in this method are PerDependency.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IIndicatorAnalyticService") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IndicatorAnalyticService), InstanceKind.Single, Owned.ByContainer, 
					typeof(Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IIndicatorAnalyticService));
			}
			// Unlike PanelContextFactory in GetRegistrations38, this factory is PerDependency and
			// owned by the requester. Each consumer receives its own ChartContextFactory.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Context.IChartContextFactory") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Context.ChartContextFactory), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.ViewModels.Chart.Context.IChartContextFactory));
			}
			// Each action-menu item requester gets a separate StartCopyingMenuItemViewModel.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems.IStartCopyingMenuItemViewModel") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems.StartCopyingMenuItemViewModel), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems.IStartCopyingMenuItemViewModel));
			}
			// Reached when none of the six names matched.
			return EmptyArray;
		}
		/// <summary>
		/// Six names. Two entries depart from the common pattern: one returns a Mobile class for a
		/// Common interface, and one exposes a class under both its interface and itself.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations41(System.Type serviceType) 
		{
			// One MoneyFormatter instance is shared by every consumer of IMoneyFormatter.
			if (serviceType.FullName == "Common.ViewModels.Formatting.IMoneyFormatter") 
			{
				return CreateRegistrations(typeof(Common.ViewModels.Formatting.MoneyFormatter), InstanceKind.Single, Owned.ByContainer, 
					typeof(Common.ViewModels.Formatting.IMoneyFormatter));
			}
			// Single translator in the same namespace as its interface.
			if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.IExpectedDepositQuestionTranslator") 
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.Translation.ExpectedDepositQuestionTranslator), InstanceKind.Single, Owned.ByContainer, 
					typeof(Common.Infrastructure.Server.ProfileManagement.Translation.IExpectedDepositQuestionTranslator));
			}
			if (serviceType.FullName == "Common.Domain.Connection.ILatencyAggregatorService") 
			{
				// Most services around this one are Single, but here each request builds a new
				// aggregator. Latency state collected by one requester is held in a separate
				// instance from another's.
				return CreateRegistrations(typeof(Common.Infrastructure.Connection.Ping.LatencyAggregatorService), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Common.Domain.Connection.ILatencyAggregatorService));
			}
			// Single translator; the interface and class share the
			// Common.Infrastructure.Server.Symbol.Quotes namespace.
			if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.Quotes.IProtoSpotEventToSpotQuoteTimeBarsTranslator") 
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.Quotes.ProtoSpotEventToSpotQuoteTimeBarsTranslator), InstanceKind.Single, Owned.ByContainer, 
					typeof(Common.Infrastructure.Server.Symbol.Quotes.IProtoSpotEventToSpotQuoteTimeBarsTranslator));
			}
			// A Common.Domain interface served by a Mobile.Infrastructure class. Being Single,
			// this entry decides which email alert notification service the whole app uses.
			if (serviceType.FullName == "Common.Domain.CId.EmailAlerts.IEmailAlertNotificationService") 
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.CId.Alerts.MobileEmailAlertNotificationService), InstanceKind.Single, Owned.ByContainer, 
					typeof(Common.Domain.CId.EmailAlerts.IEmailAlertNotificationService));
			}
			// The registration lists both the interface and the concrete class as service types,
			// but the test is only on the interface name. A request naming
			// BecomeStrategyProviderTabViewModel itself does not match in this method.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.IBecomeStrategyProviderTabViewModel") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.BecomeStrategyProviderTabViewModel), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.IBecomeStrategyProviderTabViewModel), 
					typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.BecomeStrategyProviderTabViewModel));
			}
			// Reached when none of the six names matched.
			return EmptyArray;
		}
		/// <summary>
		/// Three names. Two of them are tested by concrete class name rather than interface name.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations42(System.Type serviceType) 
		{
			// Here the test is on the concrete class name. A request for
			// IPendingOrderPartiallyFilledNotification does not match this branch, even though
			// that interface is among the listed service types. The interface name also lacks the
			// word Popup that the class name has, so the two strings differ in more than the
			// leading I.
			if (serviceType.FullName == "Common.ViewModels.PopupNotification.PendingOrderPartiallyFilledPopupNotification") 
			{
				return CreateRegistrations(typeof(Common.ViewModels.PopupNotification.PendingOrderPartiallyFilledPopupNotification), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Common.ViewModels.PopupNotification.IPendingOrderPartiallyFilledNotification), 
					typeof(Common.ViewModels.PopupNotification.PendingOrderPartiallyFilledPopupNotification));
			}
			// Single and shared by every consumer of the market session info.
			if (serviceType.FullName == "Common.ViewModels.MarketSessions.IMarketSessionInfoService") 
			{
				return CreateRegistrations(typeof(Common.ViewModels.MarketSessions.MarketSessionInfoService), InstanceKind.Single, Owned.ByContainer, 
					typeof(Common.ViewModels.MarketSessions.IMarketSessionInfoService));
			}
			// As in the popup entry above, the concrete RemoveFundsViewModel name is tested, not
			// the IRemoveFundsViewModel it is also exposed as.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.RemoveFundsViewModel") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.RemoveFundsViewModel), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.IRemoveFundsViewModel), 
					typeof(Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.RemoveFundsViewModel));
			}
			// Reached when none of the three names matched.
			return EmptyArray;
		}
		/// <summary>
		/// Four names: two Single domain services and two PerDependency view models.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations43(System.Type serviceType) 
		{
			// Both the interface and the class live in Common.Domain.ValueSources. One instance is
			// shared.
			if (serviceType.FullName == "Common.Domain.ValueSources.IDepositAssetDigitsEagerValueSource") 
			{
				return CreateRegistrations(typeof(Common.Domain.ValueSources.DepositAssetDigitsEagerValueSource), InstanceKind.Single, Owned.ByContainer, 
					typeof(Common.Domain.ValueSources.IDepositAssetDigitsEagerValueSource));
			}
			// Single, so balance updating for copy accounts runs through one shared service
			// instance.
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Account.ICopyAccountsBalanceUpdatingService") 
			{
				return CreateRegistrations(typeof(Mobile.Domain.Copy.Followers.Account.CopyAccountsBalanceUpdatingService), InstanceKind.Single, Owned.ByContainer, 
					typeof(Mobile.Domain.Copy.Followers.Account.ICopyAccountsBalanceUpdatingService));
			}
			// A test-tool tab view model; each requester gets its own instance.
			if (serviceType.FullName == "Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents.IStartupPerformanceTestToolContainerEventsTabViewModel") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents.StartupPerformanceTestToolContainerEventsTabViewModel), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents.IStartupPerformanceTestToolContainerEventsTabViewModel));
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items.IBrokerAccountSelectorItemViewModel") 
			{
				// Account selector items are PerDependency, so each item in a list is a
				// distinct instance.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items.BrokerAccountSelectorItemViewModel), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items.IBrokerAccountSelectorItemViewModel));
			}
			// Reached when none of the four names matched.
			return EmptyArray;
		}
		/// <summary>
		/// Eight names, the largest group in this set. It includes two interfaces with the same
		/// short name and one entry with a lifetime-scoped kind.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations44(System.Type serviceType) 
		{
			// This IPositionDetailsViewModel and the one under
			// Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details further down share a
			// short name. Because the test uses FullName,
			// "Common.ViewModels.Positions.IPositionDetailsViewModel" and the Mobile one stay
			// apart, and each resolves to the class in its own namespace. Matching by short Name
			// would make the first test win for both.
			if (serviceType.FullName == "Common.ViewModels.Positions.IPositionDetailsViewModel") 
			{
				return CreateRegistrations(typeof(Common.ViewModels.Positions.PositionDetailsViewModel), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Common.ViewModels.Positions.IPositionDetailsViewModel));
			}
			// Single, so copying management is handled by one shared service instance.
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.ICopyingManagementService") 
			{
				return CreateRegistrations(typeof(Mobile.Domain.Copy.Followers.CopyingManagement.CopyingManagementService), InstanceKind.Single, Owned.ByContainer, 
					typeof(Mobile.Domain.Copy.Followers.CopyingManagement.ICopyingManagementService));
			}
			if (serviceType.FullName == "Mobile.ViewModels.Settings.Tabs.ISettingsTabProvider") 
			{
				// PerDependency: every request gets a new tab provider, not a shared
				// one.
				return CreateRegistrations(typeof(Mobile.ViewModels.Settings.Tabs.SettingsTabProvider), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.ViewModels.Settings.Tabs.ISettingsTabProvider));
			}
			// The Mobile chart variant of IPositionDetailsViewModel. It is reached only when the
			// full name carries the EntryPrice.Details namespace.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.IPositionDetailsViewModel") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.PositionDetailsViewModel), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.IPositionDetailsViewModel));
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Symbol.IChartSymbolProvider") 
			{
				// PerDependency: each request gets its own ChartSymbolProvider instead of one
				// app-wide provider.
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Symbol.ChartSymbolProvider), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.ViewModels.Chart.Symbol.IChartSymbolProvider));
			}
			// Tested by the concrete class name MainPositionsTabViewModel. A request for
			// IMainPositionsTabViewModel does not match here, although that interface is also
			// listed.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.MainPositionsTabViewModel") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.MainPositionsTabViewModel), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.ViewModels.Apps.TradeApp.Positions.IMainPositionsTabViewModel), 
					typeof(Mobile.ViewModels.Apps.TradeApp.Positions.MainPositionsTabViewModel));
			}
			// Single, so default sizes per symbol come from one shared service.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Sizes.ISymbolDefaultSizeService") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Sizes.SymbolDefaultSizeService), InstanceKind.Single, Owned.ByContainer, 
					typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Sizes.ISymbolDefaultSizeService));
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.ICreateNewAlertContentViewModelValidator") 
			{
				// This is the only entry in these methods whose kind is neither Single nor
				// PerDependency. It is paired with Owned.ByContainer, like the Single entries, not
				// with Owned.Externally like the PerDependency ones. Changing the kind means
				// reconsidering the ownership flag as well.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.CreateNewAlertContentViewModelValidator), InstanceKind.PerLifetimeScope, Owned.ByContainer, 
					typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.ICreateNewAlertContentViewModelValidator));
			}
			// Reached when none of the eight names matched.
			return EmptyArray;
		}
		/// <summary>
		/// Six names: Single calculators, extractors, strategies and factories alongside
		/// PerDependency test-tool commands.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations45(System.Type serviceType) 
		{
			// One trend calculator instance is shared by every consumer.
			if (serviceType.FullName == "Common.Domain.Symbols.Trend.ITrendDirectionCalculator") 
			{
				return CreateRegistrations(typeof(Common.Domain.Symbols.Trend.TrendDirectionCalculator), InstanceKind.Single, Owned.ByContainer, 
					typeof(Common.Domain.Symbols.Trend.ITrendDirectionCalculator));
			}
			// Single; the interface and class share the Common.Infrastructure.Server.Trading
			// namespace.
			if (serviceType.FullName == "Common.Infrastructure.Server.Trading.IProtoExecutionEventErrorExtractor") 
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Trading.ProtoExecutionEventErrorExtractor), InstanceKind.Single, Owned.ByContainer, 
					typeof(Common.Infrastructure.Server.Trading.IProtoExecutionEventErrorExtractor));
			}
			if (serviceType.FullName == "Mobile.ViewModels.TestTools.Memory.IMarkMemoryMeasurementEnableCommand") 
			{
				// Test-tool commands are PerDependency, so each request gets a new command
				// object.
				return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.Memory.MarkMemoryMeasurementEnableCommand), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.ViewModels.TestTools.Memory.IMarkMemoryMeasurementEnableCommand));
			}
			// Same kind and ownership as the command above, so each request gets a separate
			// MemoryReportCommand.
			if (serviceType.FullName == "Mobile.ViewModels.TestTools.Memory.IMemoryReportCommand") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.Memory.MemoryReportCommand), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.ViewModels.TestTools.Memory.IMemoryReportCommand));
			}
			// Single, so one ShapeMovingStrategy instance serves every drawing that requests it.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.Shapes.IShapeMovingStrategy") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.NewDrawings.Shapes.ShapeMovingStrategy), InstanceKind.Single, Owned.ByContainer, 
					typeof(Mobile.ViewModels.Chart.NewDrawings.Shapes.IShapeMovingStrategy));
			}
			// Single factory; one instance is shared by every requester.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.IEmailStatementItemViewModelFactory") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.EmailStatementItemViewModelFactory), InstanceKind.Single, Owned.ByContainer, 
					typeof(Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements.IEmailStatementItemViewModelFactory));
			}
			// Reached when none of the six names matched.
			return EmptyArray;
		}
		/// <summary>
		/// Two names, both PerDependency and owned by the requester.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations46(System.Type serviceType) 
		{
			// Each requester gets its own PrivateCancellationToken object, so a token held by one
			// consumer is a different instance from another's.
			if (serviceType.FullName == "Core.Framework.Extension.Cancellation.IPrivateCancellationToken") 
			{
				return CreateRegistrations(typeof(Core.Framework.Extension.Cancellation.PrivateCancellationToken), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Core.Framework.Extension.Cancellation.IPrivateCancellationToken));
			}
			if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.Commands.TestTools.IInvalidateAuthTokenTestToolCommand") 
			{
				// PerDependency like the other test-tool commands; no instance is shared
				// between requests.
				return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.Items.Commands.TestTools.InvalidateAuthTokenTestToolCommand), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.ViewModels.Navigation.Items.Commands.TestTools.IInvalidateAuthTokenTestToolCommand));
			}
			// Reached when neither name matched.
			return EmptyArray;
		}
		private static SingleThreadComponentRegistration[] GetRegistrations47(System.Type serviceType) 
		{
			// Only IPowerConsumingMainThreadTimer is tested. IDispatcherTimer is also listed but
			// is not checked here. Because the entry is PerDependency, every requester gets its
			// own timer instance instead of one shared timer.
			if (serviceType.FullName == "Core.Framework.Extension.Threading.Timers.PowerConsuming.IPowerConsumingMainThreadTimer") 
			{
				return CreateRegistrations(typeof(Core.Framework.Extension.Implementation.Threading.Timers.PowerConsuming.PowerConsumingMainThreadTimer), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Core.Framework.Extension.Threading.Timers.IDispatcherTimer), 
					typeof(Core.Framework.Extension.Threading.Timers.PowerConsuming.IPowerConsumingMainThreadTimer));
			}
			// Single VWAP calculation service shared by all requesters.
			if (serviceType.FullName == "Common.Infrastructure.Server.Trading.IDesiredVwapCalculationService") 
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Server.Trading.DesiredVwapCalculationService), InstanceKind.Single, Owned.ByContainer, 
					typeof(Common.Infrastructure.Server.Trading.IDesiredVwapCalculationService));
			}
			// One MemoryStreamService instance is shared by every consumer.
			if (serviceType.FullName == "Core.Framework.Extension.FileManagement.IMemoryStreamService") 
			{
				return CreateRegistrations(typeof(Core.Framework.Extension.FileManagement.MemoryStreamService), InstanceKind.Single, Owned.ByContainer, 
					typeof(Core.Framework.Extension.FileManagement.IMemoryStreamService));
			}
			// Reached when none of the three names matched. This includes a request for
			// IDispatcherTimer, which is listed on the timer registration but never tested here.
			return EmptyArray;
		}
		/// <summary>
		/// Four names: one PerDependency value source, two Single services and one PerDependency
		/// selector item.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations48(System.Type serviceType) 
		{
			if (serviceType.FullName == "Common.Domain.Assets.DepositAsset.IAccountEquityInUsdValueSource") 
			{
				// The other value sources in these methods are Single, but this one is
				// PerDependency, so each requester gets a separate instance. Making it Single
				// would make all consumers share one.
				return CreateRegistrations(typeof(Common.Domain.Assets.DepositAsset.AccountEquityInUsdValueSource), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Common.Domain.Assets.DepositAsset.IAccountEquityInUsdValueSource));
			}
			// Single, so every consumer sees the same last-logged-in-user service.
			if (serviceType.FullName == "Mobile.ViewModels.Services.ILastLoggedInUserInformationService") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Services.LastLoggedInUserInformationService), InstanceKind.Single, Owned.ByContainer, 
					typeof(Mobile.ViewModels.Services.ILastLoggedInUserInformationService));
			}
			// Single factory for blotter filter options.
			if (serviceType.FullName == "Mobile.ViewModels.Blotter.Filter.Options.IFilterOptionFactory") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Blotter.Filter.Options.FilterOptionFactory), InstanceKind.Single, Owned.ByContainer, 
					typeof(Mobile.ViewModels.Blotter.Filter.Options.IFilterOptionFactory));
			}
			// PerDependency like BrokerAccountSelectorItemViewModel in GetRegistrations43, so
			// parent and broker items in the selector are each distinct instances.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items.IParentAccountSelectorItemViewModel") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items.ParentAccountSelectorItemViewModel), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items.IParentAccountSelectorItemViewModel));
			}
			// Reached when none of the four names matched.
			return EmptyArray;
		}
		/// <summary>
		/// Four names. One of them maps a Common.Infrastructure interface to a Mobile class.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations49(System.Type serviceType) 
		{
			// Single profile keys provider shared by every consumer.
			if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Preferences.IProfileKeysProvider") 
			{
				return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.Preferences.ProfileKeysProvider), InstanceKind.Single, Owned.ByContainer, 
					typeof(Common.Infrastructure.Server.ProfileManagement.Preferences.IProfileKeysProvider));
			}
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IFinancialMarketIsNowClosedTutorialState") 
			{
				// Tutorial states are PerDependency, so each entry into this state uses a
				// new instance, unlike the tutorial services above, which are Single.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.FinancialMarketIsNowClosedTutorialState), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IFinancialMarketIsNowClosedTutorialState));
			}
			// A Common interface served by the Mobile reconnection class. As Single, this line
			// decides the one reconnection service used app-wide, and a request by the class name
			// MobileReconnectionService does not match here.
			if (serviceType.FullName == "Common.Infrastructure.Connection.Reconnect.IReconnectionService") 
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.Reconnect.MobileReconnectionService), InstanceKind.Single, Owned.ByContainer, 
					typeof(Common.Infrastructure.Connection.Reconnect.IReconnectionService));
			}
			// PerDependency, so each requester of the top-right buttons gets its own view model.
			if (serviceType.FullName == "Mobile.ViewModels.Main.ITopRightButtonsViewModel") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Main.TopRightButtonsViewModel), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.ViewModels.Main.ITopRightButtonsViewModel));
			}
			// Reached when none of the four names matched.
			return EmptyArray;
		}
		/// <summary>
		/// Four names: three Single services and one PerDependency view model.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations50(System.Type serviceType) 
		{
			// One CountryService instance is shared by every requester.
			if (serviceType.FullName == "Common.Domain.Countries.ICountryService") 
			{
				return CreateRegistrations(typeof(Common.Domain.Countries.CountryService), InstanceKind.Single, Owned.ByContainer, 
					typeof(Common.Domain.Countries.ICountryService));
			}
			if (serviceType.FullName == "Common.Connection.Connection.IClientIdentifierProvider") 
			{
				// A Common.Connection interface is served by the Mobile implementation. As
				// Single, the same provider instance is given to every requester.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.MobileClientIdentifierProvider), InstanceKind.Single, Owned.ByContainer, 
					typeof(Common.Connection.Connection.IClientIdentifierProvider));
			}
			// Single, with the interface and class in the same Compressors namespace.
			if (serviceType.FullName == "Mobile.ViewModels.Services.Files.Compressors.IDummyFileCompressor") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Services.Files.Compressors.DummyFileCompressor), InstanceKind.Single, Owned.ByContainer, 
					typeof(Mobile.ViewModels.Services.Files.Compressors.IDummyFileCompressor));
			}
			// PerDependency, so each market depth screen that requests it gets a separate
			// availability view model.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthTradingAvailabilityViewModel") 
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.MarketDepth.MarketDepthTradingAvailabilityViewModel), InstanceKind.PerDependency, Owned.Externally, 
					typeof(Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthTradingAvailabilityViewModel));
			}
			// Reached when none of the four names matched, or when FullName is null.
			return EmptyArray;
		}
	}
}
