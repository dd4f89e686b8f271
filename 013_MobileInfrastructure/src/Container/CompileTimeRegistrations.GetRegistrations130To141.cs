/*
 * Maps a requested service Type to the component registrations that satisfy it, spread over twelve
 * lookup methods numbered 130 to 141. Each method compares the type's FullName with a fixed list
 * of names using exact, case-sensitive string equality. On the first match it passes
 * CreateRegistrations the implementation type, an InstanceKind value, an Owned value and the array
 * of service types to expose that implementation as. A type whose name is not on a method's list
 * gets EmptyArray back, and the methods keep no state of their own.
 */
using System;
using Core.Container.Registry;
using Core.Container.Attributes;
using Core.Container.Build;

namespace Mobile.Infrastructure.Container
{
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{
		/// <summary>
		/// Checks seven names. A null serviceType throws NullReferenceException at the first
		/// FullName access. A type whose FullName is null, such as a generic type parameter,
		/// matches none of the strings and falls through to EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations130(Type serviceType)
		{
			// The string must equal FullName exactly: the namespace, then the type name, with no
			// assembly part. The compiler checks the typeof expressions below but not this
			// literal. Renaming the interface or moving it to another namespace still compiles,
			// yet this branch then stops matching.
			if (serviceType.FullName == "Mobile.Infrastructure.Application.ApplicationVersion.IAllowedApplicationVersionPromiseFactory")
			{
				// The lifetime and ownership arguments are always paired in this file:
				// Single goes with Owned.ByContainer, and PerDependency goes with
				// Owned.Externally. Keep the two together when changing a lifetime.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Application.ApplicationVersion.AllowedApplicationVersionPromiseFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.Infrastructure.Application.ApplicationVersion.IAllowedApplicationVersionPromiseFactory) } );
			}
			if (serviceType.FullName == "Mobile.ViewModels.CId.ISelectLanguageControlViewModel")
			{
				// The view models here are registered as InstanceKind.PerDependency, not shared.
				// The class is exposed only through its interface, so a request by the concrete
				// class name finds nothing in this method.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.CId.SelectLanguageControlViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Mobile.ViewModels.CId.ISelectLanguageControlViewModel) } );
			}
			// Each name appears only once in this method, so the order of these if blocks does not
			// change any result. A new name can go anywhere in the list, but repeating a name
			// already handled here would make the later branch unreachable.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.Filter.IChartPendingOrderFilterFactory")
			{
				// The service-type array holds only the interface matched above. The
				// implementation is not offered under its class name in this call.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Trades.PendingOrders.Filter.ChartPendingOrderFilterFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.ViewModels.Chart.Trades.PendingOrders.Filter.IChartPendingOrderFilterFactory) } );
			}
			// The implementation shares the interface's namespace and differs only by the leading
			// I. The same holds for the two factory entries that follow.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.IMainThreadChartSettingsService")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Settings.MainThreadChartSettingsService), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.ViewModels.Chart.Settings.IMainThreadChartSettingsService) } );
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.IIndicatorPanelViewModelFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Panels.IndicatorPanelViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.ViewModels.Chart.Panels.IIndicatorPanelViewModelFactory) } );
			}
			// The lookup key is the card view model's interface. It is paired with PerDependency
			// and Owned.Externally, like the other view models in this method.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewSymbolDescriptionCardViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.SymbolOverviewSymbolDescriptionCardViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewSymbolDescriptionCardViewModel) } );
			}
			// This is the last name in the method. Any other type that reaches the end gets the
			// empty result below.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderFollowersChartViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.StrategyProviderFollowersChartViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderFollowersChartViewModel) } );
			}
			
			
			// This line is reached only when no name above matched. Every method in this class
			// ends the same way, so an empty result does not say which method was consulted.
			return EmptyArray;
		}


		/// <summary>
		/// Checks four names. Two of them are concrete class names, not interfaces, so for those
		/// entries the class is the lookup key.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations131(Type serviceType)
		{
			// The key is the class. The array exposes both the domain interface
			// ISubscribedSymbolStatesProvider and the class, yet this method does not compare the
			// interface's name.
			if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.SubscribedSymbolStatesProvider")
			{
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Symbol.SubscribedSymbolStatesProvider), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Common.Domain.Symbols.ISubscribedSymbolStatesProvider), typeof(global::Common.Infrastructure.Server.Symbol.SubscribedSymbolStatesProvider) } );
			}
			// The interface lives in Mobile.Domain and the implementation in
			// Mobile.Infrastructure. The string names the domain interface, so that name must stay
			// stable for the lookup to keep working.
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.ITutorialStateMachine")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStateMachine), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.Domain.Tutorial.StateMachine.ITutorialStateMachine) } );
			}
			// The test tool view model is looked up by, and exposed only as, its own class. It is
			// PerDependency with Owned.Externally.
			if (serviceType.FullName == "Mobile.ViewModels.TestTools.StartupPerformance.StartupPerformanceTestToolViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.TestTools.StartupPerformance.StartupPerformanceTestToolViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Mobile.ViewModels.TestTools.StartupPerformance.StartupPerformanceTestToolViewModel) } );
			}
			// The drawing filter factory is keyed by its interface and passed InstanceKind.Single
			// with Owned.ByContainer.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.IDrawingFilterFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingFilterFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.ViewModels.Chart.Drawings.IDrawingFilterFactory) } );
			}
			
			
			return EmptyArray;
		}


		/// <summary>
		/// Checks five names, each of them an interface.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations132(Type serviceType)
		{
			if (serviceType.FullName == "Common.Infrastructure.Server.PersistingMechanism.Version.IVersionRelatedFileNameProvider")
			{
				// The file name provider is keyed by its interface in the same namespace. It is
				// passed Single with Owned.ByContainer.
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.PersistingMechanism.Version.VersionRelatedFileNameProvider), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Common.Infrastructure.Server.PersistingMechanism.Version.IVersionRelatedFileNameProvider) } );
			}
			if (serviceType.FullName == "Common.Domain.Localization.ILanguageListProvider")
			{
				// A Common interface is bound to the Mobile implementation
				// MobileLanguageListProvider. Changing which class backs ILanguageListProvider
				// means editing only the typeof here, because the key names the interface.
				return CreateRegistrations(typeof(global::Mobile.Domain.Localization.MobileLanguageListProvider), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Common.Domain.Localization.ILanguageListProvider) } );
			}
			if (serviceType.FullName == "Mobile.Domain.Async.IAsyncInitializationSwitcherFactory")
			{
				// The async initialization switcher factory is keyed by its interface and passed
				// Single with Owned.ByContainer.
				return CreateRegistrations(typeof(global::Mobile.Domain.Async.AsyncInitializationSwitcherFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.Domain.Async.IAsyncInitializationSwitcherFactory) } );
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Search.IStrategySearchModeService")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Search.StrategySearchModeService), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Search.IStrategySearchModeService) } );
			}
			// The key is the interface, and the array adds the concrete StopCopyingViewModel. In
			// this method, a request by the class name finds no match.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying.IStopCopyingViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying.StopCopyingViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying.IStopCopyingViewModel), typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying.StopCopyingViewModel) } );
			}
			
			
			return EmptyArray;
		}


		/// <summary>
		/// Checks a single name. Every other type, including the concrete
		/// FormattedPositionSizeValueSourceFactory, returns EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations133(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.IFormattedPositionSizeValueSourceFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.FormattedPositionSizeValueSourceFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.IFormattedPositionSizeValueSourceFactory) } );
			}
			
			
			return EmptyArray;
		}


		/// <summary>
		/// Checks five names: four interfaces and one concrete view model class.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations134(Type serviceType)
		{
			// The maintenance-exit event source is keyed by its interface and passed Single with
			// Owned.ByContainer.
			if (serviceType.FullName == "Common.Connection.Maintenance.IMaintenanceModeExitEventSource")
			{
				return CreateRegistrations(typeof(global::Common.Connection.Maintenance.MaintenanceModeExitEventSource), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Common.Connection.Maintenance.IMaintenanceModeExitEventSource) } );
			}
			// The key is the class name WatchlistTabViewModel. IWatchlistTabViewModel is listed in
			// the array but is never compared in this method.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.WatchlistTabViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Watchlist.WatchlistTabViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistTabViewModel), typeof(global::Mobile.ViewModels.Apps.TradeApp.Watchlist.WatchlistTabViewModel) } );
			}
			// The estimated price value source is PerDependency with Owned.Externally and is
			// exposed only through its interface.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Protections.IEstimatedPriceValueSource")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.Protections.EstimatedPriceValueSource), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.Protections.IEstimatedPriceValueSource) } );
			}
			// The entry-price child view model is keyed and exposed by its interface.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderEntryPriceViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.ModifyOrderEntryPriceViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderEntryPriceViewModel) } );
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.RoiChart.IRoiExtremumViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.RoiChart.RoiExtremumViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Mobile.ViewModels.Apps.CopyApp.RoiChart.IRoiExtremumViewModel) } );
			}
			
			
			return EmptyArray;
		}


		/// <summary>
		/// Checks seven names. Three of them are PerDependency and the other four are Single.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations135(Type serviceType)
		{
			// The random numbers service comes from the Core.Framework namespaces. It is keyed by
			// its interface and passed Single with Owned.ByContainer.
			if (serviceType.FullName == "Core.Framework.Extension.Random.IRandomNumbersService")
			{
				return CreateRegistrations(typeof(global::Core.Framework.Extension.Random.RandomNumbersService), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Core.Framework.Extension.Random.IRandomNumbersService) } );
			}
			if (serviceType.FullName == "Common.ViewModels.SymbolInfo.ISymbolOverviewTradeStatisticsCardViewModelFactory")
			{
				return CreateRegistrations(typeof(global::Common.ViewModels.SymbolInfo.SymbolOverviewTradeStatisticsCardViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Common.ViewModels.SymbolInfo.ISymbolOverviewTradeStatisticsCardViewModelFactory) } );
			}
			// The storage migrator is keyed by its interface in Common.Infrastructure.Persistence
			// and passed Single.
			if (serviceType.FullName == "Common.Infrastructure.Persistence.IStorageMigrator")
			{
				return CreateRegistrations(typeof(global::Common.Infrastructure.Persistence.StorageMigrator), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Common.Infrastructure.Persistence.IStorageMigrator) } );
			}
			// The implementation's name is not the interface's name without the leading I: it adds
			// MainThread. This line is the only place that links the two, so a search by the
			// interface name will not surface the class.
			if (serviceType.FullName == "Mobile.ViewModels.Commands.IMobileCommandDispatcherFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Commands.MobileMainThreadCommandDispatcherFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.ViewModels.Commands.IMobileCommandDispatcherFactory) } );
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IMainThreadPositionMinMaxValueSource")
			{
				// This main-thread value source is PerDependency, not shared, unlike most of
				// the chart factories in this file. Each request gets its own instance, owned
				// by its requester.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Services.MainThreadPositionMinMaxValueSource), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Mobile.ViewModels.Chart.Services.IMainThreadPositionMinMaxValueSource) } );
			}
			// The scale precision value source is PerDependency with Owned.Externally, keyed and
			// exposed by its interface.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.ScalePrecision.IScalePrecisionValueSource")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Panels.ScalePrecision.ScalePrecisionValueSource), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Mobile.ViewModels.Chart.Panels.ScalePrecision.IScalePrecisionValueSource) } );
			}
			// The UI-thread drawing repository is passed Single with Owned.ByContainer and exposed
			// only as its interface.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.IUIThreadDrawingRepository")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.UIThreadDrawingRepository), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.IUIThreadDrawingRepository) } );
			}
			
			
			return EmptyArray;
		}


		/// <summary>
		/// Checks three names.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations136(Type serviceType)
		{
			// The test language provider sits in the same table as the other services, and nothing
			// in this branch restricts when it matches.
			if (serviceType.FullName == "Common.Domain.Localization.ITestLanguageProvider")
			{
				return CreateRegistrations(typeof(global::Common.Domain.Localization.TestLanguageProvider), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Common.Domain.Localization.ITestLanguageProvider) } );
			}
			// The data manager factory comes from the Mobile.AlgoModel namespace. It is keyed by
			// its interface and passed Single.
			if (serviceType.FullName == "Mobile.AlgoModel.DataManager.IUIThreadDataManagerFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.AlgoModel.DataManager.UIThreadDataManagerFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.AlgoModel.DataManager.IUIThreadDataManagerFactory) } );
			}
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Account.ICopyAccountSelectorItemsRepository")
			{
				// The repository is registered as PerDependency, while most repositories in this
				// file are shared. Each resolution yields an instance owned by its requester.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Copy.Followers.Account.CopyAccountSelectorItemsRepository), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Mobile.Domain.Copy.Followers.Account.ICopyAccountSelectorItemsRepository) } );
			}
			
			
			return EmptyArray;
		}


		/// <summary>
		/// Checks five names. Two of them are PerDependency and three are Single.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations137(Type serviceType)
		{
			// The key is the interface IPendingOrderFilledNotification, while the class adds Popup
			// to the name. The match depends only on the interface string.
			if (serviceType.FullName == "Common.ViewModels.PopupNotification.IPendingOrderFilledNotification")
			{
				return CreateRegistrations(typeof(global::Common.ViewModels.PopupNotification.PendingOrderFilledPopupNotification), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Common.ViewModels.PopupNotification.IPendingOrderFilledNotification) } );
			}
			// The interface lives in Common.Domain.Deals and its implementation in
			// Common.Infrastructure.Server.Deals. The entry is passed Single.
			if (serviceType.FullName == "Common.Domain.Deals.IDealOffsetsRequester")
			{
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Deals.DealOffsetsRequester), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Common.Domain.Deals.IDealOffsetsRequester) } );
			}
			if (serviceType.FullName == "Mobile.ViewModels.Navigation.Items.Tutorial.ITutorialMenuItemViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Navigation.Items.Tutorial.TutorialMenuItemViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Mobile.ViewModels.Navigation.Items.Tutorial.ITutorialMenuItemViewModel) } );
			}
			// The spot price line factory is keyed by its interface and passed Single with
			// Owned.ByContainer.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.SpotPrices.ISpotPriceLineViewModelsFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Panels.SpotPrices.SpotPriceLineViewModelsFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.ViewModels.Chart.Panels.SpotPrices.ISpotPriceLineViewModelsFactory) } );
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.Menu.IChartIndicatorSheetViewModelFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.IndicatorList.Menu.ChartIndicatorSheetViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.ViewModels.Chart.IndicatorList.Menu.IChartIndicatorSheetViewModelFactory) } );
			}
			
			
			return EmptyArray;
		}


		/// <summary>
		/// Checks nine names, the most of any method here. Three of them are closed generic
		/// interfaces.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations138(Type serviceType)
		{
			// The class lives in a namespace ending in Time.Tics, while ILongTickProvider lives in
			// one ending in Time.Ticks. Each string and typeof must keep its own spelling. The
			// lookup key is the class, not the interface.
			if (serviceType.FullName == "Core.Framework.Extension.Implementation.Time.Tics.LongTickProvider")
			{
				return CreateRegistrations(typeof(global::Core.Framework.Extension.Implementation.Time.Tics.LongTickProvider), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Core.Framework.Extension.Time.Ticks.ILongTickProvider), typeof(global::Core.Framework.Extension.Implementation.Time.Tics.LongTickProvider) } );
			}
			// For a closed generic type, FullName writes each type argument assembly-qualified.
			// For IFrontendRepository<IPosition> it reads
			// IFrontendRepository`1[[Common.Domain.Trading.Positions.IPosition, Client,
			// Version=…, Culture=neutral, PublicKeyToken=null]]. The match therefore depends on
			// the argument's assembly name and version as written in the string. If either
			// changes, this branch stops matching and the method returns the empty result.
			if (serviceType.FullName == "Common.Domain.Repositories.IFrontendRepository`1[[Common.Domain.Trading.Positions.IPosition, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				// PositionRepository is exposed as three service types: IPositionRepository, the
				// closed IFrontendRepository<IPosition> and IPositionRepositoryWithProtoEvent.
				// Only the generic one is a lookup key in this method.
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Repositories.Positions.PositionRepository), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Common.Domain.Trading.Positions.IPositionRepository), typeof(global::Common.Domain.Repositories.IFrontendRepository<global::Common.Domain.Trading.Positions.IPosition>), typeof(global::Common.Infrastructure.Server.Repositories.Positions.IPositionRepositoryWithProtoEvent) } );
			}
			// The key uses the same assembly-qualified format as the position branch. The arity
			// suffix is `1 and the argument sits in double brackets. LightDealRepository is also
			// exposed as ILightDealRepository, from Common.Domain.Trading.Deals, a different
			// namespace from the argument type's Common.Domain.Deals.
			if (serviceType.FullName == "Common.Domain.Repositories.IFrontendRepository`1[[Common.Domain.Deals.IFrontendClosingLightDeal, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Repositories.Deals.LightDealRepository), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Common.Domain.Trading.Deals.ILightDealRepository), typeof(global::Common.Domain.Repositories.IFrontendRepository<global::Common.Domain.Deals.IFrontendClosingLightDeal>) } );
			}
			// The bonus transaction repository is keyed by the closed generic name. It is also
			// exposed as IBonusTransactionRepository, which is not compared here.
			if (serviceType.FullName == "Common.Domain.Repositories.IFrontendRepository`1[[Common.Domain.Bonuses.IBonusTransaction, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Repositories.Bonuses.BonusTransactionRepository), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Common.Domain.Bonuses.IBonusTransactionRepository), typeof(global::Common.Domain.Repositories.IFrontendRepository<global::Common.Domain.Bonuses.IBonusTransaction>) } );
			}
			// The group volume view model is PerDependency with Owned.Externally and keyed by its
			// interface.
			if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IGroupVolumeViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.GroupVolumeViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IGroupVolumeViewModel) } );
			}
			if (serviceType.FullName == "Mobile.ViewModels.Login.IFeaturedBrokerViewModelFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Login.FeaturedBrokerViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.ViewModels.Login.IFeaturedBrokerViewModelFactory) } );
			}
			// The default leverage provider for demo accounts is keyed by its interface and passed
			// Single.
			if (serviceType.FullName == "Mobile.ViewModels.Login.Demo.ICreateDemoAccountDefaultLeverageProvider")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Login.Demo.CreateDemoAccountDefaultLeverageProvider), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.ViewModels.Login.Demo.ICreateDemoAccountDefaultLeverageProvider) } );
			}
			// The hanging-requests warnings view model is PerDependency. It is exposed only
			// through its UI-thread interface.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Warnings.IUIThreadChartHangingRequestsWarningsViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Warnings.UIThreadChartHangingRequestsWarningsViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Mobile.ViewModels.Chart.Warnings.IUIThreadChartHangingRequestsWarningsViewModel) } );
			}
			// The parameter view model factory is the last entry in this method and is passed
			// Single with Owned.ByContainer.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.Parameters.IParameterViewModelFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.IndicatorList.Parameters.ParameterViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.ViewModels.Chart.IndicatorList.Parameters.IParameterViewModelFactory) } );
			}
			
			
			return EmptyArray;
		}


		/// <summary>
		/// Checks six names, each an interface.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations139(Type serviceType)
		{
			if (serviceType.FullName == "Common.Domain.Assets.DepositAsset.IFluidOnBoardingDepositToUsdExchangerDecorator")
			{
				// A decorator class is registered directly against its own interface with the
				// PerDependency lifetime. No inner component is named here.
				return CreateRegistrations(typeof(global::Common.Domain.Assets.DepositAsset.FluidOnBoardingDepositToUsdExchangerDecorator), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Common.Domain.Assets.DepositAsset.IFluidOnBoardingDepositToUsdExchangerDecorator) } );
			}
			// The translator is keyed and exposed by its interface within
			// Common.Infrastructure.Server.ProfileManagement.Translation, and passed Single.
			if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.IAreDerivativeProductsSuitableTranslator")
			{
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.ProfileManagement.Translation.AreDerivativeProductsSuitableTranslator), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Common.Infrastructure.Server.ProfileManagement.Translation.IAreDerivativeProductsSuitableTranslator) } );
			}
			// The custom time bar aggregator factory is keyed by its interface and passed Single
			// with Owned.ByContainer.
			if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.CustomTimeBars.ICustomTimeBarAggregatorFactory")
			{
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.ChartSource.CustomTimeBars.CustomTimeBarAggregatorFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Common.Infrastructure.Server.ChartSource.CustomTimeBars.ICustomTimeBarAggregatorFactory) } );
			}
			// The key is the Mobile interface. The array also exposes the class as
			// IAggregatedPositionStateProvider from Common.Domain, whose name is not compared in
			// this method.
			if (serviceType.FullName == "Mobile.ViewModels.Persistence.IMobileAggregatedPositionModeService")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Persistence.MobileAggregatedPositionModeService), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.ViewModels.Persistence.IMobileAggregatedPositionModeService), typeof(global::Common.Domain.Trading.Positions.Aggregation.IAggregatedPositionStateProvider) } );
			}
			// The KYC document filter is PerDependency with Owned.Externally, keyed and exposed by
			// its interface.
			if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.IKycProfileDocumentByTypeFilter")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.Sections.Final.KycProfileDocumentByTypeFilter), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Mobile.ViewModels.Kyc.Sections.Final.IKycProfileDocumentByTypeFilter) } );
			}
			// The key is the interface. The array adds the concrete class, which this method does
			// not match by name.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.ISymbolOverviewQuickTradeMainTabViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.SymbolOverviewQuickTradeMainTabViewModel), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.ISymbolOverviewQuickTradeMainTabViewModel), typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.SymbolOverviewQuickTradeMainTabViewModel) } );
			}
			
			
			return EmptyArray;
		}


		/// <summary>
		/// Checks three names, all passed Single with Owned.ByContainer.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations140(Type serviceType)
		{
			if (serviceType.FullName == "Common.ViewModels.SymbolInfo.IInvertedRateFormatService")
			{
				return CreateRegistrations(typeof(global::Common.ViewModels.SymbolInfo.InvertedRateFormatService), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Common.ViewModels.SymbolInfo.IInvertedRateFormatService) } );
			}
			// The interface lives in Mobile.Domain.FileManagement and the implementation in
			// Mobile.Infrastructure.FileManagement. The key names the domain interface.
			if (serviceType.FullName == "Mobile.Domain.FileManagement.IMobileSettingsPathService")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.FileManagement.MobileSettingsPathService), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.Domain.FileManagement.IMobileSettingsPathService) } );
			}
			// The color parts calculator is keyed by its interface and passed Single.
			if (serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts.IColorPartsCalculator")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts.ColorPartsCalculator), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts.IColorPartsCalculator) } );
			}
			
			
			return EmptyArray;
		}


		/// <summary>
		/// Checks four names, the last lookup in this class.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations141(Type serviceType)
		{
			if (serviceType.FullName == "Common.Domain.Deals.IRealizedProfitInfoFactory")
			{
				// The factory is in the same namespace as its interface and is a Single instance
				// shared by every consumer.
				return CreateRegistrations(typeof(global::Common.Domain.Deals.RealizedProfitInfoFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Common.Domain.Deals.IRealizedProfitInfoFactory) } );
			}
			if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.ProfileManagement.IDefaultKycProfileProvider")
			{
				// The provider is registered as Single. Every consumer is given the same instance
				// of the implementation type.
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.ProfileManagement.DefaultKycProfileProvider), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Common.Infrastructure.Server.Connection.CId.ProfileManagement.IDefaultKycProfileProvider) } );
			}
			// The favorite chart period factory is keyed by its interface and passed Single with
			// Owned.ByContainer.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IFavoriteChartFramePeriodViewModelFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.FavoriteChartFramePeriodViewModelFactory), InstanceKind.Single, Owned.ByContainer, new[] { typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.IFavoriteChartFramePeriodViewModelFactory) } );
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying.IAmountVariableValueSource")
			{
				// The value source is PerDependency with Owned.Externally, in line with
				// the other per-request view-model helpers in this file.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying.AmountVariableValueSource), InstanceKind.PerDependency, Owned.Externally, new[] { typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying.IAmountVariableValueSource) } );
			}
			
			
			// Any type not listed in this method returns EmptyArray, as every lookup method here
			// does.
			return EmptyArray;
		}

	}
}
