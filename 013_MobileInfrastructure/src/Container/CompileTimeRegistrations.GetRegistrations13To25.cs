/*
 * Maps a requested service type to the component registrations that satisfy it, by comparing the
 * type's full name against fixed strings. Each GetRegistrationsNN method takes the requested Type
 * and walks its own if-chain. On the first matching name it returns CreateRegistrations called
 * with the implementation type, an instance kind, an ownership mode and the service types that
 * registration answers to, and otherwise it returns EmptyArray. The methods share no mutable state
 * and can be called in any order, but each literal has to stay equal to the Type.FullName of the
 * type being requested.
 */
namespace Mobile.Infrastructure.Container {

	using global::Common.Domain.CId.EmailAlerts;
	using global::Common.Domain.Repositories;
	using global::Common.Domain.Repositories.Collections;
	using global::Common.Domain.Repositories.Collections.Filter;
	using global::Common.Domain.Repositories.Collections.Indexer;
	using global::Common.Domain.Repositories.Collections.Indexer.ClassCatalog;
	using global::Common.Domain.Repositories.Collections.Indexer.Exceptions;
	using global::Common.Domain.Repositories.Collections.Indexer.IndexCatalog;
	using global::Common.Domain.Repositories.Collections.Indexer.ValueFilter;
	using global::Common.Domain.Repositories.Collections.PartialAccess;
	using global::Common.Domain.Repositories.Collections.ReadOnly;
	using global::Common.Domain.Repositories.Collections.SortFilter.FilterValueLists;
	using global::Common.Domain.ResourceLoader;
	using global::Common.Domain.Symbols;
	using global::Common.Domain.Symbols.Exchangers;
	using global::Common.Domain.Symbols.MarketDepth.Cached;
	using global::Common.Domain.Symbols.Time;
	using global::Common.Domain.Symbols.Time.MarketSession;
	using global::Common.Domain.Time;
	using global::Common.Domain.Trade;
	using global::Common.Domain.Trade.Calculations;
	using global::Common.Domain.Trading.Orders;
	using global::Common.Domain.Trading.Orders.Aggregation;
	using global::Common.Domain.Trading.Orders.Filter;
	using global::Common.Domain.Trading.Orders.Validation;
	using global::Common.Domain.Trading.Orders.Validation.Error;
	using global::Common.Domain.Trading.Positions;
	using global::Common.Domain.Trading.Positions.Aggregation;
	using global::Common.Domain.Trading.Sltp;
	using global::Common.Infrastructure.Analytic.Segment;
	using global::Common.Infrastructure.Connection.Connections.BestProxy.Json;
	using global::Common.Infrastructure.Connection.Managers;
	using global::Common.Infrastructure.Connection.Network;
	using global::Common.Infrastructure.Connection.Socket;
	using global::Common.Infrastructure.Marketplace;
	using global::Common.Infrastructure.Notifications;
	using global::Common.Infrastructure.Repositories;
	using global::Common.Infrastructure.Server.Connection.CId.Alerts;
	using global::Common.Infrastructure.Server.Connection.CId.Watchlist;
	using global::Common.Infrastructure.Server.ProfileManagement.Translation;
	using global::Common.Infrastructure.Server.Repositories;
	using global::Common.Infrastructure.Server.Repositories.Orders;
	using global::Common.Infrastructure.Server.Repositories.Orders.ConversionCollection;
	using global::Common.Infrastructure.Server.Repositories.Orders.Invalid;
	using global::Common.Infrastructure.Server.Repositories.Positions;
	using global::Common.Infrastructure.Server.Repositories.Sltp;
	using global::Common.Infrastructure.Server.Results;
	using global::Common.Infrastructure.Server.Symbol;
	using global::Common.Infrastructure.Server.Symbol.Conversions;
	using global::Common.Infrastructure.Server.Time;
	using global::Common.Infrastructure.Time;
	using global::Common.ViewModels.Extension.Sizing;
	using global::Common.ViewModels.Formatting;
	using global::Common.ViewModels.Layout.Sizing;
	using global::Common.ViewModels.Navigations;
	using global::Common.ViewModels.Orders;
	using global::Common.ViewModels.Orders.Calculations;
	using global::Common.ViewModels.Orders.Validation.Error.Toast;
	using global::Common.ViewModels.PopupNotifications;
	using global::Common.ViewModels.Symbols;
	using global::Common.ViewModels.Time;
	using global::Core.Container;
	using global::Core.Container.Attributes;
	using global::Core.Container.Build;
	using global::Core.Container.Registry;
	using global::Core.Framework.Extension;
	using global::Core.Framework.Extension.Implementation.Threading;
	using global::Core.Framework.Extension.Threading;
	using global::Mobile.Domain.Connection;
	using global::Mobile.Domain.Connection.Copy;
	using global::Mobile.Domain.Drawings;
	using global::Mobile.Domain.InternetConnections;
	using global::Mobile.Domain.InternetConnections.CidConnectionState;
	using global::Mobile.Domain.InternetConnections.InternetConnectionState;
	using global::Mobile.Domain.InternetConnections.Server;
	using global::Mobile.Domain.Kyc;
	using global::Mobile.Domain.Network.Factory;
	using global::Mobile.Domain.ReferralCode;
	using global::Mobile.Domain.Replies;
	using global::Mobile.Domain.Tutorial;
	using global::Mobile.Domain.Tutorial.StateMachine;
	using global::Mobile.Domain.Tutorial.StateMachine.TutorialStates;
	using global::Mobile.Domain.Watchlist;
	using global::Mobile.Infrastructure.Analytic;
	using global::Mobile.Infrastructure.Analytic.EventSources;
	using global::Mobile.Infrastructure.Analytic.Events;
	using global::Mobile.Infrastructure.Analytic.Events.Handlers;
	using global::Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents;
	using global::Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties;
	using global::Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;
	using global::Mobile.Infrastructure.Application.Startup.Main;
	using global::Mobile.Infrastructure.Application.Startup.Main.ConnectionDependent;
	using global::Mobile.Infrastructure.Connection;
	using global::Mobile.Infrastructure.Connection.Copy;
	using global::Mobile.Infrastructure.Connection.Managers;
	using global::Mobile.Infrastructure.Notifications;
	using global::Mobile.Infrastructure.Tutorial.Daemons;
	using global::Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial;
	using global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates;
	using global::Mobile.Infrastructure.Watchlist;
	using global::Mobile.LocalizedStrings.Kyc;
	using global::Mobile.ViewModels.Analytic.Events;
	using global::Mobile.ViewModels.Apps;
	using global::Mobile.ViewModels.Apps.FundsManagementApp;
	using global::Mobile.ViewModels.Apps.TradeApp.News;
	using global::Mobile.ViewModels.Apps.TradeApp.News.Timeline;
	using global::Mobile.ViewModels.Apps.TradeApp.Orders;
	using global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;
	using global::Mobile.ViewModels.Apps.TradeApp.Watchlist;
	using global::Mobile.ViewModels.Blotter.Filter.SymbolAliases;
	using global::Mobile.ViewModels.Chart.FullScreenChart;
	using global::Mobile.ViewModels.Chart.Options;
	using global::Mobile.ViewModels.Chart.Panels.Drawings;
	using global::Mobile.ViewModels.Chart.Services;
	using global::Mobile.ViewModels.Chart.Settings.Period;
	using global::Mobile.ViewModels.Controls.CapitalManagement;
	using global::Mobile.ViewModels.Controls.CapitalManagement.Hedge;
	using global::Mobile.ViewModels.Controls.CapitalManagement.Single;
	using global::Mobile.ViewModels.Controls.InfoCircle;
	using global::Mobile.ViewModels.Controls.SizeControl;
	using global::Mobile.ViewModels.Kyc;
	using global::Mobile.ViewModels.Kyc.Components;
	using global::Mobile.ViewModels.Kyc.CompoundSections;
	using global::Mobile.ViewModels.Kyc.Factory.v2;
	using global::Mobile.ViewModels.Kyc.Informing.Popup;
	using global::Mobile.ViewModels.Kyc.Properties;
	using global::Mobile.ViewModels.Kyc.Properties.Editable.Factories;
	using global::Mobile.ViewModels.Kyc.Sections.Final;
	using global::Mobile.ViewModels.Login.Live;
	using global::Mobile.ViewModels.Main;
	using global::Mobile.ViewModels.Main.BalanceLine;
	using global::Mobile.ViewModels.Navigation.Items;
	using global::Mobile.ViewModels.Navigation.Items.Backup;
	using global::Mobile.ViewModels.Navigation.Items.DepositWithdraw;
	using global::Mobile.ViewModels.Navigation.Items.DepositWithdraw.Elronex;
	using global::Mobile.ViewModels.Navigation.Items.Factory;
	using global::Mobile.ViewModels.Orders.OpenOrderClose.Factory;
	using global::Mobile.ViewModels.PartnerProgram;
	using global::Mobile.ViewModels.PartnerProgram.SimpleShare;
	using global::Mobile.ViewModels.Resources;
	using global::Mobile.ViewModels.Symbols;
	using global::Mobile.ViewModels.Symbols.AffectedSymbols;
	using global::Mobile.ViewModels.TestTools;
	using global::Mobile.ViewModels.TestTools.LoggerStatistic;
	using global::Mobile.ViewModels.TestTools.Memory;
	using global::Mobile.ViewModels.TestTools.PerformanceMonitor;
	using global::System;
	using global::System.CodeDom.Compiler;
	using global::System.Reflection;
	
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations {

		/// <summary>
		/// Checks one requested type against eight names and returns on the first match. The names
		/// are all distinct, so the order of the checks does not change the result. serviceType
		/// must not be null, because FullName is read from it directly and a null argument throws
		/// NullReferenceException before any comparison. A type whose FullName is null, such as a
		/// generic type parameter, matches no branch and falls through to EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations13(Type serviceType) {
			// String == is an ordinal, case-sensitive comparison, so the literal must equal the
			// namespace-qualified name exactly. If ILoadedSymbolStorage is moved or renamed
			// without updating this string, the request silently falls through to EmptyArray
			// instead of failing to build.
			if (serviceType.FullName == "Common.Domain.Repositories.ILoadedSymbolStorage") {
				// In these lookups, Single is always paired with Owned.ByContainer and
				// PerDependency with Owned.Externally. A shared instance is not owned by the code
				// that requests it, while a per-request instance is.
				return CreateRegistrations(typeof(LoadedSymbolStorage), InstanceKind.Single, Owned.ByContainer, typeof(ILoadedSymbolStorage));
			}
			// The factory is registered as Single, so every consumer of IMenuItemViewModelFactory
			// is served by the one container-held instance rather than a new one per request.
			if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.Factory.IMenuItemViewModelFactory") {
				return CreateRegistrations(typeof(MenuItemViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(IMenuItemViewModelFactory));
			}
			// The deposit menu item is Single here. QuickDepositMenuItemViewModel, checked in
			// GetRegistrations22, is PerDependency instead, so the two deposit items differ in
			// lifetime even though both are menu items.
			if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.DepositWithdraw.IDepositMenuItemViewModel") {
				return CreateRegistrations(typeof(DepositMenuItemViewModel), InstanceKind.Single, Owned.ByContainer, typeof(IDepositMenuItemViewModel));
			}
			// Unlike the factories around it, this provider is PerDependency. Each component that
			// depends on IKycProfileUploadDocumentErrorsProvider receives its own instance.
			if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.IKycProfileUploadDocumentErrorsProvider") {
				return CreateRegistrations(typeof(KycProfileUploadDocumentErrorsProvider), InstanceKind.PerDependency, Owned.Externally, typeof(IKycProfileUploadDocumentErrorsProvider));
			}
			// A request for the details-section factory resolves to one shared
			// DetailsSectionPropertyViewModelFactory under InstanceKind.Single.
			if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.Editable.Factories.IDetailsSectionPropertyViewModelFactory") {
				return CreateRegistrations(typeof(DetailsSectionPropertyViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(IDetailsSectionPropertyViewModelFactory));
			}
			// The chart Y-transformation service is kept as a single container-owned instance, so
			// any state it holds is shared by all charts that resolve it.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IYTransformationCalculationService") {
				return CreateRegistrations(typeof(YTransformationCalculationService), InstanceKind.Single, Owned.ByContainer, typeof(IYTransformationCalculationService));
			}
			// This view model is Single, while most view models in these methods are
			// PerDependency. Every resolution of IWatchlistHeaderViewModel therefore yields the
			// same header instance.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistHeaderViewModel") {
				return CreateRegistrations(typeof(WatchlistHeaderViewModel), InstanceKind.Single, Owned.ByContainer, typeof(IWatchlistHeaderViewModel));
			}
			// Two service types are listed, the interface and the concrete class, so this one
			// registration covers a dependency on either. Only the interface name is used as the
			// lookup key here.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.ISymbolOrdersTabViewModel") {
				return CreateRegistrations(typeof(SymbolOrdersTabViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(ISymbolOrdersTabViewModel), typeof(SymbolOrdersTabViewModel));
			}
			// Fall-through result for any name not listed in this method.
			return EmptyArray;
		}
		
		/// <summary>
		/// Checks four names. The first maps one implementation to three service types, which is
		/// the widest registration in this method.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations14(Type serviceType) {
			// PositionRepository is registered once as Single under three service types:
			// IPositionRepository, the generic IFrontendRepository<IPosition> and
			// IPositionRepositoryWithProtoEvent. For example, a request for IPositionRepository
			// returns a registration whose service list has all three entries, so the three types
			// are answered by one shared instance. Only the first name is the lookup key in this
			// branch.
			if (serviceType.FullName == "Common.Domain.Trading.Positions.IPositionRepository") {
				return CreateRegistrations(typeof(PositionRepository), InstanceKind.Single, Owned.ByContainer, typeof(IPositionRepository), typeof(IFrontendRepository<IPosition>), typeof(IPositionRepositoryWithProtoEvent));
			}
			// The agreement-property factory is shared as a single container-owned instance.
			if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.IKycProfileAgreementPropertyViewModelFactory") {
				return CreateRegistrations(typeof(KycProfileAgreementPropertyViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(IKycProfileAgreementPropertyViewModelFactory));
			}
			// MarginEnoughService is Single, so all size controls resolving IMarginEnoughService
			// use one instance.
			if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.IMarginEnoughService") {
				return CreateRegistrations(typeof(MarginEnoughService), InstanceKind.Single, Owned.ByContainer, typeof(IMarginEnoughService));
			}
			// Listed under both the interface and the concrete class, and PerDependency, so each
			// dependent gets a new FundsManagementViewModel whichever of the two types it asks
			// for.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementViewModel") {
				return CreateRegistrations(typeof(FundsManagementViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IFundsManagementViewModel), typeof(FundsManagementViewModel));
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Checks three names. One provider is Single and two view models are PerDependency.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations15(Type serviceType) {
			// The tutorial parameters provider is a single container-owned instance. This differs
			// from the tutorial states, which are PerDependency.
			if (serviceType.FullName == "Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.IViewModelParametersForTutorialProvider") {
				return CreateRegistrations(typeof(ViewModelParametersForTutorialProvider), InstanceKind.Single, Owned.ByContainer, typeof(IViewModelParametersForTutorialProvider));
			}
			// As in GetRegistrations14, the view model is listed under its interface and its
			// concrete class, and each resolution gets a separate ActivateAccountViewModel.
			if (serviceType.FullName == "Mobile.ViewModels.Kyc.IActivateAccountViewModel") {
				return CreateRegistrations(typeof(ActivateAccountViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IActivateAccountViewModel), typeof(ActivateAccountViewModel));
			}
			// Only IBottomMenuViewModel is listed. Unlike the previous branch, this registration
			// does not list the concrete BottomMenuViewModel as a service type.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.IBottomMenuViewModel") {
				return CreateRegistrations(typeof(BottomMenuViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IBottomMenuViewModel));
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Checks two names and returns EmptyArray for anything else.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations16(Type serviceType) {
			// The watchlist order cleaner is Single and owned by the container.
			if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Watchlist.IHubCloudWatchlistOrderCleaner") {
				return CreateRegistrations(typeof(HubCloudWatchlistOrderCleaner), InstanceKind.Single, Owned.ByContainer, typeof(IHubCloudWatchlistOrderCleaner));
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl.ICurrentGslDistanceValueSourceWrapperFactory") {
				// PerDependency and externally owned, so each resolution gets a separate
				// factory instance that belongs to the caller.
				return CreateRegistrations(typeof(CurrentGslDistanceValueSourceWrapperFactory), InstanceKind.PerDependency, Owned.Externally, typeof(ICurrentGslDistanceValueSourceWrapperFactory));
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Checks five names. They cover analytics, aggregated positions, drawings, a tutorial
		/// state and an analytics event source.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations17(Type serviceType) {
			// SegmentService is shared as a single instance under ISegmentService.
			if (serviceType.FullName == "Common.Infrastructure.Analytic.Segment.ISegmentService") {
				return CreateRegistrations(typeof(SegmentService), InstanceKind.Single, Owned.ByContainer, typeof(ISegmentService));
			}
			if (serviceType.FullName == "Common.Domain.Trading.Positions.Aggregation.IAggregatedPositionRepository") {
				// The aggregated repository is Single and is also listed as
				// IRepositoryItemsEventsListener<IPosition>. The one instance therefore serves
				// both as the aggregated position repository and as a listener for position items
				// through this registration.
				return CreateRegistrations(typeof(AggregatedPositionRepository), InstanceKind.Single, Owned.ByContainer, typeof(IAggregatedPositionRepository), typeof(IRepositoryItemsEventsListener<IPosition>));
			}
			if (serviceType.FullName == "Mobile.Domain.Drawings.IDrawingFactory") {
				// DrawingFactory is a single shared instance under IDrawingFactory.
				return CreateRegistrations(typeof(DrawingFactory), InstanceKind.Single, Owned.ByContainer, typeof(IDrawingFactory));
			}
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IPriceChangeChartTutorialState") {
				// Tutorial states are PerDependency, so each resolution starts from a
				// separate instance.
				return CreateRegistrations(typeof(PriceChangeChartTutorialState), InstanceKind.PerDependency, Owned.Externally, typeof(IPriceChangeChartTutorialState));
			}
			// The KYC screen-open event source is Single, so all publishers and subscribers
			// resolving it share one instance.
			if (serviceType.FullName == "Mobile.ViewModels.Analytic.Events.IKycScreenOpenEventSource") {
				return CreateRegistrations(typeof(KycScreenOpenEventSource), InstanceKind.Single, Owned.ByContainer, typeof(IKycScreenOpenEventSource));
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Checks two names.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations18(Type serviceType) {
			// The implementation name differs from the interface: ISymbolsForConversionProvider
			// resolves to FrontendSymbolsForConversionProvider. Search for that class when
			// changing how conversion symbols are provided.
			if (serviceType.FullName == "Common.Domain.Symbols.Exchangers.ISymbolsForConversionProvider") {
				return CreateRegistrations(typeof(FrontendSymbolsForConversionProvider), InstanceKind.Single, Owned.ByContainer, typeof(ISymbolsForConversionProvider));
			}
			// The news info factory is Single.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.INewsInfoViewModelFactory") {
				return CreateRegistrations(typeof(NewsInfoViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(INewsInfoViewModelFactory));
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Checks four names. The last one is keyed by a concrete class name rather than an
		/// interface.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations19(Type serviceType) {
			if (serviceType.FullName == "Common.Domain.CId.EmailAlerts.ICIdPriceAlertsRepository") {
				// The price alerts repository is a single container-owned instance.
				return CreateRegistrations(typeof(CIdPriceAlertsRepository), InstanceKind.Single, Owned.ByContainer, typeof(ICIdPriceAlertsRepository));
			}
			if (serviceType.FullName == "Mobile.Domain.Watchlist.IAllWatchlistSymbolRepository") {
				// AllWatchlistSymbolRepository is shared under IAllWatchlistSymbolRepository.
				return CreateRegistrations(typeof(AllWatchlistSymbolRepository), InstanceKind.Single, Owned.ByContainer, typeof(IAllWatchlistSymbolRepository));
			}
			if (serviceType.FullName == "Mobile.Domain.Watchlist.IWatchlistDuplicatedNotificationService") {
				// The duplicated-watchlist notification service is Single.
				return CreateRegistrations(typeof(WatchlistDuplicatedNotificationService), InstanceKind.Single, Owned.ByContainer, typeof(IWatchlistDuplicatedNotificationService));
			}
			// The key is the concrete class name and the only service type is that same class.
			// Consumers depend on AutochartistSymbolAliasesViewModel directly and get a new
			// instance each time.
			if (serviceType.FullName == "Mobile.ViewModels.Blotter.Filter.SymbolAliases.AutochartistSymbolAliasesViewModel") {
				return CreateRegistrations(typeof(AutochartistSymbolAliasesViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(AutochartistSymbolAliasesViewModel));
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Checks three names.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations20(Type serviceType) {
			// Listed under IInvokeActionService and the concrete
			// InvokeActionInSeparateThreadService, with InstanceKind.Single. Code that depends on
			// either type is served by the same instance.
			if (serviceType.FullName == "Core.Framework.Extension.Threading.IInvokeActionService") {
				return CreateRegistrations(typeof(InvokeActionInSeparateThreadService), InstanceKind.Single, Owned.ByContainer, typeof(IInvokeActionService), typeof(InvokeActionInSeparateThreadService));
			}
			if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Alerts.IMarginCallPersister") {
				// MarginCallPersister is PerDependency, so each dependent gets its own persister.
				return CreateRegistrations(typeof(MarginCallPersister), InstanceKind.PerDependency, Owned.Externally, typeof(IMarginCallPersister));
			}
			if (serviceType.FullName == "Mobile.ViewModels.TestTools.Memory.IMemoryMonitorSettingsService") {
				// The memory monitor settings service is Single.
				return CreateRegistrations(typeof(MemoryMonitorSettingsService), InstanceKind.Single, Owned.ByContainer, typeof(IMemoryMonitorSettingsService));
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Checks five names.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations21(Type serviceType) {
			if (serviceType.FullName == "Common.ViewModels.PopupNotifications.IGettingRequiredDataPopupNotificationFactory") {
				// The popup notification factory is Single.
				return CreateRegistrations(typeof(GettingRequiredDataPopupNotificationFactory), InstanceKind.Single, Owned.ByContainer, typeof(IGettingRequiredDataPopupNotificationFactory));
			}
			if (serviceType.FullName == "Common.Infrastructure.Connection.Connections.BestProxy.Json.IJsonProxyCloudConfigurationParser") {
				// The proxy configuration parser is a single container-owned instance.
				return CreateRegistrations(typeof(JsonProxyCloudConfigurationParser), InstanceKind.Single, Owned.ByContainer, typeof(IJsonProxyCloudConfigurationParser));
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorStandardTabViewModel") {
				// The period selector tab is PerDependency, so each chart settings screen gets its
				// own tab view model.
				return CreateRegistrations(typeof(PeriodSelectorStandardTabViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IPeriodSelectorStandardTabViewModel));
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.INewsItemViewModelFactory") {
				// NewsItemViewModelFactory is Single, as is the news info factory in
				// GetRegistrations18.
				return CreateRegistrations(typeof(NewsItemViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(INewsItemViewModelFactory));
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.Timeline.ISelectNewsFilterDialogService") {
				// The news filter dialog service is shared under InstanceKind.Single.
				return CreateRegistrations(typeof(SelectNewsFilterDialogService), InstanceKind.Single, Owned.ByContainer, typeof(ISelectNewsFilterDialogService));
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Checks three names.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations22(Type serviceType) {
			if (serviceType.FullName == "Common.Domain.Time.IObsoleteTimeService") {
				// IObsoleteTimeService resolves to one shared ObsoleteTimeService.
				return CreateRegistrations(typeof(ObsoleteTimeService), InstanceKind.Single, Owned.ByContainer, typeof(IObsoleteTimeService));
			}
			if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.DepositWithdraw.Elronex.IQuickDepositMenuItemViewModel") {
				// PerDependency, unlike DepositMenuItemViewModel in GetRegistrations13, so each
				// consumer gets its own quick-deposit item.
				return CreateRegistrations(typeof(QuickDepositMenuItemViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IQuickDepositMenuItemViewModel));
			}
			if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.IKycProfileDocumentRepositoryItems") {
				// The document repository items are PerDependency, so each final-section consumer
				// holds a separate instance.
				return CreateRegistrations(typeof(KycProfileDocumentRepositoryItems), InstanceKind.PerDependency, Owned.Externally, typeof(IKycProfileDocumentRepositoryItems));
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Checks three names.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations23(Type serviceType) {
			if (serviceType.FullName == "Common.Domain.Symbols.MarketDepth.Cached.IMarkedDepthScheduledRefreshService") {
				// The literal must match the interface name exactly as declared, spelling
				// included, or this scheduled refresh service will not resolve.
				return CreateRegistrations(typeof(MarkedDepthScheduledRefreshService), InstanceKind.Single, Owned.ByContainer, typeof(IMarkedDepthScheduledRefreshService));
			}
			if (serviceType.FullName == "Mobile.ViewModels.Main.BalanceLine.IBalanceInUsdPageViewModel") {
				// The balance-in-USD page view model is created per dependency.
				return CreateRegistrations(typeof(BalanceInUsdPageViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IBalanceInUsdPageViewModel));
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IThreadSafeChartContextFactory") {
				// The chart context factory is Single.
				return CreateRegistrations(typeof(ThreadSafeChartContextFactory), InstanceKind.Single, Owned.ByContainer, typeof(IThreadSafeChartContextFactory));
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Checks six names.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations24(Type serviceType) {
			if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.IRiskLosingQuestionTranslator") {
				// The translator is a single container-owned instance.
				return CreateRegistrations(typeof(RiskLosingQuestionTranslator), InstanceKind.Single, Owned.ByContainer, typeof(IRiskLosingQuestionTranslator));
			}
			if (serviceType.FullName == "Mobile.Domain.Connection.Copy.ICopyConnection") {
				// CopyConnection is Single, so all consumers of ICopyConnection share one
				// connection object.
				return CreateRegistrations(typeof(CopyConnection), InstanceKind.Single, Owned.ByContainer, typeof(ICopyConnection));
			}
			if (serviceType.FullName == "Common.Infrastructure.Connection.Managers.IConnectionDependentServicesInitializer") {
				// The connection-dependent services initializer is Single.
				return CreateRegistrations(typeof(ConnectionDependentServicesInitializer), InstanceKind.Single, Owned.ByContainer, typeof(IConnectionDependentServicesInitializer));
			}
			if (serviceType.FullName == "Mobile.ViewModels.Symbols.AffectedSymbols.IAffectedSymbolItemViewModelFactory") {
				// The affected-symbol item factory is Single.
				return CreateRegistrations(typeof(AffectedSymbolItemViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(IAffectedSymbolItemViewModelFactory));
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.IOldLineParametersFactory") {
				// OldLineParametersFactory is shared under IOldLineParametersFactory.
				return CreateRegistrations(typeof(OldLineParametersFactory), InstanceKind.Single, Owned.ByContainer, typeof(IOldLineParametersFactory));
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartOptionListViewModel") {
				// The chart option list view model is created per dependency.
				return CreateRegistrations(typeof(ChartOptionListViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(IChartOptionListViewModel));
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Checks nine names, the largest chain in this set. The last two are keyed by concrete
		/// class names.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations25(Type serviceType) {
			if (serviceType.FullName == "Common.Domain.Trade.Calculations.IPositionProfitsCalculationService") {
				// The position profits calculation service is Single.
				return CreateRegistrations(typeof(PositionProfitsCalculationService), InstanceKind.Single, Owned.ByContainer, typeof(IPositionProfitsCalculationService));
			}
			if (serviceType.FullName == "Common.ViewModels.Formatting.IStakeFormatter") {
				// StakeFormatter is one shared formatter instance.
				return CreateRegistrations(typeof(StakeFormatter), InstanceKind.Single, Owned.ByContainer, typeof(IStakeFormatter));
			}
			if (serviceType.FullName == "Common.Domain.CId.EmailAlerts.IMarginCallAlertLevelsProvider") {
				// The margin call alert levels provider is Single.
				return CreateRegistrations(typeof(MarginCallAlertLevelsProvider), InstanceKind.Single, Owned.ByContainer, typeof(IMarginCallAlertLevelsProvider));
			}
			if (serviceType.FullName == "Mobile.Domain.Kyc.IKycPropertiesRepository") {
				// KycPropertiesRepository is shared under InstanceKind.Single.
				return CreateRegistrations(typeof(KycPropertiesRepository), InstanceKind.Single, Owned.ByContainer, typeof(IKycPropertiesRepository));
			}
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IPositionBecomesProfitableTutorialState") {
				// Like the other tutorial state, this one is PerDependency and externally owned.
				return CreateRegistrations(typeof(PositionBecomesProfitableTutorialState), InstanceKind.PerDependency, Owned.Externally, typeof(IPositionBecomesProfitableTutorialState));
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.IDepositAssetPropertyProvider") {
				// The deposit asset property provider is Single.
				return CreateRegistrations(typeof(DepositAssetPropertyProvider), InstanceKind.Single, Owned.ByContainer, typeof(IDepositAssetPropertyProvider));
			}
			if (serviceType.FullName == "Mobile.ViewModels.TestTools.PerformanceMonitor.IPerformanceMonitorSettingsService") {
				// Like the memory monitor settings in GetRegistrations20, the performance monitor
				// settings service is Single.
				return CreateRegistrations(typeof(PerformanceMonitorSettingsService), InstanceKind.Single, Owned.ByContainer, typeof(IPerformanceMonitorSettingsService));
			}
			if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.SimpleShare.SimpleShareViewModel") {
				// The lookup key is the concrete SimpleShareViewModel, while the registration also
				// lists ISimpleShareViewModel. This branch answers only a request for the class
				// itself, even though the returned registration covers both types.
				return CreateRegistrations(typeof(SimpleShareViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(ISimpleShareViewModel), typeof(SimpleShareViewModel));
			}
			if (serviceType.FullName == "Mobile.ViewModels.Login.Live.CreateLiveAccountFormViewModel") {
				// This follows the same pattern as the previous branch: it is keyed by the
				// concrete CreateLiveAccountFormViewModel, lists the interface as well, and
				// creates a new instance per dependency.
				return CreateRegistrations(typeof(CreateLiveAccountFormViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(ICreateLiveAccountFormViewModel), typeof(CreateLiveAccountFormViewModel));
			}
			// Fall-through result for any name not listed in this method.
			return EmptyArray;
		}
	}
}
