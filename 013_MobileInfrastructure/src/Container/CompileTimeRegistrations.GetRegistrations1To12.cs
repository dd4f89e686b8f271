/*
 * Maps a requested service Type to component registrations by comparing its full name against
 * fixed strings. Each GetRegistrationsN method tests its own set of names one after another. On
 * the first exact match it passes four things to CreateRegistrations: an implementation type, an
 * InstanceKind, an Owned mode and one or more service types. When nothing matches it returns
 * EmptyArray. The methods are static, read no state other than EmptyArray and depend only on their
 * argument, so they can be called in any order. Each name string must agree with the typeof on the
 * same entry, or that entry can no longer be reached through its method.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;

namespace Mobile.Infrastructure.Container
{
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{
		/// <summary>
		/// Checks two names: a Single service and a PerDependency card view model. A null
		/// serviceType throws NullReferenceException on the FullName read before any comparison, so
		/// callers must pass a real Type.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations1(Type serviceType)
		{
		    // String == is an ordinal, case-sensitive comparison, so the namespace, the type name
		    // and letter case must all match exactly. For example, a type that moved to another
		    // namespace yields a different FullName and skips this branch.
		    if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.ISymbolOverviewMeasureService")
			{
			    // Throughout this file, Single always goes with Owned.ByContainer, and
			    // PerDependency always goes with Owned.Externally. A new entry keeps the same
			    // pairing.
			    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolOverviewMeasureService), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.ISymbolOverviewMeasureService));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderTradeStatisticCardViewModel")
			{
			    // The implementation sits in the same namespace as its interface, and the
			    // interface is the only service type passed, so this registration answers only to
			    // that one name.
			    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.StrategyProviderTradeStatisticCardViewModel), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderTradeStatisticCardViewModel));
			}
		    // Reached when no key above matches, including when FullName is null (for example, a
		    // generic type parameter). EmptyArray is returned rather than null.
		    return EmptyArray;
		}

		/// <summary>
		/// Checks five names. The keys are distinct, so their order does not change the result;
		/// only the matching key's entry is built.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations2(Type serviceType)
		{
		    // The key is the domain interface's name, while the implementation lives under
		    // Common.Infrastructure.Connection.Ping. The string must track the service type, not
		    // the implementation, because the service type is what callers pass in.
		    if (serviceType.FullName == "Common.Domain.Connection.IPingSpeedCalculator")
			{
			    return CreateRegistrations(typeof (Common.Infrastructure.Connection.Ping.PingSpeedCalculator), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Common.Domain.Connection.IPingSpeedCalculator));
			}
		    if (serviceType.FullName == "Mobile.Domain.Tutorial.IFilterWatchlistForTutorialService")
			{
			    return CreateRegistrations(typeof (Mobile.Infrastructure.Tutorial.FilterWatchlistForTutorialService), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Mobile.Domain.Tutorial.IFilterWatchlistForTutorialService));
			}
		    // Interface and implementation share a namespace here, but the key is still the
		    // interface name; passing the concrete CopyStatisticTranslator type returns EmptyArray
		    // from this method.
		    if (serviceType.FullName == "Mobile.Infrastructure.Repositories.Copy.ICopyStatisticTranslator")
			{
			    return CreateRegistrations(typeof (Mobile.Infrastructure.Repositories.Copy.CopyStatisticTranslator), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Mobile.Infrastructure.Repositories.Copy.ICopyStatisticTranslator));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.Targets.Trade.ITargetProtectionsViewModelFactory")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Targets.Trade.TargetProtectionsViewModelFactory), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Mobile.ViewModels.Targets.Trade.ITargetProtectionsViewModelFactory));
			}
		    // This view model is the only PerDependency entry in this method; the other four pass
		    // Single.
		    if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.IMainThreadTradeCollectionViewModel")
			{
			    // PerDependency with Owned.Externally: each request builds its own instance.
			    return CreateRegistrations(typeof (Mobile.ViewModels.Chart.Trades.MainThreadTradeCollectionViewModel), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Chart.Trades.IMainThreadTradeCollectionViewModel));
			}
		    return EmptyArray;
		}

		/// <summary>
		/// Checks six names, mixing three Single services with three PerDependency types.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations3(Type serviceType)
		{
		    if (serviceType.FullName == "Common.Domain.Time.ITimeSynchronizeStrategy")
			{
			    // An infrastructure implementation of a Common.Domain interface, registered per
			    // dependency rather than as a single shared instance.
			    return CreateRegistrations(typeof (Common.Infrastructure.Connection.Time.TimeSynchronizeStrategy), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Common.Domain.Time.ITimeSynchronizeStrategy));
			}
		    if (serviceType.FullName == "Mobile.Domain.Copy.Followers.IFollowerRepository")
			{
			    return CreateRegistrations(typeof (Mobile.Infrastructure.Repositories.Copy.Followers.FollowerRepository), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Mobile.Domain.Copy.Followers.IFollowerRepository));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.Settings.QuickTrade.IQuickTradeTakeProfitViewModel")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Settings.QuickTrade.QuickTradeTakeProfitViewModel), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Settings.QuickTrade.IQuickTradeTakeProfitViewModel));
			}
		    // This entry lists two service types, the interface and the concrete
		    // PeriodSelectorTabbedViewModel itself, but only the interface name is tested as a key
		    // here.
		    if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorTabbedViewModel")
			{
			    // The service types after the Owned argument are passed in order: first the
			    // interface, then the concrete class.
			    return CreateRegistrations(typeof (Mobile.ViewModels.Chart.Settings.Period.PeriodSelectorTabbedViewModel), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorTabbedViewModel), typeof(Mobile.ViewModels.Chart.Settings.Period.PeriodSelectorTabbedViewModel));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.IPointViewModel")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Chart.Panels.Drawings.PointViewModel), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Chart.Panels.Drawings.IPointViewModel));
			}
		    // The key is a Mobile.Domain interface, but the implementation is taken from
		    // Mobile.ViewModels.Apps.ChatApp.Attachments; the key follows the service name.
		    if (serviceType.FullName == "Mobile.Domain.Chat.Attachments.IUploadedCompressedImageRepository")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.ChatApp.Attachments.UploadedCompressedImageRepository), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Mobile.Domain.Chat.Attachments.IUploadedCompressedImageRepository));
			}
		    // Falls through here for any of the six names not matched above.
		    return EmptyArray;
		}

		/// <summary>
		/// Checks seven names, the most of any method before GetRegistrations12.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations4(Type serviceType)
		{
		    // The implementation lives in Common.Domain.Symbols, while the interface sits directly
		    // in Common.Domain; the key uses the interface's shorter namespace.
		    if (serviceType.FullName == "Common.Domain.IObsoleteTradingSessionsCalculator")
			{
			    return CreateRegistrations(typeof (Common.Domain.Symbols.ObsoleteTradingSessionsCalculator), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Common.Domain.IObsoleteTradingSessionsCalculator));
			}
		    // The key is the volume-specific interface, but the registration also lists
		    // INewOrdersPersistenceService. That broader interface is not tested as a key in this
		    // method.
		    if (serviceType.FullName == "Common.ViewModels.Orders.Create.Persistence.INewOrdersVolumePersistenceService")
			{
			    // The service types go in the order broader interface first, then the specific
			    // one; both belong to the one registration.
			    return CreateRegistrations(typeof (Common.ViewModels.Orders.Create.Persistence.NewOrdersVolumePersistenceService), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Common.ViewModels.Orders.Create.Persistence.INewOrdersPersistenceService), typeof(Common.ViewModels.Orders.Create.Persistence.INewOrdersVolumePersistenceService));
			}
		    if (serviceType.FullName == "Mobile.Domain.Copy.Followers.IFollowerCurrencyDigitsValueSource")
			{
			    // A PerDependency value source defined in Mobile.Domain alongside its interface.
			    return CreateRegistrations(typeof (Mobile.Domain.Copy.Followers.FollowerCurrencyDigitsValueSource), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.Domain.Copy.Followers.IFollowerCurrencyDigitsValueSource));
			}
		    if (serviceType.FullName == "Mobile.Infrastructure.Translators.IFollowerMultiTranslator")
			{
			    return CreateRegistrations(typeof (Mobile.Infrastructure.Translators.FollowerMultiTranslator), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Mobile.Infrastructure.Translators.IFollowerMultiTranslator));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.Targets.Trade.ITargetProtectionPopupService")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Targets.Trade.TargetProtectionPopupService), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Mobile.ViewModels.Targets.Trade.ITargetProtectionPopupService));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IChartToolsPanelViewModel")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Chart.FullScreenChart.ChartToolsPanelViewModel), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Chart.FullScreenChart.IChartToolsPanelViewModel));
			}
		    // A long key: every character of the namespace path and interface name must match for
		    // this branch to run.
		    if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources.IPlaceOrderButtonDescriptionForPendingOrderValueSource")
			{
			    // The typeof arguments must name the same interface as the string above, or a
			    // request by that string would return a registration for a different service.
			    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources.PlaceOrderButtonDescriptionForPendingOrderValueSource), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources.IPlaceOrderButtonDescriptionForPendingOrderValueSource));
			}
		    // Returned when none of the seven names match.
		    return EmptyArray;
		}

		/// <summary>
		/// Checks six names: five Single services and one PerDependency value source.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations5(Type serviceType)
		{
		    if (serviceType.FullName == "Common.Domain.Symbols.Quotes.ISpotQuoteSubscriptionManager")
			{
			    return CreateRegistrations(typeof (Common.Domain.Symbols.Quotes.SpotQuoteSubscriptionManager), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Common.Domain.Symbols.Quotes.ISpotQuoteSubscriptionManager));
			}
		    if (serviceType.FullName == "Common.Domain.Assets.IMinCommissionAssetProviderFactory")
			{
			    return CreateRegistrations(typeof (Common.Domain.Assets.MinCommissionAssetProviderFactory), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Common.Domain.Assets.IMinCommissionAssetProviderFactory));
			}
		    // The key's namespace path includes the CId segment exactly as written; letter case
		    // counts under the ordinal comparison.
		    if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Geo.IGeoIpCountryRequestPromiseFactory")
			{
			    return CreateRegistrations(typeof (Common.Infrastructure.Server.Connection.CId.Geo.GeoIpCountryRequestPromiseFactory), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Common.Infrastructure.Server.Connection.CId.Geo.IGeoIpCountryRequestPromiseFactory));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.Navigation.ICanGoBackOnWebViewService")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Navigation.CanGoBackOnWebViewService), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Mobile.ViewModels.Navigation.ICanGoBackOnWebViewService));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.ISymbolDailyChangeHighLowDescriptionContextValueSource")
			{
			    // The only PerDependency entry in this method.
			    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.TradeApp.Orders.SymbolDailyChangeHighLowDescriptionContextValueSource), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.ISymbolDailyChangeHighLowDescriptionContextValueSource));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.RoiChart.IRoiChartViewModelFactory")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.CopyApp.RoiChart.RoiChartViewModelFactory), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Mobile.ViewModels.Apps.CopyApp.RoiChart.IRoiChartViewModelFactory));
			}
		    // Returned when none of the six names match.
		    return EmptyArray;
		}

		/// <summary>
		/// Checks four names.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations6(Type serviceType)
		{
		    if (serviceType.FullName == "Common.ViewModels.Positions.IPositionCommissionsViewModel")
			{
			    // PerDependency commissions view model from Common.ViewModels.
			    return CreateRegistrations(typeof (Common.ViewModels.Positions.PositionCommissionsViewModel), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Common.ViewModels.Positions.IPositionCommissionsViewModel));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.Services.Files.Compressors.IMediaFileCompressor")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Services.Files.Compressors.MediaFileCompressor), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Services.Files.Compressors.IMediaFileCompressor));
			}
		    // The key is the reporter interface, but the registration also lists the receiver
		    // interface, so one registration covers both. Only the reporter name leads here.
		    if (serviceType.FullName == "Mobile.ViewModels.Main.BalanceLine.IBalanceLineShowStatusPanelSettingReporterService")
			{
			    // Service types are listed receiver first, then reporter, under a Single,
			    // container-owned registration.
			    return CreateRegistrations(typeof (Mobile.ViewModels.Main.BalanceLine.BalanceLineShowStatusPanelSettingReporterService), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Mobile.ViewModels.Main.BalanceLine.IBalanceLineShowStatusPanelSettingReceiverService), typeof(Mobile.ViewModels.Main.BalanceLine.IBalanceLineShowStatusPanelSettingReporterService));
			}
		    // A Single message strategy; the name path includes the UIThreadDrawings segment,
		    // which must be kept exactly.
		    if (serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies.IBeamMessageStrategy")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies.BeamMessageStrategy), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies.IBeamMessageStrategy));
			}
		    // Returned when none of the four names match.
		    return EmptyArray;
		}

		/// <summary>
		/// Checks five names, all registered as Single and owned by the container.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations7(Type serviceType)
		{
		    if (serviceType.FullName == "Common.Infrastructure.Server.Statistic.ISymbolDayStatisticTranslator")
			{
			    return CreateRegistrations(typeof (Common.Infrastructure.Server.Statistic.SymbolDayStatisticTranslator), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Common.Infrastructure.Server.Statistic.ISymbolDayStatisticTranslator));
			}
		    // Registered like the other services here, with no special handling for its test-tool
		    // name.
		    if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.ITestToolChartSourceOriginImmediateUnloadProvider")
			{
			    return CreateRegistrations(typeof (Common.Infrastructure.Server.ChartSource.TestToolChartSourceOriginImmediateUnloadProvider), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Common.Infrastructure.Server.ChartSource.ITestToolChartSourceOriginImmediateUnloadProvider));
			}
		    if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.Cache.IChartSourceCacheProvider")
			{
			    return CreateRegistrations(typeof (Common.Infrastructure.Server.ChartSource.Cache.ChartSourceCacheProvider), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Common.Infrastructure.Server.ChartSource.Cache.IChartSourceCacheProvider));
			}
		    if (serviceType.FullName == "Mobile.Domain.Blotter.Filter.IBlotterFilterRepository")
			{
			    return CreateRegistrations(typeof (Mobile.Infrastructure.Blotter.Filter.BlotterFilterRepository), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Mobile.Domain.Blotter.Filter.IBlotterFilterRepository));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.CId.ProfileManagement.IProfilePhoneUpdateDaemon")
			{
			    // The daemon is a Single, container-owned registration, keyed by its interface.
			    return CreateRegistrations(typeof (Mobile.ViewModels.CId.ProfileManagement.ProfilePhoneUpdateDaemon), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Mobile.ViewModels.CId.ProfileManagement.IProfilePhoneUpdateDaemon));
			}
		    // Returned when none of the five names match.
		    return EmptyArray;
		}

		/// <summary>
		/// Checks two names: one Single provider and one PerDependency tab view model.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations8(Type serviceType)
		{
		    if (serviceType.FullName == "Common.Domain.Trading.Positions.IMarginCalculationStrategyProvider")
			{
			    return CreateRegistrations(typeof (Common.Domain.Trading.Positions.MarginCalculationStrategyProvider), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Common.Domain.Trading.Positions.IMarginCalculationStrategyProvider));
			}
		    // Like the period selector entry, this registration lists both the interface and the
		    // concrete class as service types, but the key is the interface name.
		    if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ISymbolPriceAlertsTabViewModel")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SymbolPriceAlertsTabViewModel), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ISymbolPriceAlertsTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SymbolPriceAlertsTabViewModel));
			}
		    // Returned when neither name matches.
		    return EmptyArray;
		}

		/// <summary>
		/// Checks two names; both are factories registered as Single.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations9(Type serviceType)
		{
		    if (serviceType.FullName == "Common.Infrastructure.Server.EconomicCalendar.IEconomicCalendarMemoryCacheFactory")
			{
			    return CreateRegistrations(typeof (Common.Infrastructure.Server.EconomicCalendar.EconomicCalendarMemoryCacheFactory), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Common.Infrastructure.Server.EconomicCalendar.IEconomicCalendarMemoryCacheFactory));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.IDefaultIndicatorSettingsMementoFactory")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Chart.Settings.DefaultIndicatorSettingsMementoFactory), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Settings.IDefaultIndicatorSettingsMementoFactory));
			}
		    // Returned when neither factory name matches.
		    return EmptyArray;
		}

		/// <summary>
		/// Checks six names, and all six pass PerDependency with Owned.Externally, so each match
		/// yields a fresh, externally owned instance.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations10(Type serviceType)
		{
		    // A tutorial state keyed by its Mobile.Domain interface but implemented under
		    // Mobile.Infrastructure.
		    if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IClosingPositionTutorialState")
			{
			    return CreateRegistrations(typeof (Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.ClosingPositionTutorialState), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IClosingPositionTutorialState));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems.IFluidOnBoardingActivateAccountViewModel")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems.FluidOnBoardingActivateAccountViewModel), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems.IFluidOnBoardingActivateAccountViewModel));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.IEntryPriceViewModel")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.EntryPriceViewModel), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.IEntryPriceViewModel));
			}
		    // The tabs provider is PerDependency, so each request gets its own provider.
		    if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.ICopyAppTabsProvider")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.CopyApp.CopyAppTabsProvider), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.ICopyAppTabsProvider));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.IStrategyProvidersSearchToolbarItemViewModel")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.StrategyProvidersSearchToolbarItemViewModel), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.IStrategyProvidersSearchToolbarItemViewModel));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderFollowersCardViewModel")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.StrategyProviderFollowersCardViewModel), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderFollowersCardViewModel));
			}
		    // Returned when none of the six names match.
		    return EmptyArray;
		}

		/// <summary>
		/// Checks three names: two Single navigation and collection services and one PerDependency
		/// validator.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations11(Type serviceType)
		{
		    if (serviceType.FullName == "Mobile.Infrastructure.Services.IGarbageCollectionService")
			{
			    return CreateRegistrations(typeof (Mobile.Infrastructure.Services.GarbageCollectionService), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Mobile.Infrastructure.Services.IGarbageCollectionService));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.Navigation.ICloseTopViewModelService")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Navigation.CloseTopViewModelService), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Mobile.ViewModels.Navigation.ICloseTopViewModelService));
			}
		    // The validator is PerDependency, unlike the two services above it.
		    if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingWarningsViewModelValidator")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.StartCopyingWarningsViewModelValidator), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingWarningsViewModelValidator));
			}
		    // Returned when none of the three names match.
		    return EmptyArray;
		}

		/// <summary>
		/// Checks eight names, the most in this file; three keys are closed generic interfaces and
		/// two are concrete classes.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations12(Type serviceType)
		{
		    if (serviceType.FullName == "Common.Infrastructure.Server.Translators.IProtoDomainOneWayTranslator`2[[Core.Connection.Protobuf.Server.Common.ProtoDealOffset, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.Deals.IOffset, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
			    // OffsetTranslator is registered under two closed generic service types: the
			    // one-way translator interface used as the key and the ITranslator interface with
			    // the same type arguments.
			    return CreateRegistrations(typeof (Common.Infrastructure.Server.Translators.OffsetTranslator), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Common.Infrastructure.Server.Translators.IProtoDomainOneWayTranslator<Core.Connection.Protobuf.Server.Common.ProtoDealOffset, Common.Domain.Deals.IOffset>), typeof(Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.Server.Common.ProtoDealOffset, Common.Domain.Deals.IOffset>));
			}
		    // Same FullName format as the offset key, with ProtoSymbolCategory and ISymbolCategory
		    // as the type arguments.
		    if (serviceType.FullName == "Common.Infrastructure.Server.Translators.IProtoDomainOneWayTranslator`2[[Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.Symbols.ISymbolCategory, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
			    // SymbolCategoryTranslator is listed under five service types:
			    // ISymbolCategoryTranslator, the proto-domain and domain-to-proto interfaces, the
			    // one-way translator and ITranslator. Only the one-way translator name is tested
			    // as a key here.
			    return CreateRegistrations(typeof (Common.Infrastructure.Server.Translators.SymbolCategoryTranslator), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Common.Infrastructure.Server.Translators.ISymbolCategoryTranslator), typeof(Common.Infrastructure.Server.Translators.IProtoDomainTranslator<Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Common.Domain.Symbols.ISymbolCategory>), typeof(Common.Infrastructure.IDomainToProtoTranslator<Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Common.Domain.Symbols.ISymbolCategory>), typeof(Common.Infrastructure.Server.Translators.IProtoDomainOneWayTranslator<Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Common.Domain.Symbols.ISymbolCategory>), typeof(Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Common.Domain.Symbols.ISymbolCategory>));
			}
		    if (serviceType.FullName == "Common.Domain.CId.Sentiments.ILiveSentimentRepository")
			{
			    return CreateRegistrations(typeof (Common.Infrastructure.Server.Connection.CId.Sentiment.LiveSentimentRepository), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Common.Domain.CId.Sentiments.ILiveSentimentRepository));
			}
		    // The first type argument is the ITickDataInServerFormat interface rather than a proto
		    // class; the assembly-qualified parts follow the same pattern.
		    if (serviceType.FullName == "Common.Infrastructure.Server.Translators.IProtoDomainOneWayTranslator`2[[Core.Connection.Protobuf.Server.Common.ITickDataInServerFormat, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.ITickData, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
			    // Only the one-way translator interface is listed as a service type for
			    // TickDataTranslator.
			    return CreateRegistrations(typeof (Common.Infrastructure.Server.ChartSource.Ticks.TickDataTranslator), InstanceKind.Single, Core.Container.Build.Owned.ByContainer, typeof(Common.Infrastructure.Server.Translators.IProtoDomainOneWayTranslator<Core.Connection.Protobuf.Server.Common.ITickDataInServerFormat, Common.Domain.ITickData>));
			}
		    // The key is a concrete class rather than an interface.
		    if (serviceType.FullName == "Mobile.Domain.Watchlist.CachedWatchlistModel")
			{
			    // CachedWatchlistModel is the key, the implementation and the only service type,
			    // registered PerDependency.
			    return CreateRegistrations(typeof (Mobile.Domain.Watchlist.CachedWatchlistModel), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.Domain.Watchlist.CachedWatchlistModel));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems.IFluidOnBoardingDepositNowViewModel")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems.FluidOnBoardingDepositNowViewModel), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems.IFluidOnBoardingDepositNowViewModel));
			}
		    if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartOrderToolsPanelViewModel")
			{
			    return CreateRegistrations(typeof (Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.ChartOrderToolsPanelViewModel), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartOrderToolsPanelViewModel));
			}
		    // Keyed by the concrete CreateOrderViewModel, not by its interface.
		    if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModel")
			{
			    // Lists ICreateOrderViewModel and the concrete class as service types; the
			    // interface name is not tested as a key in this method.
			    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModel), InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ICreateOrderViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModel));
			}
		    // Returned when none of the eight names match.
		    return EmptyArray;
		}
	}
}
