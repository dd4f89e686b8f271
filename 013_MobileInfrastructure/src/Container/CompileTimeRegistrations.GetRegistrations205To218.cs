/*
 * Maps a requested service type to its container registrations by comparing the type's full name
 * against fixed string literals in a chain of if statements. The comparison is case-sensitive and
 * ordinal. On the first match, each method calls CreateRegistrations with the implementation type,
 * an InstanceKind lifetime, an Owned flag and then every service type the registration is exposed
 * as. With no match, it falls through to EmptyArray. The methods keep no state of their own, read
 * only the EmptyArray and CreateRegistrations members of the partial class, and can be called in
 * any order. Because the match uses the name string alone, each literal and the typeof beside it
 * must be kept in step by hand.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
namespace Mobile.Infrastructure.Container
{
    /// <summary>
    /// Provides compile-time registrations.
    /// </summary>
    public partial class CompileTimeRegistrations: ICompileTimeRegistrations
    {
        /// <summary>
        /// Matches by FullName, not by Type identity, so a type from any assembly with the same
        /// namespace-qualified name selects a branch here. A null serviceType throws
        /// NullReferenceException at the first comparison. A type whose FullName is null, such as a
        /// generic parameter, fails every comparison and yields EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations205(Type serviceType)
        {
            // A rename or move of the interface updates the typeof arguments through the compiler
            // but leaves this literal unchanged. A stale literal then makes the lookup quietly
            // return EmptyArray instead of failing to compile.
            if (serviceType.FullName == "Core.Framework.Extension.Random.Collection.ICollectionRandomizationService")
            {
                // The arguments are the implementation, the lifetime, the ownership flag, and then
                // the service types the registration is exposed as. Every Single entry in this
                // file pairs with Owned.ByContainer.
                return CreateRegistrations(typeof(Core.Framework.Extension.Random.Collection.CollectionRandomizationService), InstanceKind.Single, Owned.ByContainer, typeof(Core.Framework.Extension.Random.Collection.ICollectionRandomizationService));
            }
            // Example: typeof(Mobile.ViewModels.Services.IFeaturedBrokersRepository) fails the
            // first comparison and matches on this second one. It gets registrations for
            // FeaturedBrokersRepository with the PerDependency lifetime, exposed only as the
            // interface.
            if (serviceType.FullName == "Mobile.ViewModels.Services.IFeaturedBrokersRepository")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.FeaturedBrokersRepository), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Services.IFeaturedBrokersRepository));
            }
            // The chart indicator factory is registered as Single. Only the interface is listed as
            // a service type, so the concrete factory class is not exposed by this entry.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.IUIIndicatorInstanceFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Indicators.UIIndicatorInstanceFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Panels.Indicators.IUIIndicatorInstanceFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Blotter.Items.Target.ITargetCardContentViewModel")
            {
                // Every PerDependency entry in this file pairs with Owned.Externally.
                // Changing one flag without the other breaks that pairing.
                return CreateRegistrations(typeof(Mobile.ViewModels.Blotter.Items.Target.TargetCardContentViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Blotter.Items.Target.ITargetCardContentViewModel));
            }
		    // Reached only when none of the four names above match. For example, passing
		    // IHeartbeatService to this method costs four failed comparisons and ends here,
		    // because that name is tested only in GetRegistrations206.
		    return EmptyArray;
        }

        /// <summary>
        /// Each name in this method appears in exactly one branch. Reordering the branches
        /// therefore changes only how many comparisons a lookup costs, not which registration it
        /// returns.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations206(Type serviceType)
        {
            if (serviceType.FullName == "Common.Connection.Connection.Services.IHeartbeatService")
            {
                // The heartbeat service is PerDependency and externally owned, unlike the
                // Single translator and factory next to it.
                return CreateRegistrations(typeof(Common.Connection.Connection.Services.HeartbeatService), InstanceKind.PerDependency, Owned.Externally, typeof(Common.Connection.Connection.Services.IHeartbeatService));
            }
            // The implementation lives under
            // Common.Infrastructure.Server.Connection.CId.Translators, a different namespace from
            // the interface it serves. The literal and the last typeof name the interface, while
            // the first typeof names the class; all three must agree with the declared types.
            if (serviceType.FullName == "Common.Infrastructure.Connection.Translators.ICIdTraderAccountTranslator")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Translators.CIdTraderAccountTranslator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Connection.Translators.ICIdTraderAccountTranslator));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.Shapes.IShapeViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Drawings.Shapes.ShapeViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Panels.Drawings.Shapes.IShapeViewModelFactory));
            }
		    // A miss here costs three comparisons, one per registered name.
		    return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations207(Type serviceType)
        {
            // The test-tool allocations tab follows the same PerDependency and Owned.Externally
            // pairing as the other view models in this file.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations.IMemoryTrafficReportTestToolAllocationsTabViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations.MemoryTrafficReportTestToolAllocationsTabViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations.IMemoryTrafficReportTestToolAllocationsTabViewModel));
            }
            // PerLifetimeScope is the only lifetime in this file that is neither Single nor
            // PerDependency. It is paired with Owned.ByContainer, so neither pairing note
            // elsewhere covers it. A change to either argument has to be judged on its own.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IChartViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.ChartViewModelFactory), InstanceKind.PerLifetimeScope, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.IChartViewModelFactory));
            }
            // Two service types follow the ownership flag, so the registration is exposed as
            // IWatchlistTabViewModel and as the concrete WatchlistTabViewModel. This branch is
            // reached only by the interface name, though: a request whose FullName is the concrete
            // class fails every comparison in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistTabViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.WatchlistTabViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.WatchlistTabViewModel));
            }
		    return EmptyArray;
        }

        /// <summary>
        /// Six names are tested here, so an unknown name costs six string comparisons before
        /// EmptyArray. A match on the last literal costs the same six.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations208(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Trading.Orders.ICancelPendingOrdersService")
            {
                return CreateRegistrations(typeof(Common.Domain.Trading.Orders.CancelPendingOrdersService), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Trading.Orders.ICancelPendingOrdersService));
            }
            if (serviceType.FullName == "Common.ViewModels.Services.IDefaultCurrencyByCountryDetectingService")
            {
                return CreateRegistrations(typeof(Common.ViewModels.Services.DefaultCurrencyByCountryDetectingService), InstanceKind.Single, Owned.ByContainer, typeof(Common.ViewModels.Services.IDefaultCurrencyByCountryDetectingService));
            }
            // The close-position translator is registered as Single. Its interface and
            // implementation share the Common.Infrastructure.Server.Translators namespace.
            if (serviceType.FullName == "Common.Infrastructure.Server.Translators.ILightClosePositionDetailsTranslator")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Translators.LightClosePositionDetailsTranslator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Translators.ILightClosePositionDetailsTranslator));
            }
            // A UI-thread view model for the chart title's current bar. It is PerDependency, like
            // the other view models in this file.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.CurrentBar.IMarketSnapshotValueUIThreadViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Title.CurrentBar.MarketSnapshotValueUIThreadViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Chart.Panels.Title.CurrentBar.IMarketSnapshotValueUIThreadViewModel));
            }
            // The interface is in Common.ViewModels.SymbolInfo, but the implementation is the
            // Mobile.ViewModels class MobileSymbolPropertyViewModelFactory. A request under the
            // common interface name therefore gets registrations for the mobile class.
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.ISymbolPropertyViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MobileSymbolPropertyViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.ViewModels.SymbolInfo.ISymbolPropertyViewModelFactory));
            }
            // The stop-limit pending-order tab view model is the last name in this method.
            // Reaching it costs all six comparisons.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit.INewStopLimitPendingOrderTabViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit.NewStopLimitPendingOrderTabViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit.INewStopLimitPendingOrderTabViewModel));
            }
		    return EmptyArray;
        }

        /// <summary>
        /// Symbol status, chart source, copy-trading and navigation services. This method has the
        /// most branches in the file, so an unknown name costs nine string comparisons before
        /// EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations209(Type serviceType)
        {
            // Branches are tested top to bottom. A match on the fifth literal,
            // ICreateReferralService, has already failed four comparisons, and a match on the
            // ninth costs as much as a miss.
            if (serviceType.FullName == "Common.Domain.Symbols.SymbolStatus.Factories.ISymbolStatusValueSourceFactory")
            {
                return CreateRegistrations(typeof(Common.Domain.Symbols.SymbolStatus.Factories.SymbolStatusValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Symbols.SymbolStatus.Factories.ISymbolStatusValueSourceFactory));
            }
            if (serviceType.FullName == "Common.Domain.Chart.ChartSource.IChartSourceToken")
            {
                // The Domain interface is served by an Infrastructure implementation that is
                // PerDependency and externally owned. Each resolution gets its own instance.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ChartSource.ChartSourceToken), InstanceKind.PerDependency, Owned.Externally, typeof(Common.Domain.Chart.ChartSource.IChartSourceToken));
            }
            // A copy-trading equity stop-loss factory, registered as Single with
            // Owned.ByContainer.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss.IMaxEquityStopLossValueSourceFactory")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss.MaxEquityStopLossValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss.IMaxEquityStopLossValueSourceFactory));
            }
            // Although it sits under Controllers and is named a service, the market-hours entry is
            // PerDependency and externally owned, not Single.
            if (serviceType.FullName == "Mobile.AlgoModel.Controllers.IBigMarketHoursService")
            {
                return CreateRegistrations(typeof(Mobile.AlgoModel.Controllers.BigMarketHoursService), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.AlgoModel.Controllers.IBigMarketHoursService));
            }
            // The interface is in Common.Infrastructure, but the implementation is
            // Mobile.Infrastructure.CId.CreateReferralService, and it is registered as
            // PerDependency.
            if (serviceType.FullName == "Common.Infrastructure.Connection.Connections.CId.ICreateReferralService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.CId.CreateReferralService), InstanceKind.PerDependency, Owned.Externally, typeof(Common.Infrastructure.Connection.Connections.CId.ICreateReferralService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Navigation.IViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.ViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Navigation.IViewModelFactory));
            }
            // Deposit view model for login, PerDependency and externally owned like the other view
            // models.
            if (serviceType.FullName == "Mobile.ViewModels.Login.IDepositViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Login.DepositViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Login.IDepositViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ISymbolSearchViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.SymbolSearchViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ISymbolSearchViewModel));
            }
            // This is the last test in the longest chain. Matching it costs all nine comparisons,
            // the same as a miss.
            if (serviceType.FullName == "Mobile.ViewModels.CId.Solsato.ISolsatoCIdCreateAccountViewModelValidator")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.CId.Solsato.SolsatoCIdCreateAccountViewModelValidator), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.CId.Solsato.ISolsatoCIdCreateAccountViewModelValidator));
            }
		    return EmptyArray;
        }

        /// <summary>
        /// Three Single services come first and two PerDependency view models follow. The grouping
        /// does not change results, because the first matching name returns at once and each name
        /// appears only once.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations210(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Trading.ITradingCommandService")
            {
                return CreateRegistrations(typeof(Common.Domain.Trading.TradingCommandService), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Trading.ITradingCommandService));
            }
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.ISymbolDynamicLeverageTierLeverageFormattingService")
            {
                return CreateRegistrations(typeof(Common.ViewModels.SymbolInfo.SymbolDynamicLeverageTierLeverageFormattingService), InstanceKind.Single, Owned.ByContainer, typeof(Common.ViewModels.SymbolInfo.ISymbolDynamicLeverageTierLeverageFormattingService));
            }
            // A Mobile.Domain interface is served by a Mobile.Infrastructure class, registered as
            // Single and container-owned.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.ITutorialCurrentStepValueSource")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.TutorialCurrentStepValueSource), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.Tutorial.ITutorialCurrentStepValueSource));
            }
            // Keyed by the concrete class name rather than an interface. The literal equals the
            // implementation's own FullName, and that class is the only exposed service type.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.MemoryTraffic.MemoryTrafficReportTestToolViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.MemoryTraffic.MemoryTrafficReportTestToolViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.TestTools.MemoryTraffic.MemoryTrafficReportTestToolViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details.IInvertedRateViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details.InvertedRateViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details.IInvertedRateViewModel));
            }
		    // A miss here costs five comparisons.
		    return EmptyArray;
        }

        /// <summary>
        /// Tick provider, popup, onboarding, profile, symbol repository and file-path services.
        /// These are all Single and owned by the container.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations211(Type serviceType)
        {
            if (serviceType.FullName == "Core.Framework.Extension.Time.Ticks.ILongTickProvider")
            {
                // LongTickProvider is exposed as ILongTickProvider and as its concrete type. Only
                // the interface name reaches this branch; the concrete name fails every comparison
                // in this method.
                return CreateRegistrations(typeof(Core.Framework.Extension.Implementation.Time.Tics.LongTickProvider), InstanceKind.Single, Owned.ByContainer, typeof(Core.Framework.Extension.Time.Ticks.ILongTickProvider), typeof(Core.Framework.Extension.Implementation.Time.Tics.LongTickProvider));
            }
            if (serviceType.FullName == "Common.Domain.PopupNotifications.ISingleStatePopupNotificationFactory")
            {
                // A Common.Domain interface is served by a Common.ViewModels implementation. The
                // Domain-side name is the one that must appear in the literal.
                return CreateRegistrations(typeof(Common.ViewModels.PopupNotifications.SingleStatePopupNotificationFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.PopupNotifications.ISingleStatePopupNotificationFactory));
            }
            if (serviceType.FullName == "Common.ViewModels.FluidOnBoarding.Ribbon.IForceHideFluidOnboardingRibbonValueSource")
            {
                return CreateRegistrations(typeof(Common.ViewModels.FluidOnBoarding.Ribbon.ForceHideFluidOnboardingRibbonValueSource), InstanceKind.Single, Owned.ByContainer, typeof(Common.ViewModels.FluidOnBoarding.Ribbon.IForceHideFluidOnboardingRibbonValueSource));
            }
            if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.IAmountOfForexTradesLast12MonthsTranslator")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.Translation.AmountOfForexTradesLast12MonthsTranslator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.ProfileManagement.Translation.IAmountOfForexTradesLast12MonthsTranslator));
            }
            if (serviceType.FullName == "Common.Domain.Repositories.ILazyLightSymbolRepository")
            {
                // The repository interface is in Common.Domain.Repositories and the implementation
                // is in Common.Infrastructure.Server.Symbol. Moving either type requires updating
                // the matching literal or typeof by hand.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.LazyLightSymbolRepository), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Repositories.ILazyLightSymbolRepository));
            }
            if (serviceType.FullName == "Common.Domain.Application.ITradeStatisticCacheFolderPathService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.FileManagement.TradeStatisticCacheFolderPathService), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Application.ITradeStatisticCacheFolderPathService));
            }
		    // Six comparisons are made before this return on a miss.
		    return EmptyArray;
        }

        /// <summary>
        /// Both names here are concrete classes, one Single and one PerDependency. An unknown name
        /// costs two comparisons.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations212(Type serviceType)
        {
            // This is requested by class, not by interface. It is Single and
            // container-owned.
            if (serviceType.FullName == "Mobile.Infrastructure.Services.PersistenceAutomaticSaveService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Services.PersistenceAutomaticSaveService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Services.PersistenceAutomaticSaveService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Help.CopyHelpViewModel")
            {
                // This is a concrete view model registered as itself. It is PerDependency and
                // externally owned.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Help.CopyHelpViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.Help.CopyHelpViewModel));
            }
		    // Reached on any name other than the two class names above.
		    return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations213(Type serviceType)
        {
            // The market-hours card factory is Single and container-owned.
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.ISymbolOverviewMarketHoursCardViewModelFactory")
            {
                return CreateRegistrations(typeof(Common.ViewModels.SymbolInfo.SymbolOverviewMarketHoursCardViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.ViewModels.SymbolInfo.ISymbolOverviewMarketHoursCardViewModelFactory));
            }
            if (serviceType.FullName == "Common.ViewModels.FluidOnBoarding.Ribbon.IUserForceHideFluidOnboardingRibbonService")
            {
                // The match is on IUserForceHideFluidOnboardingRibbonService, but the registration
                // is exposed as that interface and also as
                // IUserForceHideFluidOnboardingEventSource, the first type listed. A lookup by the
                // event-source interface name fails every comparison in this method.
                return CreateRegistrations(typeof(Common.ViewModels.FluidOnBoarding.Ribbon.UserForceHideFluidOnboardingRibbonEventSource), InstanceKind.Single, Owned.ByContainer, typeof(Common.ViewModels.FluidOnBoarding.Ribbon.IUserForceHideFluidOnboardingEventSource), typeof(Common.ViewModels.FluidOnBoarding.Ribbon.IUserForceHideFluidOnboardingRibbonService));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.Copy.ICopyAppOnceActivatedValueSource")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.Copy.CopyAppOnceActivatedValueSource), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Connection.Copy.ICopyAppOnceActivatedValueSource));
            }
            // The stake view-model factory is Single and container-owned.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.StakeControl.IStakeViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.SizeControl.StakeControl.StakeViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Controls.SizeControl.StakeControl.IStakeViewModelFactory));
            }
		    return EmptyArray;
        }

        /// <summary>
        /// This is the only method here with a single branch. Any other name returns EmptyArray
        /// after one comparison.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations214(Type serviceType)
        {
            // The strategy-provider details tabs provider is PerDependency and externally owned.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.IStrategyProviderDetailsTabsProvider")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.StrategyProviderDetailsTabsProvider), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.IStrategyProviderDetailsTabsProvider));
            }
		    return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations215(Type serviceType)
        {
            // Eight names are tested. The first five are Single, container-owned connection,
            // collection, loader and analytics providers, then come two PerDependency entries, and
            // the chain ends with the Single zoom service.
            if (serviceType.FullName == "Common.Infrastructure.Connection.ICIdAndServerConnectionsReadyObserver")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Connection.Ready.CIdAndServerConnectionsReadyObserver), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Connection.ICIdAndServerConnectionsReadyObserver));
            }
            if (serviceType.FullName == "Common.Infrastructure.Connection.Connections.Server.ITradingConnectionProxyProvider")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Connection.Connections.Server.TradingConnectionProxyProvider), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Connection.Connections.Server.ITradingConnectionProxyProvider));
            }
            if (serviceType.FullName == "Mobile.AlgoModel.Controllers.Indicators.IIndicatorGarbageCollection")
            {
                return CreateRegistrations(typeof(Mobile.AlgoModel.Controllers.Indicators.IndicatorGarbageCollection), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.AlgoModel.Controllers.Indicators.IIndicatorGarbageCollection));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Copy.Bootstrapper.ICopyFeatureLazyLoader")
            {
                // The interface is ICopyFeatureLazyLoader while the class is
                // CopyLazyFeatureLoader. The literal must copy the interface's FullName exactly,
                // because the comparison is ordinal and case-sensitive.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Bootstrapper.CopyLazyFeatureLoader), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Copy.Bootstrapper.ICopyFeatureLazyLoader));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.ITradingAccountPropertyProvider")
            {
                // An analytics property provider, registered as Single with Owned.ByContainer.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.TradingAccountPropertyProvider), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.ITradingAccountPropertyProvider));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Base.IDigitsInfoValueSource")
            {
                // This value source is PerDependency and externally owned, unlike the Single
                // providers above it.
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.Base.DigitsInfoValueSource), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Controls.Base.IDigitsInfoValueSource));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorRenkoTabViewModel")
            {
                // The Renko tab of the chart period selector is PerDependency and externally
                // owned.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Settings.Period.PeriodSelectorRenkoTabViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorRenkoTabViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IZoomService")
            {
                // The last name in this method. A zoom service match costs all eight comparisons,
                // the same as a miss.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Services.ZoomService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Services.IZoomService));
            }
		    return EmptyArray;
        }

        /// <summary>
        /// Eight branches mix Single services with PerDependency view models and a command. An
        /// unknown name costs all eight comparisons before EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations217(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.ValueSources.IIsLimitedRiskAccountEagerValueSource")
            {
                // The eager limited-risk-account value source is Single and container-owned.
                return CreateRegistrations(typeof(Common.Domain.ValueSources.IsLimitedRiskAccountEagerValueSource), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.ValueSources.IIsLimitedRiskAccountEagerValueSource));
            }
            if (serviceType.FullName == "Mobile.Domain.Protection.IPositionProtectionFactory")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Protection.PositionProtectionFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.Protection.IPositionProtectionFactory));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.IRequestWithBrokerIdInitializationService")
            {
                // The broker-id request initialization service is Single and container-owned.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.RequestWithBrokerIdInitializationService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Connection.IRequestWithBrokerIdInitializationService));
            }
            // A test-tool command registered as PerDependency and externally owned. Its lifetime
            // follows the same pairing as the view models.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.UIThreadPolicyViolation.IUIThreadPolicyViolationToggleCommand")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.UIThreadPolicyViolation.UIThreadPolicyViolationToggleCommand), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.TestTools.UIThreadPolicyViolation.IUIThreadPolicyViolationToggleCommand));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IPriceGraphVisibleMinMaxProvider")
            {
                // The visible min and max provider for the price graph is PerDependency, unlike
                // the Single zoom service registered elsewhere in this file.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Services.PriceGraphVisibleMinMaxProvider), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Chart.Services.IPriceGraphVisibleMinMaxProvider));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.ILotDefaultSizeService")
            {
                // The lot default size service is Single and container-owned, so one registration
                // serves every resolution of the interface name.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.LotDefaultSizeService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.ILotDefaultSizeService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.Timeline.INewsTimelineViewModel")
            {
                // Like the watchlist tab, it is exposed as the interface and as the concrete
                // NewsTimelineViewModel, but only the interface name reaches this branch.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.News.Timeline.NewsTimelineViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.News.Timeline.INewsTimelineViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.News.Timeline.NewsTimelineViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.IFollowersTabViewModel")
            {
                // The followers tab of the copy app is the last name in this method and is
                // PerDependency.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.FollowersTabViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.Followers.IFollowersTabViewModel));
            }
		    return EmptyArray;
        }

        /// <summary>
        /// Three branches: a Single factory, a PerDependency validator and a Single service. A miss
        /// costs three comparisons.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations218(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Symbols.SymbolStatus.ISymbolStatusHeavyValueSourceFactory")
            {
                // The heavy symbol-status value-source factory is Single and container-owned.
                return CreateRegistrations(typeof(Common.Domain.Symbols.SymbolStatus.SymbolStatusHeavyValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Symbols.SymbolStatus.ISymbolStatusHeavyValueSourceFactory));
            }
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.ICanStartCopyValidator")
            {
                // The copy-start validator is PerDependency and externally owned, unlike the
                // Single factory and service in this method.
                return CreateRegistrations(typeof(Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.CanStartCopyValidator), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.ICanStartCopyValidator));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.ActionSheet.ISelectedTargetService")
            {
                // The last branch in this file maps ISelectedTargetService to
                // SelectedTargetService as Single and container-owned.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.ActionSheet.SelectedTargetService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Targets.ActionSheet.ISelectedTargetService));
            }
		    // Any name not tested above, including names handled by other methods of this class,
		    // ends here.
		    return EmptyArray;
        }
    }
}
