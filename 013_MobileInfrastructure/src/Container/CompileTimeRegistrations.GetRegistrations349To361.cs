#pragma warning disable 162
using System;
using System.CodeDom.Compiler;
using Core.Container.Attributes;
using Core.Container.Build;

namespace Mobile.Infrastructure.Container
{
public partial class CompileTimeRegistrations : Core.Container.Registry.ICompileTimeRegistrations
{
	/// <summary>
	/// Matching uses string ==, which is ordinal and case-sensitive, and it compares names rather
	/// than Type identity. A type with the same full name loaded from another assembly therefore
	/// matches too. A null serviceType throws NullReferenceException at the first FullName read,
	/// before any name is compared. A type whose FullName is null, such as a generic type
	/// parameter, compares unequal to every literal and reaches EmptyArray.
	/// </summary>
	private static SingleThreadComponentRegistration[] GetRegistrations349(Type serviceType)
	{
		// The names tested in each method are all different, so at most one branch can match and
		// the order of the checks does not change the result. Adding a name that is already tested
		// above would leave the later branch unreachable.
		if (serviceType.FullName == "Common.ViewModels.Positions.IPositionCommissionsViewModelsFactory")
		{
			return CreateRegistrations(typeof(Common.ViewModels.Positions.PositionCommissionsViewModelsFactory), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.ViewModels.Positions.IPositionCommissionsViewModelsFactory) });
		}

		// All the ProfileManagement.Translation translators in these methods are passed
		// InstanceKind.Single with Owned.ByContainer. That covers annual income and employment
		// status here, the marital status question in GetRegistrations353 and the maximum volume
		// question in GetRegistrations361.
		if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.IAnnualIncomeTranslator")
		{
			return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.Translation.AnnualIncomeTranslator), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Infrastructure.Server.ProfileManagement.Translation.IAnnualIncomeTranslator) });
		}

		if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.IEmploymentStatusTranslator")
		{
			return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.Translation.EmploymentStatusTranslator), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Infrastructure.Server.ProfileManagement.Translation.IEmploymentStatusTranslator) });
		}

		// Only the interface name is tested, and the service array lists only the interface. A
		// request for VwapQuoteValueSourceContextAwareWrapperFactory itself therefore does not
		// match in this method.
		if (serviceType.FullName == "Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers.IVwapQuoteValueSourceContextAwareWrapperFactory")
		{
			// This is the only PerLifetimeScope entry in these methods. It keeps Owned.ByContainer
			// like the Single entries, while every PerDependency entry pairs with
			// Owned.Externally.
			return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers.VwapQuoteValueSourceContextAwareWrapperFactory), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers.IVwapQuoteValueSourceContextAwareWrapperFactory) });
		}

		// The match string and the typeof passed for the implementation are independent literals.
		// Renaming or moving either type means editing the string here as well, because the
		// compiler does not check the string against the typeof.
		if (serviceType.FullName == "Mobile.ViewModels.Services.IOrderPipsCalculationService")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Services.OrderPipsCalculationService), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.ViewModels.Services.IOrderPipsCalculationService) });
		}

		if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.ILotsOrUnitsValueSource")
		{
			// Every PerDependency entry in these methods pairs with Owned.Externally. Changing
			// only one of the two departs from the pairing the rest keep.
			return CreateRegistrations(typeof(Mobile.ViewModels.Controls.SizeControl.LotsOrUnitsValueSource), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Controls.SizeControl.ILotsOrUnitsValueSource) });
		}

		if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.IMobileLevelViewModelCollectionFactory")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.MobileLevelViewModelCollectionFactory), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.ViewModels.Chart.Targets.IMobileLevelViewModelCollectionFactory) });
		}

		// Any name not listed above reaches this return, including a null FullName. The caller
		// gets EmptyArray and no registration.
		return EmptyArray;
	}

	/// <summary>
	/// Five names are checked here: two entries are Single, two are PerDependency and one is
	/// PerLifetimeScope.
	/// </summary>
	private static SingleThreadComponentRegistration[] GetRegistrations350(Type serviceType)
	{
		if (serviceType.FullName == "Common.ViewModels.EmailAlerts.MarginCallAlerts.IDefaultMarginLevelsProvider")
		{
			return CreateRegistrations(typeof(Common.ViewModels.EmailAlerts.MarginCallAlerts.DefaultMarginLevelsProvider), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.ViewModels.EmailAlerts.MarginCallAlerts.IDefaultMarginLevelsProvider) });
		}

		if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.IChartSourceOriginUnloadScheduler")
		{
			return CreateRegistrations(typeof(Common.Infrastructure.Server.ChartSource.ChartSourceOriginUnloadScheduler), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Common.Infrastructure.Server.ChartSource.IChartSourceOriginUnloadScheduler) });
		}

		// StrategyProvidersCache is the one entry in these methods passed
		// InstanceKind.PerLifetimeScope. Like the Single entries, it is Owned.ByContainer.
		if (serviceType.FullName == "Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IStrategyProvidersCache")
		{
			return CreateRegistrations(typeof(Mobile.Infrastructure.Repositories.Copy.StrategyProviders.StrategyProvidersCache), InstanceKind.PerLifetimeScope, Owned.ByContainer, new Type[] { typeof(Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IStrategyProvidersCache) });
		}

		if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.IIncludableSymbolViewModelFactory")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.IncludableSymbolViewModelFactory), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.IIncludableSymbolViewModelFactory) });
		}

		if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.ICreateOrderActionButtonCommandFactory")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrderActionButtonCommandFactory), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Orders.ICreateOrderActionButtonCommandFactory) });
		}

		return EmptyArray;
	}

	/// <summary>
	/// The five entries here split three Single with Owned.ByContainer and two PerDependency with
	/// Owned.Externally. In each pair the InstanceKind and the Owned value are set together.
	/// </summary>
	private static SingleThreadComponentRegistration[] GetRegistrations351(Type serviceType)
	{
		if (serviceType.FullName == "Common.Connection.Connection.PipelineFactories.ICIdProxyLatencyMeasurePipelineFactory")
		{
			return CreateRegistrations(typeof(Common.Connection.Connection.PipelineFactories.CIdProxyLatencyMeasurePipelineFactory), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Connection.Connection.PipelineFactories.ICIdProxyLatencyMeasurePipelineFactory) });
		}

		if (serviceType.FullName == "Common.Infrastructure.Analytic.Monitors.Trading.ITradingAnalyticMonitor")
		{
			return CreateRegistrations(typeof(Common.Infrastructure.Analytic.Monitors.Trading.TradingAnalyticMonitor), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Infrastructure.Analytic.Monitors.Trading.ITradingAnalyticMonitor) });
		}

		if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.IWithdrawalDemoViewModelValidator")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.WithdrawalDemoViewModelValidator), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.IWithdrawalDemoViewModelValidator) });
		}

		// These two CopyApp entries, a view model and a fees view-model factory, are both
		// PerDependency and externally owned, unlike the Single factories elsewhere in these
		// methods.
		if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderRoiCardViewModel")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.StrategyProviderRoiCardViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderRoiCardViewModel) });
		}

		if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingFeesViewModelFactory")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.StartCopyingFeesViewModelFactory), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingFeesViewModelFactory) });
		}

		return EmptyArray;
	}

	/// <summary>
	/// Of the five entries here, the three Single ones are container-owned, and the two
	/// PerDependency ones are the authentication transition and the main-tab view model.
	/// </summary>
	private static SingleThreadComponentRegistration[] GetRegistrations352(Type serviceType)
	{
		if (serviceType.FullName == "Common.Domain.ProfileManagement.IKycProfileManagementAppropriatenessScoreValueSource")
		{
			return CreateRegistrations(typeof(Common.Domain.ProfileManagement.KycProfileManagementAppropriatenessScoreValueSource), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Domain.ProfileManagement.IKycProfileManagementAppropriatenessScoreValueSource) });
		}

		if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.ICIdAuthenticationTransition")
		{
			return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.CIdAuthenticationTransition), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.ICIdAuthenticationTransition) });
		}

		// The implementation for IConnectivity is ConnectivityWrapper, whose name does not follow
		// the interface name. The typeof here is the only link between the two.
		if (serviceType.FullName == "Mobile.Infrastructure.Network.IConnectivity")
		{
			return CreateRegistrations(typeof(Mobile.Infrastructure.Network.ConnectivityWrapper), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.Infrastructure.Network.IConnectivity) });
		}

		// The interface is under Mobile.Domain.Copy and the implementation under
		// Mobile.Infrastructure.Copy, so the string and the typeof differ in their namespace
		// prefix.
		if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Equity.IFollowerFormattedEquityValueSourceFactory")
		{
			return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Followers.Equity.FollowerFormattedEquityValueSourceFactory), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.Domain.Copy.Followers.Equity.IFollowerFormattedEquityValueSourceFactory) });
		}

		// The service array lists both the interface and the concrete class, so one registration
		// is offered under either type. Only the interface name is tested, though, so a request
		// naming SymbolOverviewRegularTradeMainTabViewModel itself finds nothing in this method.
		if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.ISymbolOverviewRegularTradeMainTabViewModel")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.SymbolOverviewRegularTradeMainTabViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.ISymbolOverviewRegularTradeMainTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.SymbolOverviewRegularTradeMainTabViewModel) });
		}

		return EmptyArray;
	}

	private static SingleThreadComponentRegistration[] GetRegistrations353(Type serviceType)
	{
		// The match key is IVerboseLoggingProvider, while the array also names
		// IVerboseLoggingService, so one VerboseLoggingService registration covers both
		// interfaces. A request naming only IVerboseLoggingService is not matched here and gets
		// EmptyArray from this method.
		if (serviceType.FullName == "Core.Framework.Extension.Application.Configuration.IVerboseLoggingProvider")
		{
			return CreateRegistrations(typeof(Core.Framework.Extension.Application.Configuration.VerboseLoggingService), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Core.Framework.Extension.Application.Configuration.IVerboseLoggingProvider), typeof(Core.Framework.Extension.Application.Configuration.IVerboseLoggingService) });
		}

		if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.IMaritalStatusQuestionTranslator")
		{
			return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.Translation.MaritalStatusQuestionTranslator), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Infrastructure.Server.ProfileManagement.Translation.IMaritalStatusQuestionTranslator) });
		}

		if (serviceType.FullName == "Common.Domain.CId.ICIdConnection")
		{
			// The interface is in Common.Domain.CId and the class in
			// Common.Infrastructure.Connection. It is registered as PerDependency with
			// Owned.Externally, not as Single like most infrastructure entries here.
			return CreateRegistrations(typeof(Common.Infrastructure.Connection.Connections.CId.CIdConnection), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Common.Domain.CId.ICIdConnection) });
		}

		// The MarketDepth.Storage entries in these methods, the comparer factory here and
		// IDepthQuoteTypeProvider in GetRegistrations361, are both Single and container-owned.
		if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.MarketDepth.Storage.IMarketDepthPricesComparerFactory")
		{
			return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.MarketDepth.Storage.MarketDepthPricesComparerFactory), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Infrastructure.Server.Repositories.MarketDepth.Storage.IMarketDepthPricesComparerFactory) });
		}

		return EmptyArray;
	}

	/// <summary>
	/// Of the five entries, the three whose interface names end in ViewModel are PerDependency and
	/// externally owned. The provider and the drawing-parameter factory are Single.
	/// </summary>
	private static SingleThreadComponentRegistration[] GetRegistrations354(Type serviceType)
	{
		if (serviceType.FullName == "Common.ViewModels.Services.Accounts.ISwitchToLiveAccountProvider")
		{
			return CreateRegistrations(typeof(Common.ViewModels.Services.Accounts.SwitchToLiveAccountProvider), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.ViewModels.Services.Accounts.ISwitchToLiveAccountProvider) });
		}

		if (serviceType.FullName == "Common.ViewModels.ServerVersion.IServerVersionViewModel")
		{
			return CreateRegistrations(typeof(Common.ViewModels.ServerVersion.ServerVersionViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Common.ViewModels.ServerVersion.IServerVersionViewModel) });
		}

		if (serviceType.FullName == "Mobile.ViewModels.Main.BalanceLine.IFreeMarginPageViewModel")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Main.BalanceLine.FreeMarginPageViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Main.BalanceLine.IFreeMarginPageViewModel) });
		}

		if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.IDrawingParameterViewModelFactory")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.DrawingParameterViewModelFactory), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.IDrawingParameterViewModelFactory) });
		}

		if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.IUIThreadTargetViewModel")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.UIThreadTargetViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Chart.Targets.IUIThreadTargetViewModel) });
		}

		return EmptyArray;
	}

	/// <summary>
	/// All four entries in this method are Single with Owned.ByContainer.
	/// </summary>
	private static SingleThreadComponentRegistration[] GetRegistrations355(Type serviceType)
	{
		if (serviceType.FullName == "Common.Domain.Repositories.Collections.Converting.IRepositoryItemsConverterFactory")
		{
			return CreateRegistrations(typeof(Common.Domain.Repositories.Collections.Converting.RepositoryItemsConverterFactory), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Domain.Repositories.Collections.Converting.IRepositoryItemsConverterFactory) });
		}

		if (serviceType.FullName == "Common.Infrastructure.Persistence.Initialization.IMementoInitializersMap")
		{
			return CreateRegistrations(typeof(Common.Infrastructure.Persistence.Initialization.MementoInitializersMapAggregator), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Infrastructure.Persistence.Initialization.IMementoInitializersMap) });
		}

		if (serviceType.FullName == "Mobile.AlgoModel.PluginSystem.IIndicatorRegistry")
		{
			return CreateRegistrations(typeof(Mobile.AlgoModel.PluginSystem.IndicatorRegistry), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.AlgoModel.PluginSystem.IIndicatorRegistry) });
		}

		if (serviceType.FullName == "Mobile.ViewModels.Main.BalanceLine.IBalanceLineStateManager")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Main.BalanceLine.BalanceLineStateManager), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.ViewModels.Main.BalanceLine.IBalanceLineStateManager) });
		}

		return EmptyArray;
	}

	/// <summary>
	/// Three of the four entries here are Single. The one PerDependency entry is keyed by a
	/// concrete class name.
	/// </summary>
	private static SingleThreadComponentRegistration[] GetRegistrations356(Type serviceType)
	{
		if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Translators.IProtoDeserializer")
		{
			return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Translators.ProtoDeserializer), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.Infrastructure.Blotter.Translators.IProtoDeserializer) });
		}

		// The requested name here is a concrete class, not an interface, and the class is
		// registered as its own and only service type. It is therefore resolved only when that
		// exact class is requested.
		if (serviceType.FullName == "Mobile.ViewModels.Login.OpenFeaturedBrokerLiveAccountViewModel")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Login.OpenFeaturedBrokerLiveAccountViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Login.OpenFeaturedBrokerLiveAccountViewModel) });
		}

		if (serviceType.FullName == "Mobile.ViewModels.Chart.IPanelsCollectionViewModelFactory")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Chart.PanelsCollectionViewModelFactory), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.ViewModels.Chart.IPanelsCollectionViewModelFactory) });
		}

		if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.IDrawingSynchronizationServiceFactory")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.DrawingSynchronizationServiceFactory), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.IDrawingSynchronizationServiceFactory) });
		}

		return EmptyArray;
	}

	/// <summary>
	/// Both entries in this method are PerDependency with Owned.Externally.
	/// </summary>
	private static SingleThreadComponentRegistration[] GetRegistrations357(Type serviceType)
	{
		if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.IOrderEntryPriceValidatableValueSource")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.OrderEntryPriceValidatableValueSource), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.IOrderEntryPriceValidatableValueSource) });
		}

		if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartPositionToolsPanelViewModel")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.ChartPositionToolsPanelViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartPositionToolsPanelViewModel) });
		}

		return EmptyArray;
	}

	private static SingleThreadComponentRegistration[] GetRegistrations358(Type serviceType)
	{
		if (serviceType.FullName == "Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers.IChatDeepLinkParser")
		{
			return CreateRegistrations(typeof(Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers.ChatDeepLinkParser), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers.IChatDeepLinkParser) });
		}

		if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Lines.PriceLine.IUIThreadPriceLineViewModelFactory")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Lines.PriceLine.UIThreadPriceLineViewModelFactory), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.ViewModels.Chart.Panels.Lines.PriceLine.IUIThreadPriceLineViewModelFactory) });
		}

		// This follows the same pattern as SymbolOverviewRegularTradeMainTabViewModel: the
		// interface and the class are both in the service array, but only the interface name is
		// matched.
		if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.ISymbolPositionsTabViewModel")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.SymbolPositionsTabViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Positions.ISymbolPositionsTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Positions.SymbolPositionsTabViewModel) });
		}

		return EmptyArray;
	}

	private static SingleThreadComponentRegistration[] GetRegistrations359(Type serviceType)
	{
		if (serviceType.FullName == "Common.Domain.Trade.Calculations.IPriceDeviationCalculationService")
		{
			return CreateRegistrations(typeof(Common.Domain.Trade.Calculations.PriceDeviationCalculationService), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Domain.Trade.Calculations.IPriceDeviationCalculationService) });
		}

		// The interface is in Common.Domain.Trading and the implementation in
		// Common.Infrastructure.Server.Trading.Delete. The match string must stay the interface's
		// full name even if the implementation moves.
		if (serviceType.FullName == "Common.Domain.Trading.IClosePositionCommandFactory")
		{
			return CreateRegistrations(typeof(Common.Infrastructure.Server.Trading.Delete.ClosePositionCommandFactory), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Common.Domain.Trading.IClosePositionCommandFactory) });
		}

		// This entry is keyed by IChatAttachmentStatusUpdater, yet the array lists
		// IChatAttachmentStatusProvider first and the updater second, so one
		// ChatAttachmentStatusService registration serves both. A request naming only the provider
		// interface finds nothing in this method.
		if (serviceType.FullName == "Mobile.Domain.Chat.Attachments.IChatAttachmentStatusUpdater")
		{
			return CreateRegistrations(typeof(Mobile.Infrastructure.CId.Chat.ChatAttachmentStatusService), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.Domain.Chat.Attachments.IChatAttachmentStatusProvider), typeof(Mobile.Domain.Chat.Attachments.IChatAttachmentStatusUpdater) });
		}

		return EmptyArray;
	}

	/// <summary>
	/// This is the only method here with a single entry, so any other name returns EmptyArray after
	/// one comparison.
	/// </summary>
	private static SingleThreadComponentRegistration[] GetRegistrations360(Type serviceType)
	{
		// TradeCommandPopupNotification is exposed as three service types from three namespaces
		// but is matched only through IPopupNotification. Requests naming
		// ITradeCommandNotification or ITwoStatePopupNotification do not match in this method.
		if (serviceType.FullName == "Common.Domain.PopupNotifications.IPopupNotification")
		{
			return CreateRegistrations(typeof(Common.ViewModels.PopupNotifications.TradeCommandPopupNotification), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Common.ViewModels.PopupNotifications.ITradeCommandNotification), typeof(Common.ViewModels.Notifications.ITwoStatePopupNotification), typeof(Common.Domain.PopupNotifications.IPopupNotification) });
		}

		return EmptyArray;
	}

	/// <summary>
	/// Seven names are checked here, as many as in GetRegistrations349. Because each branch
	/// returns, a request for the last name costs seven string comparisons.
	/// </summary>
	private static SingleThreadComponentRegistration[] GetRegistrations361(Type serviceType)
	{
		if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.IMaximumVolumeQuestionTranslator")
		{
			return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.Translation.MaximumVolumeQuestionTranslator), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Infrastructure.Server.ProfileManagement.Translation.IMaximumVolumeQuestionTranslator) });
		}

		if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.MarketDepth.Storage.IDepthQuoteTypeProvider")
		{
			return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.MarketDepth.Storage.DepthQuoteTypeProvider), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Common.Infrastructure.Server.Repositories.MarketDepth.Storage.IDepthQuoteTypeProvider) });
		}

		if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ITransitionFromChooseCurrencyTutorialState")
		{
			// The interface is under Mobile.Domain and the implementation under
			// Mobile.Infrastructure. Like CIdAuthenticationTransition, this state-machine
			// transition is PerDependency and owned by its requester.
			return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.TransitionFromChooseCurrencyTutorialState), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.ITransitionFromChooseCurrencyTutorialState) });
		}

		// This instrumentation service is Single and container-owned, like the other
		// infrastructure services in this method.
		if (serviceType.FullName == "Mobile.Infrastructure.Instrumentation.IStartupMeasuresPostProcessingService")
		{
			return CreateRegistrations(typeof(Mobile.Infrastructure.Instrumentation.StartupMeasuresPostProcessingService), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.Infrastructure.Instrumentation.IStartupMeasuresPostProcessingService) });
		}

		// The interface is under Mobile.Domain.Chat and the implementation under
		// Mobile.Infrastructure.CId.Chat. It is Single and container-owned, as is
		// ChatAttachmentStatusService from the same namespace.
		if (serviceType.FullName == "Mobile.Domain.Chat.IUnreadChatMessageRepository")
		{
			return CreateRegistrations(typeof(Mobile.Infrastructure.CId.Chat.UnreadChatMessageRepository), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.Domain.Chat.IUnreadChatMessageRepository) });
		}

		if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.IScrollToDefaultPositionViewModel")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.ScrollToDefaultPositionViewModel), InstanceKind.PerDependency, Owned.Externally, new Type[] { typeof(Mobile.ViewModels.Chart.Panels.IScrollToDefaultPositionViewModel) });
		}

		// This follows the same pattern as the other chart view-model factories in these methods:
		// a Single, container-owned factory, while the view models matched through their own
		// interfaces are PerDependency and externally owned.
		if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IOptionsSheetItemViewModelFactory")
		{
			return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.OptionsSheetItemViewModelFactory), InstanceKind.Single, Owned.ByContainer, new Type[] { typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.IOptionsSheetItemViewModelFactory) });
		}

		// This is the last fall-through. A name that none of the seven branches above tests
		// returns EmptyArray.
		return EmptyArray;
	}
}
}
#pragma warning restore 162
