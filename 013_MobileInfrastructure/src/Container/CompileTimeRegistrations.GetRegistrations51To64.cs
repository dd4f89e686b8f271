/*
 * Maps a requested service Type to its component registrations across the lookup methods
 * GetRegistrations51 to GetRegistrations64. Each method runs a chain of if tests on the type's
 * FullName. A match returns the result of CreateRegistrations, built from the implementation type,
 * an InstanceKind, an Owned value and one or more service types. When nothing matches, the method
 * returns EmptyArray. The methods are static and store nothing themselves, and nothing in them
 * picks which method is asked about a given type.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Mobile.Infrastructure.Tutorial;
using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates;
using Common.Domain.CId.EmailAlerts;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.TestTools.StartupPerformance;
using Mobile.ViewModels.TestTools.MemoryTraffic;
using Mobile.ViewModels.Targets.Trade;
using Mobile.ViewModels.Main.BalanceLine;
using Common.ViewModels.SymbolInfo.Providers.Size;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Indicators.DataSeries;
using Mobile.ViewModels.Chart.IndicatorList.Lines;
using Mobile.ViewModels.Chart.LazyLoading;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss;
using Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying;
using Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : Core.Container.Registry.ICompileTimeRegistrations
    {
        /// <summary>
        /// Each test compares serviceType.FullName with a literal using C# string ==, which is
        /// ordinal and case-sensitive, so the literal must spell namespace and name exactly. A null
        /// serviceType throws NullReferenceException at the first test. A type whose FullName is
        /// null equals no literal and falls through to EmptyArray. A type name passed to typeof
        /// follows a rename made in the compiler, but these literals do not, so the two must be
        /// kept in step by hand.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations51(Type serviceType)
        {
            // The key here is the concrete class, not an interface, so only a request for
            // InvokeActionInSeparateThreadService itself reaches this branch. The registration
            // lists IInvokeActionService and the class as its service types, with
            // InstanceKind.Single.
            if (serviceType.FullName == "Core.Framework.Extension.Implementation.Threading.InvokeActionInSeparateThreadService")
            {
                return CreateRegistrations(typeof(Core.Framework.Extension.Implementation.Threading.InvokeActionInSeparateThreadService), InstanceKind.Single, Owned.ByContainer, typeof(Core.Framework.Extension.Threading.IInvokeActionService), typeof(Core.Framework.Extension.Implementation.Threading.InvokeActionInSeparateThreadService));
            }

            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.INotNowTutorialState")
            {
                // In every branch of these lookups, PerDependency goes with Owned.Externally and
                // Single with Owned.ByContainer. Each request for this tutorial state builds a
                // new object that the requester owns, so no two holders share one state. A shared
                // instance is never owned by a requester, because other holders keep using it.
                return CreateRegistrations(typeof(NotNowTutorialState), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.INotNowTutorialState));
            }

            // The implementation is written by its short name and resolves through the using
            // directive for Mobile.ViewModels.TestTools.StartupPerformance, while the literal
            // repeats that namespace in full. Moving the interface means updating the literal, the
            // typeof and the using together.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.StartupPerformance.IPerformanceMeasureDetailsViewModel")
            {
                return CreateRegistrations(typeof(PerformanceMeasureDetailsViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.TestTools.StartupPerformance.IPerformanceMeasureDetailsViewModel));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Targets.Trade.ISubtitleValueSource")
            {
                // PerDependency and externally owned, so each requester gets its own
                // subtitle source.
                return CreateRegistrations(typeof(SubtitleValueSource), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Targets.Trade.ISubtitleValueSource));
            }

            // BalanceLineViewModel resolves through the using for
            // Mobile.ViewModels.Main.BalanceLine. Being PerDependency, each holder of
            // IBalanceLineViewModel gets a separate instance.
            if (serviceType.FullName == "Mobile.ViewModels.Main.BalanceLine.IBalanceLineViewModel")
            {
                return CreateRegistrations(typeof(BalanceLineViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Main.BalanceLine.IBalanceLineViewModel));
            }

            // A Common.ViewModels interface is served by a class from
            // Mobile.ViewModels.Localization, so the key namespace and the implementation
            // namespace differ. Only the interface name belongs in the literal.
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.Providers.Size.ISymbolSizePropertiesConfiguration")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Localization.MobileSymbolSizePropertiesConfiguration), InstanceKind.Single, Owned.ByContainer, typeof(Common.ViewModels.SymbolInfo.Providers.Size.ISymbolSizePropertiesConfiguration));
            }

            // Single and owned by the container, so one ChartFramePeriodPersistenceService answers
            // every request for this interface, unlike the PerDependency view models above it.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IChartFramePeriodPersistenceService")
            {
                return CreateRegistrations(typeof(ChartFramePeriodPersistenceService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.IChartFramePeriodPersistenceService));
            }

            // Each requester gets its own CurrentGslDistanceValueSource, resolved through the
            // using for the SymbolOverview value sources namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources.ICurrentGslDistanceValueSource")
            {
                return CreateRegistrations(typeof(CurrentGslDistanceValueSource), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources.ICurrentGslDistanceValueSource));
            }

            // FollowerViewModelFactory is Single, so all requesters share one factory even though
            // the view models it makes are not registered here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.IFollowerViewModelFactory")
            {
                return CreateRegistrations(typeof(FollowerViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.CopyApp.Followers.IFollowerViewModelFactory));
            }

            // Reached only when none of the nine tests above matched the FullName.
            return EmptyArray;
        }

        /// <summary>
        /// All four branches here are Single and owned by the container. A match therefore always
        /// yields a shared component, never a per-requester one.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations52(Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.ICryptoUnitQuestionTranslator")
            {
                // The interface and its implementation share the namespace
                // Common.Infrastructure.Server.ProfileManagement.Translation, and both are written
                // fully qualified because that namespace is not imported.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.Translation.CryptoUnitQuestionTranslator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.ProfileManagement.Translation.ICryptoUnitQuestionTranslator));
            }

            if (serviceType.FullName == "Common.Infrastructure.Server.Translators.INewsTranslator")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Translators.NewsTranslator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Translators.INewsTranslator));
            }

            if (serviceType.FullName == "Common.Domain.CId.EmailAlerts.IPriceAlertNotificationService")
            {
                // A Common.Domain interface is served by MobilePriceAlertNotificationService from
                // Mobile.Infrastructure.CId.Alerts. The using for Common.Domain.CId.EmailAlerts
                // does not shorten the literal, which must stay fully spelled.
                return CreateRegistrations(typeof(Mobile.Infrastructure.CId.Alerts.MobilePriceAlertNotificationService), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.CId.EmailAlerts.IPriceAlertNotificationService));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorItemViewModelFactory")
            {
                // PeriodSelectorItemViewModelFactory is named without a namespace and resolves
                // through the using for Mobile.ViewModels.Chart.Settings.Period.
                return CreateRegistrations(typeof(PeriodSelectorItemViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorItemViewModelFactory));
            }

            // Any other type, including one of the same short name in another namespace, returns
            // EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// Two branches here are Single and two are PerDependency. The kind is set per branch, not
        /// per method.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations53(Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.ValueSources.Profit.IProfitValuesFactory")
            {
                return CreateRegistrations(typeof(Common.ViewModels.ValueSources.Profit.ProfitValuesFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.ViewModels.ValueSources.Profit.IProfitValuesFactory));
            }

            if (serviceType.FullName == "Mobile.Domain.Tutorial.IGetPositionOrMoveToFinishedStateService")
            {
                // GetPositionOrMoveToFinishedStateService is written by its short name, so it must
                // resolve through one of the imported namespaces or this one. If another imported
                // namespace adds the same name, this line becomes ambiguous and no longer
                // compiles.
                return CreateRegistrations(typeof(GetPositionOrMoveToFinishedStateService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.Tutorial.IGetPositionOrMoveToFinishedStateService));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Services.Files.Adapters.IPickFileAdapter")
            {
                // PerDependency, so each requester receives a separate PickFileAdapter.
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.Files.Adapters.PickFileAdapter), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Services.Files.Adapters.IPickFileAdapter));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels.IStrategyProvidersViewModeSwitcherToolbarItemViewModel")
            {
                // The literal and the last typeof argument must name the same long interface path.
                // A typo in the string alone compiles and silently makes this branch unreachable.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels.StrategyProvidersViewModeSwitcherToolbarItemViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels.IStrategyProvidersViewModeSwitcherToolbarItemViewModel));
            }

            // Falls through to EmptyArray when none of the four names matched.
            return EmptyArray;
        }

        /// <summary>
        /// Of the five branches here, only the symbol overview details card is PerDependency. The
        /// rest are shared Single components.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations54(Type serviceType)
        {
            if (serviceType.FullName == "Core.Framework.Extension.Implementation.Threading.Timers.ITimerSessionFactory")
            {
                // TimerSessionFactory sits in the same namespace as its interface and is written
                // fully qualified.
                return CreateRegistrations(typeof(Core.Framework.Extension.Implementation.Threading.Timers.TimerSessionFactory), InstanceKind.Single, Owned.ByContainer, typeof(Core.Framework.Extension.Implementation.Threading.Timers.ITimerSessionFactory));
            }

            if (serviceType.FullName == "Common.ViewModels.ValueSources.Positions.ISymbolPositionsCountValueSourceFactory")
            {
                return CreateRegistrations(typeof(Common.ViewModels.ValueSources.Positions.SymbolPositionsCountValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.ViewModels.ValueSources.Positions.ISymbolPositionsCountValueSourceFactory));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Collections.IExpandableCollectionAdapterFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Collections.ExpandableCollectionAdapterFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Collections.IExpandableCollectionAdapterFactory));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details.ISymbolOverviewDetailsCardViewModel")
            {
                // The details card view model is PerDependency, so each holder gets its own card
                // instance rather than the shared one a Single would give.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details.SymbolOverviewDetailsCardViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details.ISymbolOverviewDetailsCardViewModel));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services.IMarketDepthCollectionUpdateService")
            {
                // MarketDepthCollectionUpdateService is Single and container-owned, so one
                // instance serves every request for this interface.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services.MarketDepthCollectionUpdateService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services.IMarketDepthCollectionUpdateService));
            }

            // Returns EmptyArray for any type not named above.
            return EmptyArray;
        }

        /// <summary>
        /// Two Single branches and one PerDependency branch. The factory at the end differs from
        /// the two before it.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations55(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Pushes.Messages.IPushTranslator")
            {
                // The implementation lives one namespace deeper, in Messages.Notifications, than
                // the IPushTranslator interface it is registered under.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Pushes.Messages.Notifications.PushTranslator), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Pushes.Messages.IPushTranslator));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistItemViewModelFactory")
            {
                // WatchlistItemViewModelFactory is Single, so all watchlists share one factory
                // instance.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.WatchlistItemViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistItemViewModelFactory));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit.ITakeProfitMinDistanceValueSourceFactory")
            {
                // Unlike most factories in these lookups, this one is PerDependency and externally
                // owned, so each requester gets its own factory instead of a shared one.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit.TakeProfitMinDistanceValueSourceFactory), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit.ITakeProfitMinDistanceValueSourceFactory));
            }

            // Returns EmptyArray when none of the three names matched.
            return EmptyArray;
        }

        /// <summary>
        /// Mixes one Single branch with three PerDependency branches.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations56(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Assets.DepositAsset.IDepositToUsdExchangerProvider")
            {
                // The exchanger provider is PerDependency and externally owned, so each
                // requester gets its own provider and nothing is shared between requesters.
                return CreateRegistrations(typeof(Common.Domain.Assets.DepositAsset.DepositToUsdExchangerProvider), InstanceKind.PerDependency, Owned.Externally, typeof(Common.Domain.Assets.DepositAsset.IDepositToUsdExchangerProvider));
            }

            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IThankYouForFillingKycTutorialState")
            {
                // The tutorial state class comes from Mobile.Infrastructure while its interface
                // lives in Mobile.Domain, so the literal uses the Domain namespace.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.ThankYouForFillingKycTutorialState), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IThankYouForFillingKycTutorialState));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard.IStandardColorSelectionService")
            {
                // StandardColorSelectionService is Single, so every color picker request shares
                // one instance.
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard.StandardColorSelectionService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard.IStandardColorSelectionService));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss.ISetEquityStopLossCommand")
            {
                // SetEquityStopLossCommand resolves through the using for
                // Followers.SetEquityStopLoss. Being PerDependency, each holder gets its own
                // command object.
                return CreateRegistrations(typeof(SetEquityStopLossCommand), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss.ISetEquityStopLossCommand));
            }

            // Returns EmptyArray for unmatched types.
            return EmptyArray;
        }

        /// <summary>
        /// One Single service and two PerDependency components.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations57(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Trade.Calculations.IProfitCalculationService")
            {
                // The implementation class name ends in Implementation while the literal names the
                // interface. Only the interface name serves as the lookup key.
                return CreateRegistrations(typeof(Common.Domain.Trade.Calculations.ProfitCalculationServiceImplementation), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Trade.Calculations.IProfitCalculationService));
            }

            if (serviceType.FullName == "Mobile.ViewModels.TestTools.MemoryTraffic.IMemoryTrafficAllocationDetailsViewModel")
            {
                // MemoryTrafficAllocationDetailsViewModel resolves through the
                // TestTools.MemoryTraffic using, and each requester gets a new one.
                return CreateRegistrations(typeof(MemoryTrafficAllocationDetailsViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.TestTools.MemoryTraffic.IMemoryTrafficAllocationDetailsViewModel));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Navigation.IMenuItemsObservableCollection")
            {
                // PerDependency, so each holder of IMenuItemsObservableCollection works on its own
                // collection, and changes to one are not seen through another.
                return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.MenuItemsObservableCollection), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Navigation.IMenuItemsObservableCollection));
            }

            // Returns EmptyArray when nothing matched.
            return EmptyArray;
        }

        /// <summary>
        /// One Single factory and two PerDependency view models.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations58(Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.LightSymbols.IRepositoryItemByKeyMapFactory")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.LightSymbols.RepositoryItemByKeyMapFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Symbol.LightSymbols.IRepositoryItemByKeyMapFactory));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.IIsPeriodSeparatorsVisibleViewModel")
            {
                // IsPeriodSeparatorsVisibleViewModel resolves through the using for
                // Mobile.ViewModels.Chart.Panels.
                return CreateRegistrations(typeof(IsPeriodSeparatorsVisibleViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Chart.Panels.IIsPeriodSeparatorsVisibleViewModel));
            }

            // The key and the only service type are both the concrete class
            // ElronexManageAccountsViewModel. A request by any interface does not reach this
            // branch.
            if (serviceType.FullName == "Mobile.ViewModels.Accounts.ElronexManageAccountsViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.ElronexManageAccountsViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Accounts.ElronexManageAccountsViewModel));
            }

            // Returns EmptyArray when none of the three names matched.
            return EmptyArray;
        }

        /// <summary>
        /// This lookup holds the most branches in this group, seven, mixing Single and
        /// PerDependency.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations59(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Protection.StopLoss.IStopLossStateValueSource")
            {
                // PerDependency and externally owned, so each requester gets its own
                // stop-loss state source rather than a shared one.
                return CreateRegistrations(typeof(Common.Domain.Protection.StopLoss.StopLossStateValueSource), InstanceKind.PerDependency, Owned.Externally, typeof(Common.Domain.Protection.StopLoss.IStopLossStateValueSource));
            }

            if (serviceType.FullName == "Common.Domain.Connection.Logging.SslCertificateErrorLogger")
            {
                // SslCertificateErrorLogger is keyed and registered under its own class name, as
                // Single, with no interface involved.
                return CreateRegistrations(typeof(Common.Domain.Connection.Logging.SslCertificateErrorLogger), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Connection.Logging.SslCertificateErrorLogger));
            }

            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IOneStepAwayFromTradingLiveTutorialState")
            {
                // PerDependency and externally owned like the other tutorial states, so each
                // request builds a fresh state.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.OneStepAwayFromTradingLiveTutorialState), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IOneStepAwayFromTradingLiveTutorialState));
            }

            if (serviceType.FullName == "Mobile.Infrastructure.DeepLinks.IStartupDeeplinkAccountHandler")
            {
                // StartupDeeplinkAccountHandler is Single and container-owned, so one handler
                // serves all requests.
                return CreateRegistrations(typeof(Mobile.Infrastructure.DeepLinks.StartupDeeplinkAccountHandler), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.DeepLinks.IStartupDeeplinkAccountHandler));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.Lines.ILineStyleParameterViewModelFactory")
            {
                // LineStyleParameterViewModelFactory resolves through the using for
                // Chart.IndicatorList.Lines.
                return CreateRegistrations(typeof(LineStyleParameterViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.IndicatorList.Lines.ILineStyleParameterViewModelFactory));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Tool.Formatter.IPriceDistanceFormatterFactory")
            {
                // PriceDistanceFormatterFactory is written fully qualified because the
                // Crosshair.Tool.Formatter namespace is not imported.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Crosshair.Tool.Formatter.PriceDistanceFormatterFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Crosshair.Tool.Formatter.IPriceDistanceFormatterFactory));
            }

            // The key is the class name StopCopyingViewModel, not IStopCopyingViewModel. Only a
            // request for the class reaches this branch.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying.StopCopyingViewModel")
            {
                // The interface and the class are both passed as service types for one
                // PerDependency, externally owned component, so each request builds a fresh view
                // model exposed under both types.
                return CreateRegistrations(typeof(StopCopyingViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying.IStopCopyingViewModel), typeof(StopCopyingViewModel));
            }

            // Returns EmptyArray when none of the seven names matched.
            return EmptyArray;
        }

        /// <summary>
        /// Six branches here. Only the last, the viewport adapter, is PerDependency.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations60(Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.ProfileManagement.IKycSettingsProvider")
            {
                // A Common.Domain interface is served by a class from
                // Common.Infrastructure.Server.ProfileManagement. The literal uses the Domain
                // name.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.KycSettingsProvider), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.ProfileManagement.IKycSettingsProvider));
            }

            if (serviceType.FullName == "Common.Domain.Chart.IGetTickDataViaTcpProvider")
            {
                // GetTickDataViaTcpProvider comes from the ChartSource.Ticks namespace, while its
                // interface is in Common.Domain.Chart.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ChartSource.Ticks.GetTickDataViaTcpProvider), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Chart.IGetTickDataViaTcpProvider));
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Tutorial.IUIThreadTutorialAvailabilityValueSource")
            {
                // UIThreadTutorialAvailabilityValueSource is named without a namespace and
                // resolves through the imports. It is Single, so all requesters read one source.
                return CreateRegistrations(typeof(UIThreadTutorialAvailabilityValueSource), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Tutorial.IUIThreadTutorialAvailabilityValueSource));
            }

            if (serviceType.FullName == "Common.Infrastructure.Server.Trendbars.ITrendBarsCachePathService")
            {
                // A Common.Infrastructure interface is served by the mobile
                // TrendBarsCachePathService from FileManagement.
                return CreateRegistrations(typeof(Mobile.Infrastructure.FileManagement.TrendBarsCachePathService), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Trendbars.ITrendBarsCachePathService));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Analytic.Events.IKycScreenSubmittedEventSource")
            {
                // The event source implementation is in
                // Mobile.Infrastructure.Analytic.EventSources, while its interface is in
                // Mobile.ViewModels.Analytic.Events.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.EventSources.KycScreenSubmittedEventSource), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Analytic.Events.IKycScreenSubmittedEventSource));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.LazyLoading.IMobileViewPortForExtraDownloaderAdapter")
            {
                // MobileViewPortForExtraDownloaderAdapter resolves through the Chart.LazyLoading
                // using. Each requester gets its own adapter.
                return CreateRegistrations(typeof(MobileViewPortForExtraDownloaderAdapter), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Chart.LazyLoading.IMobileViewPortForExtraDownloaderAdapter));
            }

            // Returns EmptyArray for any other type.
            return EmptyArray;
        }

        /// <summary>
        /// Both branches register Single factories owned by the container.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations61(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.ViewModels.Tutorial.ITutorialViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Tutorial.TutorialViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Tutorial.ITutorialViewModelFactory));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Tool.ICrosshairToolPanelViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Crosshair.Tool.CrosshairToolPanelViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Crosshair.Tool.ICrosshairToolPanelViewModelFactory));
            }

            // Returns EmptyArray when neither name matched.
            return EmptyArray;
        }

        /// <summary>
        /// Five branches, with the sentiment and menu-item view models per requester and the three
        /// in between shared.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations62(Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.Sentiments.ISymbolSentimentViewModel")
            {
                // PerDependency and externally owned, so each symbol screen gets its own
                // sentiment view model.
                return CreateRegistrations(typeof(Common.ViewModels.Sentiments.SymbolSentimentViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Common.ViewModels.Sentiments.ISymbolSentimentViewModel));
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Connection.ILoginScreenTypesProvider")
            {
                // LoginScreenTypesProvider is Single, so one instance serves every request.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.LoginScreenTypesProvider), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Connection.ILoginScreenTypesProvider));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Navigation.IConfirmApplicationExitService")
            {
                // ConfirmApplicationExitService is Single and container-owned.
                return CreateRegistrations(typeof(Mobile.ViewModels.Navigation.ConfirmApplicationExitService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Navigation.IConfirmApplicationExitService));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.DataSeries.IIndicatorDataSeriesSynchronizationServiceFactory")
            {
                // IndicatorDataSeriesSynchronizationServiceFactory resolves through the using for
                // Chart.Panels.Indicators.DataSeries.
                return CreateRegistrations(typeof(IndicatorDataSeriesSynchronizationServiceFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Panels.Indicators.DataSeries.IIndicatorDataSeriesSynchronizationServiceFactory));
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems.IAddFundsMenuItemViewModel")
            {
                // AddFundsMenuItemViewModel resolves through the ActionMenu.MenuItems using, and
                // each requester gets a new instance.
                return CreateRegistrations(typeof(AddFundsMenuItemViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems.IAddFundsMenuItemViewModel));
            }

            // Returns EmptyArray when none of the five names matched.
            return EmptyArray;
        }

        /// <summary>
        /// A single test here. Every other type yields EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations63(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder.INewPendingOrderStopLossViewModelFactory")
            {
                // PerDependency and externally owned like the take-profit factory: every
                // request for the pending-order stop-loss factory builds a separate
                // instance.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder.NewPendingOrderStopLossViewModelFactory), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder.INewPendingOrderStopLossViewModelFactory));
            }

            return EmptyArray;
        }

        /// <summary>
        /// All three branches here are Single and owned by the container.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations64(Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.IFinancialCommitmentsQuestionTranslator")
            {
                // The translator shares its namespace with its interface and is written fully
                // qualified.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.Translation.FinancialCommitmentsQuestionTranslator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.ProfileManagement.Translation.IFinancialCommitmentsQuestionTranslator));
            }

            if (serviceType.FullName == "Common.Domain.Repositories.Collections.Sorting.ISortedRepositoryItemsCollectionFactory")
            {
                // A Common.Domain interface is served by SortedRepositoryItemsCollectionFactory
                // from Mobile.Domain, so the key and implementation namespaces differ.
                return CreateRegistrations(typeof(Mobile.Domain.Repositories.Collections.Sorting.SortedRepositoryItemsCollectionFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Repositories.Collections.Sorting.ISortedRepositoryItemsCollectionFactory));
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Services.IIgnoreCertificateValidationService")
            {
                // IgnoreCertificateValidationService is written by its short name and resolves
                // through the imported or enclosing namespaces.
                return CreateRegistrations(typeof(IgnoreCertificateValidationService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Services.IIgnoreCertificateValidationService));
            }

            // Returns EmptyArray when none of the three names matched.
            return EmptyArray;
        }
    }
}
