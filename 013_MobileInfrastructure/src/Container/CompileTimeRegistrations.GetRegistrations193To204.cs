/*
 * Maps a requested service type to the registrations that build it. The work is split across
 * twelve private static methods, and each one tests a short, fixed list of keys. Each method
 * compares the request's FullName against its keys in turn. On the first match it passes four
 * things to CreateRegistrations: the type to construct, an InstanceKind, an Owned value, and the
 * array of service types that registration answers for. A request that matches no key gets
 * EmptyArray. The methods read only their argument and these shared members and keep nothing
 * between calls, so they do not depend on being called in any order.
 */
namespace Mobile.Infrastructure.Container
{
    #region Using directives

    using System;

    using Core.Container.Attributes;
    using Core.Container.Build;
    using Core.Container.Registry;

    #endregion

    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Returns the registrations built by the first branch whose key equals the requested
        /// service type. Every branch shown in this group tests a different key, so their order
        /// does not change the result. A second branch for a key already listed would never be
        /// reached. In all the entries shown, PerDependency always comes with Owned.Externally,
        /// while Single and PerLifetimeScope always come with Owned.ByContainer. A new entry that
        /// breaks that pairing would be the only one of its kind here.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations193(Type serviceType)
        {
            // Matching compares FullName strings, not Type identity. A type with the same
            // namespace and name loaded from another assembly or load context also matches. A null
            // serviceType throws NullReferenceException here. A type whose FullName is null, such
            // as a generic type parameter, never equals any key and falls through to EmptyArray.
            if (serviceType.FullName == typeof(global::Common.Domain.Time.ITimeService).FullName)
            {
                // Single with Owned.ByContainer: one app-wide TimeService that requesters use but
                // do not own.
                return CreateRegistrations(
                    typeof(global::Common.Infrastructure.Services.TimeService),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Common.Domain.Time.ITimeService)});
            }

            // The string == used in every test compares by value, ordinally and case-sensitively.
            // For example, a type named IConnectionStateTransition in the same namespace but under
            // different letter case would not match this key.
            if (serviceType.FullName == typeof(global::Common.Infrastructure.Connection.Managers.StateMachine.IConnectionStateTransition).FullName)
            {
                // PerDependency with Owned.Externally: every resolution produces its own
                // ConnectionStateTransition, and that instance is handed over as owned by the
                // requester.
                return CreateRegistrations(
                    typeof(global::Common.Infrastructure.Connection.Managers.StateMachine.ConnectionStateTransition),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Common.Infrastructure.Connection.Managers.StateMachine.IConnectionStateTransition)});
            }

            // A request for the concrete AssetEconomicCalendarCachingRepositoryFactory does not
            // reach this branch. Only the interface is used as the key and listed in the array.
            if (serviceType.FullName == typeof(global::Common.Infrastructure.Server.EconomicCalendar.Repositories.Cache.IAssetEconomicCalendarCachingRepositoryFactory).FullName)
            {
                // Every call in these methods passes its arguments in the same order: the
                // implementation to construct, the InstanceKind, the Owned value, and then the
                // array of service types.
                return CreateRegistrations(
                    typeof(global::Common.Infrastructure.Server.EconomicCalendar.Repositories.Cache.AssetEconomicCalendarCachingRepositoryFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Common.Infrastructure.Server.EconomicCalendar.Repositories.Cache.IAssetEconomicCalendarCachingRepositoryFactory)});
            }

            // The key and the single array entry are the same interface, so only a request for
            // exactly that interface reaches this registration.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.ValueSources.Threading.IUIThreadValueSourceFactory).FullName)
            {
                // The implementation sits in the same Threading namespace as its interface. The
                // key test does not rely on that, because it compares only the requested type's
                // name.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.ValueSources.Threading.UIThreadValueSourceFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.ViewModels.ValueSources.Threading.IUIThreadValueSourceFactory)});
            }

            // A match here returns before the remaining three checks run, so the later branches
            // never see a request for this interface.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Main.ILifeTimeScopeCloseScreenService).FullName)
            {
                // PerLifetimeScope: each scope gets one instance, and a different scope gets its
                // own. Owned.ByContainer leaves the requester without ownership of it.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Main.LifeTimeScopeCloseScreenService),
                    InstanceKind.PerLifetimeScope,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.ViewModels.Main.ILifeTimeScopeCloseScreenService)});
            }

            // Asking for ViewPortControllerFactory by its class name finds no key in this method,
            // because only the interface is tested.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Chart.IViewPortControllerFactory).FullName)
            {
                // One ViewPortControllerFactory per lifetime scope, as with the close-screen
                // service above. These are the only two per-scope entries in the groups shown.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Chart.ViewPortControllerFactory),
                    InstanceKind.PerLifetimeScope,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.ViewModels.Chart.IViewPortControllerFactory)});
            }

            // Only the concrete TradeAppViewModel is tested as the key, while the array lists
            // ITradeAppViewModel first and the concrete class second. MainPriceAlertsTabViewModel
            // and MainOrdersTabViewModel follow the same shape. ReferralShareLinkViewModel and
            // SubscribedSymbolStatesProvider list the same pair but are keyed on the interface
            // instead.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Apps.TradeApp.TradeTabs.TradeAppViewModel).FullName)
            {
                // Worked case: a request for ITradeAppViewModel has a FullName ending in
                // ITradeAppViewModel. That name equals none of the eight keys, including this one,
                // which ends in TradeAppViewModel. This method therefore returns EmptyArray for
                // it, even though the array below names it first.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Apps.TradeApp.TradeTabs.TradeAppViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.ViewModels.Apps.TradeApp.TradeTabs.ITradeAppViewModel),
                        typeof(global::Mobile.ViewModels.Apps.TradeApp.TradeTabs.TradeAppViewModel)});
            }

            // This is the last of the eight keys in this group. A request that gets past this test
            // has failed every comparison.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Apps.ChatApp.Attachments.IChatAttachmentCommand).FullName)
            {
                // This uses the same PerDependency and Owned.Externally pair as the
                // IConnectionStateTransition entry earlier in this method.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Apps.ChatApp.Attachments.ChatAttachmentCommand),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.ViewModels.Apps.ChatApp.Attachments.IChatAttachmentCommand)});
            }

            // When no key in this group matches, the method returns EmptyArray instead of
            // throwing. An unknown type is therefore not an error at this level.
            return EmptyArray;
        }

        /// <summary>
        /// Runs the same first-match lookup as the method above over five other keys. It shares no
        /// state with that method and does not depend on it having run.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations194(Type serviceType)
        {
            // The key, the implementation and the sole service type all sit in
            // Common.Domain.Account.
            if (serviceType.FullName == typeof(global::Common.Domain.Account.IEnabledAccountService).FullName)
            {
                // This is a Single service registered under its interface only. A request for
                // EnabledAccountService by its class name falls through to EmptyArray.
                return CreateRegistrations(
                    typeof(global::Common.Domain.Account.EnabledAccountService),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Common.Domain.Account.IEnabledAccountService)});
            }

            // A request for the concrete PlantStatusRequestService finds no key in this method.
            // Only the domain interface is tested, and only the interface is listed.
            if (serviceType.FullName == typeof(global::Mobile.Domain.Copy.PlantStatuses.IPlantStatusRequestService).FullName)
            {
                // The key is in a domain namespace, while the implementation comes from the
                // infrastructure namespace. The key test only needs the requested service type to
                // match, so the two may live in different namespaces.
                return CreateRegistrations(
                    typeof(global::Mobile.Infrastructure.Copy.PlantStatuses.PlantStatusRequestService),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.Domain.Copy.PlantStatuses.IPlantStatusRequestService)});
            }

            // Here too the interface and the implementation come from different namespaces. The
            // comparison sees only the interface's full name.
            if (serviceType.FullName == typeof(global::Mobile.Domain.Kyc.IKycProfileDepositAvailabilityValueSource).FullName)
            {
                // The domain interface is backed by a class from the view-model namespace. It is
                // registered as Single, so one instance serves every requester.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Kyc.KycProfileDepositAvailabilityValueSource),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.Domain.Kyc.IKycProfileDepositAvailabilityValueSource)});
            }

            // This entry is keyed on the concrete view model, as TradeAppViewModel is. A request
            // for IMainPriceAlertsTabViewModel gets EmptyArray here, even though the array lists
            // that interface first.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Apps.TradeApp.PriceAlerts.MainPriceAlertsTabViewModel).FullName)
            {
                // Two service types share this one PerDependency registration: the interface and
                // the class itself.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Apps.TradeApp.PriceAlerts.MainPriceAlertsTabViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IMainPriceAlertsTabViewModel),
                        typeof(global::Mobile.ViewModels.Apps.TradeApp.PriceAlerts.MainPriceAlertsTabViewModel)});
            }

            // Most factory keys in these groups use Single, and IViewPortControllerFactory uses
            // PerLifetimeScope. This factory instead takes the PerDependency and Owned.Externally
            // pair used by the view models.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Apps.TradeApp.Autochartists.Details.IAutochartistDetailsViewModelFactory).FullName)
            {
                // The implementation comes from the same Details namespace as the interface that
                // keys it.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Apps.TradeApp.Autochartists.Details.AutochartistDetailsViewModelFactory),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.ViewModels.Apps.TradeApp.Autochartists.Details.IAutochartistDetailsViewModelFactory)});
            }

            // When none of the five keys above match, the method falls through to EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// Has three keys. Two of its entries list a second service type that is not a key, so a
        /// request for that second type gets EmptyArray from this method.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations195(Type serviceType)
        {
            // The array adds the concrete VisibleLinkedAccountRepository beside the key interface.
            // A request naming that class still falls through, because its FullName is never
            // compared.
            if (serviceType.FullName == typeof(global::Common.Domain.Repositories.Account.IVisibleLinkedAccountRepository).FullName)
            {
                // This is one CreateRegistrations call with a two-entry array, registered as
                // Single with Owned.ByContainer.
                return CreateRegistrations(
                    typeof(global::Common.Domain.Repositories.Account.VisibleLinkedAccountRepository),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Common.Domain.Repositories.Account.IVisibleLinkedAccountRepository),
                        typeof(global::Common.Domain.Repositories.Account.VisibleLinkedAccountRepository)});
            }

            // The lookup key is the listener interface, but the implementation is
            // SymbolSizePropertiesProvider, and the array also lists
            // ISymbolSizePropertiesProvider. The key test and the service-type array are
            // independent of each other. A type can appear in the array without being the key of
            // this branch, and a key need not share a name with its implementation.
            if (serviceType.FullName == typeof(global::Common.ViewModels.Services.AssetClass.ITradingModeChangedListener).FullName)
            {
                // Worked case: a request for ISymbolSizePropertiesProvider is compared against
                // IVisibleLinkedAccountRepository, ITradingModeChangedListener and
                // ISetEquityStopLossViewModelValidator. It matches none of them and receives
                // EmptyArray from this method.
                return CreateRegistrations(
                    typeof(global::Common.ViewModels.SymbolInfo.Providers.Size.SymbolSizePropertiesProvider),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Common.ViewModels.SymbolInfo.Providers.Size.ISymbolSizePropertiesProvider),
                        typeof(global::Common.ViewModels.Services.AssetClass.ITradingModeChangedListener)});
            }

            // This validator uses PerDependency with Owned.Externally.
            // PendingOrderExpiryViewModelValidator in a later group is Single instead, so the
            // validators here do not share one lifetime.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss.ISetEquityStopLossViewModelValidator).FullName)
            {
                // Each match returns a fresh CreateRegistrations result. No registration array is
                // cached in this method.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss.SetEquityStopLossViewModelValidator),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss.ISetEquityStopLossViewModelValidator)});
            }

            // When none of the three keys above match, the method falls through to EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// Has six keys, mixing Single services and PerDependency view models. As elsewhere, the
        /// first key whose FullName is equal decides the result.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations196(Type serviceType)
        {
            // The key is the domain interface, yet the array names ICIdLoginPersistenceManager as
            // well. One Single registration of CIdLoginPersistenceManager therefore covers both
            // service types.
            if (serviceType.FullName == typeof(global::Common.Domain.CId.Authentication.ICIdLoginPersistenceService).FullName)
            {
                // A request for ICIdLoginPersistenceManager is not a key in any method shown. It
                // gets EmptyArray here, even though the array lists it first.
                return CreateRegistrations(
                    typeof(global::Common.Infrastructure.Server.Connection.CId.CIdLoginPersistenceManager),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Common.Infrastructure.Server.Connection.CId.ICIdLoginPersistenceManager),
                        typeof(global::Common.Domain.CId.Authentication.ICIdLoginPersistenceService)});
            }

            // The key and the sole service type are the same interface, and FinalSectionViewModel
            // sits in the same Final namespace.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Kyc.Sections.Final.IFinalSectionViewModel).FullName)
            {
                // This is a per-request view model, so it takes the PerDependency and
                // Owned.Externally pair.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Kyc.Sections.Final.FinalSectionViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.ViewModels.Kyc.Sections.Final.IFinalSectionViewModel)});
            }

            // This is keyed on the interface only. Requesting DailyChangeValueSourceViewModel by
            // class misses every key in this method.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.DailyChange.IDailyChangeValueSourceViewModel).FullName)
            {
                // The implementation comes from the same DailyChange namespace as its interface.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.DailyChange.DailyChangeValueSourceViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.ViewModels.DailyChange.IDailyChangeValueSourceViewModel)});
            }

            // The pending-order view model has the interface as both its key and its single listed
            // service type.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Chart.Trades.PendingOrders.IChartPendingOrderViewModel).FullName)
            {
                // This entry takes the same per-request pairing as the other view models in this
                // method.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Chart.Trades.PendingOrders.ChartPendingOrderViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.ViewModels.Chart.Trades.PendingOrders.IChartPendingOrderViewModel)});
            }

            // This factory key takes Single with Owned.ByContainer, which is the usual pairing for
            // factories in these groups.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Blotter.Filter.IBlotterFilterUpdatingServiceFactory).FullName)
            {
                // Only the interface is listed, so no second service type is covered by this
                // registration.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Blotter.Filter.BlotterFilterUpdatingServiceFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.ViewModels.Blotter.Filter.IBlotterFilterUpdatingServiceFactory)});
            }

            // A format service kept as Single. It is the sixth and last key tested in this method.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Apps.TradeApp.History.IDealSizeFormatService).FullName)
            {
                // The implementation lives in the History namespace beside its interface.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Apps.TradeApp.History.DealSizeFormatService),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.ViewModels.Apps.TradeApp.History.IDealSizeFormatService)});
            }

            // This return is reached only after all six comparisons above fail.
            return EmptyArray;
        }

        /// <summary>
        /// Has five keys. Every entry in this method uses PerDependency with Owned.Externally, so
        /// any match here yields that per-request pair.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations197(Type serviceType)
        {
            // This is a controller rather than a view model, but it is registered with the same
            // PerDependency pair as the view models in this method.
            if (serviceType.FullName == typeof(global::Mobile.AlgoModel.Controllers.IBigLogController).FullName)
            {
                // The implementation is in Mobile.AlgoModel.Controllers, the same namespace as its
                // interface.
                return CreateRegistrations(
                    typeof(global::Mobile.AlgoModel.Controllers.BigLogController),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.AlgoModel.Controllers.IBigLogController)});
            }

            // Keyed on the interface, but the array also covers the concrete class, so this
            // registration spans both service types.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferralShareLinkViewModel).FullName)
            {
                // TradeAppViewModel is keyed on its class, while this pair is keyed on the
                // interface. A request for ReferralShareLinkViewModel by class therefore gets
                // EmptyArray from this method.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferralShareLinkViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferralShareLinkViewModel),
                        typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferralShareLinkViewModel)});
            }

            // This key is tested only after the two above have failed. Its order does not matter,
            // because every key in this method is different.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorRangeTabViewModel).FullName)
            {
                // The interface is the sole service type, so no concrete-class request is covered.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Chart.Settings.Period.PeriodSelectorRangeTabViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorRangeTabViewModel)});
            }

            // A drawing view model registered per request, with the interface as its only service
            // type.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Chart.Drawings.IDrawingViewModel).FullName)
            {
                // The implementation sits in Chart.Drawings beside IDrawingViewModel.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.ViewModels.Chart.Drawings.IDrawingViewModel)});
            }

            // This is the fifth and last key in this method. A request that misses it falls to
            // EmptyArray.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop.INewStopPendingOrderTabViewModel).FullName)
            {
                // This follows the same per-request pairing as the other four entries in this
                // method.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop.NewStopPendingOrderTabViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop.INewStopPendingOrderTabViewModel)});
            }

            // This return is reached only when none of the five keys match.
            return EmptyArray;
        }

        /// <summary>
        /// Has four keys: three Single services and one PerDependency view model.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations198(Type serviceType)
        {
            // A repository loader keyed on its interface and kept as Single.
            if (serviceType.FullName == typeof(global::Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IFavoriteStrategyProviderLoader).FullName)
            {
                // The implementation sits in the same StrategyProviders namespace as its
                // interface.
                return CreateRegistrations(
                    typeof(global::Mobile.Infrastructure.Repositories.Copy.StrategyProviders.FavoriteStrategyProviderLoader),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IFavoriteStrategyProviderLoader)});
            }

            // This service comes from the Instrumentation namespace and is registered as Single
            // under its interface only.
            if (serviceType.FullName == typeof(global::Mobile.Infrastructure.Instrumentation.ICleanupFileCachesAfterInstallService).FullName)
            {
                // Only the interface is listed, so a request for
                // CleanupFileCachesAfterInstallService by class misses here.
                return CreateRegistrations(
                    typeof(global::Mobile.Infrastructure.Instrumentation.CleanupFileCachesAfterInstallService),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.Infrastructure.Instrumentation.ICleanupFileCachesAfterInstallService)});
            }

            // A navigation service registered as Single with Owned.ByContainer.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Navigation.IFundsManagementBackStackService).FullName)
            {
                // The implementation is FundsManagementBackStackService in
                // Mobile.ViewModels.Navigation.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Navigation.FundsManagementBackStackService),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.ViewModels.Navigation.IFundsManagementBackStackService)});
            }

            // This is the only PerDependency entry in this method.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Blotter.Items.Autochartist.IBlotterAutochartistDetailsViewModel).FullName)
            {
                // The per-request pair Owned.Externally goes with PerDependency, as in the other
                // view-model entries.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Blotter.Items.Autochartist.BlotterAutochartistDetailsViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.ViewModels.Blotter.Items.Autochartist.IBlotterAutochartistDetailsViewModel)});
            }

            // This return is reached after all four comparisons fail.
            return EmptyArray;
        }

        /// <summary>
        /// Has four keys. The last is keyed on a concrete view model, as TradeAppViewModel and
        /// MainPriceAlertsTabViewModel are.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations199(Type serviceType)
        {
            // The interface and the implementation share Common.Domain.Symbols.Exchangers, the
            // namespace of IDeferExchangerFactory in the last group.
            if (serviceType.FullName == typeof(global::Common.Domain.Symbols.Exchangers.IExchangerAsyncManager).FullName)
            {
                // This is a Single entry with one service type.
                return CreateRegistrations(
                    typeof(global::Common.Domain.Symbols.Exchangers.ExchangerAsyncManager),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Common.Domain.Symbols.Exchangers.IExchangerAsyncManager)});
            }

            // A factory key with the Single and Owned.ByContainer pairing.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Settings.Alerts.IMarginCallAlertViewModelFactory).FullName)
            {
                // The implementation sits beside its interface in Settings.Alerts.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Settings.Alerts.MarginCallAlertViewModelFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.ViewModels.Settings.Alerts.IMarginCallAlertViewModelFactory)});
            }

            // A protection-details factory, also Single, keyed on its interface.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Chart.Trades.PendingOrders.Protection.IPendingOrderProtectionDetailsViewModelFactory).FullName)
            {
                // Only the interface appears in the array.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Chart.Trades.PendingOrders.Protection.PendingOrderProtectionDetailsViewModelFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.ViewModels.Chart.Trades.PendingOrders.Protection.IPendingOrderProtectionDetailsViewModelFactory)});
            }

            // Worked case: a request for IMainOrdersTabViewModel compares unequal to this key,
            // which ends in MainOrdersTabViewModel. It falls through to EmptyArray.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.MainOrdersTabViewModel).FullName)
            {
                // The array covers both the interface and the class under one PerDependency
                // registration.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.MainOrdersTabViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.IMainOrdersTabViewModel),
                        typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.MainOrdersTabViewModel)});
            }

            // This return is reached after the four comparisons fail.
            return EmptyArray;
        }

        /// <summary>
        /// Has three keys: one PerDependency tutorial state and two Single entries.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations200(Type serviceType)
        {
            // Each request gets a fresh tutorial state, owned by whoever resolved it.
            if (serviceType.FullName == typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.IEnjoyTradingExperienceTutorialState).FullName)
            {
                // The key comes from Mobile.Domain and the implementation from
                // Mobile.Infrastructure. The tutorial service in the last group is split the same
                // way.
                return CreateRegistrations(
                    typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.EnjoyTradingExperienceTutorialState),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.IEnjoyTradingExperienceTutorialState)});
            }

            // A message handler registered as Single under its interface.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies.IDrawingMessageHandler).FullName)
            {
                // The implementation is DrawingMessageHandler in the same MessageStrategies
                // namespace.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies.DrawingMessageHandler),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies.IDrawingMessageHandler)});
            }

            // The validator class is both key and sole service type, with no interface in between.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.PendingOrderExpiryViewModelValidator).FullName)
            {
                // The validator here is Single, whereas the equity stop-loss validator in an
                // earlier group is PerDependency.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.PendingOrderExpiryViewModelValidator),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.PendingOrderExpiryViewModelValidator)});
            }

            // This return is reached only after all three comparisons fail.
            return EmptyArray;
        }

        /// <summary>
        /// Has four keys, including two closed forms of one generic factory interface. Each closed
        /// form is tested on its own.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations201(Type serviceType)
        {
            // The translator is registered as Single under its interface, which shares its
            // namespace.
            if (serviceType.FullName == typeof(global::Common.Infrastructure.Server.Connection.CId.ProfileManagement.IDocumentContentTranslator).FullName)
            {
                // Only the interface is listed, so a request for DocumentContentTranslator by
                // class misses here.
                return CreateRegistrations(
                    typeof(global::Common.Infrastructure.Server.Connection.CId.ProfileManagement.DocumentContentTranslator),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Common.Infrastructure.Server.Connection.CId.ProfileManagement.IDocumentContentTranslator)});
            }

            // Two closed forms of one generic factory interface are told apart only by their type
            // argument. The FullName of a closed generic embeds each argument's assembly-qualified
            // name, so IHubCloudRequestCreatorFactory<HubCloudWatchlistOrder> and
            // IHubCloudRequestCreatorFactory<HubCloudWatchlist> compare unequal and map to
            // different factories. A request for the open generic definition matches neither,
            // because its FullName ends in the arity marker and carries no arguments.
            if (serviceType.FullName == typeof(global::Common.Infrastructure.Server.Connection.CId.HubCloudRequestCreator.IHubCloudRequestCreatorFactory<global::Common.Domain.CId.Watchlist.HubCloudWatchlistOrder>).FullName)
            {
                // Each closed form gets its own Single registration backed by a different
                // non-generic factory class.
                return CreateRegistrations(
                    typeof(global::Common.Infrastructure.Server.Connection.CId.HubCloudRequestCreator.HubCloudWatchlistOrderRequestCreatorFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Common.Infrastructure.Server.Connection.CId.HubCloudRequestCreator.IHubCloudRequestCreatorFactory<global::Common.Domain.CId.Watchlist.HubCloudWatchlistOrder>)});
            }

            // This check has to stay separate from the one above. If the two were merged into one
            // check, both watchlist kinds would be routed to a single factory.
            if (serviceType.FullName == typeof(global::Common.Infrastructure.Server.Connection.CId.HubCloudRequestCreator.IHubCloudRequestCreatorFactory<global::Common.Domain.CId.Watchlist.HubCloudWatchlist>).FullName)
            {
                // The implementing factory is non-generic, and the array names only the closed
                // interface. A request for HubCloudWatchlistRequestCreatorFactory by class
                // therefore finds no key here.
                return CreateRegistrations(
                    typeof(global::Common.Infrastructure.Server.Connection.CId.HubCloudRequestCreator.HubCloudWatchlistRequestCreatorFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Common.Infrastructure.Server.Connection.CId.HubCloudRequestCreator.IHubCloudRequestCreatorFactory<global::Common.Domain.CId.Watchlist.HubCloudWatchlist>)});
            }

            // This is the only PerDependency entry in this method, keyed on a toolbar-item
            // interface.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.IUnaggregatePositionsToolbarItemViewModel).FullName)
            {
                // The implementation sits in the same TabToolbarItems namespace as its interface.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.UnaggregatePositionsToolbarItemViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.IUnaggregatePositionsToolbarItemViewModel)});
            }

            // This return is reached when none of the four keys match, which includes any other
            // closed form of the generic factory.
            return EmptyArray;
        }

        /// <summary>
        /// Has four keys: three Single services and one PerDependency value source.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations202(Type serviceType)
        {
            // The key is a Common.Domain interface, and the implementation comes from
            // Common.Infrastructure.Server.Connection.Maintenance.
            if (serviceType.FullName == typeof(global::Common.Domain.MaintenanceMode.IMaintenanceModeInfoService).FullName)
            {
                // This is a Single entry listing only the domain interface.
                return CreateRegistrations(
                    typeof(global::Common.Infrastructure.Server.Connection.Maintenance.MaintenanceModeInfoService),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Common.Domain.MaintenanceMode.IMaintenanceModeInfoService)});
            }

            // A parser factory registered as Single under its interface.
            if (serviceType.FullName == typeof(global::Mobile.Infrastructure.DeepLinks.DeepLinkParserFactories.IDeepLinkParserFactory).FullName)
            {
                // The interface and the implementation share the DeepLinkParserFactories
                // namespace.
                return CreateRegistrations(
                    typeof(global::Mobile.Infrastructure.DeepLinks.DeepLinkParserFactories.DeepLinkParserFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.Infrastructure.DeepLinks.DeepLinkParserFactories.IDeepLinkParserFactory)});
            }

            // A range factory, also Single, keyed on its interface.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Controls.RangeSlider.IRangeViewModelFactory).FullName)
            {
                // Only the interface is listed as a service type.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Controls.RangeSlider.RangeViewModelFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.ViewModels.Controls.RangeSlider.IRangeViewModelFactory)});
            }

            // This value source is the per-request entry in this method.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.IPositionEntryPriceValidatableValueSource).FullName)
            {
                // PerDependency with Owned.Externally, and the interface as its sole service type.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.PositionEntryPriceValidatableValueSource),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.IPositionEntryPriceValidatableValueSource)});
            }

            // This return is reached after all four comparisons fail.
            return EmptyArray;
        }

        /// <summary>
        /// Has five keys. Only the retry scheduler is PerDependency, and the other four are Single.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations203(Type serviceType)
        {
            // Single with Owned.ByContainer, like the entries further down this group: the Single
            // PositionRecalculationService creates it in the main container.
            if (serviceType.FullName == typeof(global::Common.Infrastructure.Server.Repositories.Positions.Calculations.IPositionRecalculationScheduler).FullName)
            {
                // The two schedulers in this group take different lifetimes: this one is Single,
                // while the retry scheduler below is PerDependency.
                return CreateRegistrations(
                    typeof(global::Common.Infrastructure.Server.Repositories.Positions.Calculations.PositionRecalculationScheduler),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Common.Infrastructure.Server.Repositories.Positions.Calculations.IPositionRecalculationScheduler)});
            }

            // Also PerDependency and externally owned, so every requester
            // gets its own GetBarsHistoryPromiseRetryScheduler instead of
            // sharing one.
            if (serviceType.FullName == typeof(global::Common.Infrastructure.Server.ChartSource.FrequencyLimit.IGetBarsHistoryPromiseRetryScheduler).FullName)
            {
                // The implementation sits in FrequencyLimit beside its interface.
                return CreateRegistrations(
                    typeof(global::Common.Infrastructure.Server.ChartSource.FrequencyLimit.GetBarsHistoryPromiseRetryScheduler),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Common.Infrastructure.Server.ChartSource.FrequencyLimit.IGetBarsHistoryPromiseRetryScheduler)});
            }

            // The key is in Mobile.ViewModels.Services.Copy, while the implementation's namespace
            // has no Copy segment. The FullName test ignores the implementation's namespace.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Services.Copy.IAvailableFundsService).FullName)
            {
                // A view-model-level interface is implemented by an infrastructure service and
                // kept as a single app-wide instance.
                return CreateRegistrations(
                    typeof(global::Mobile.Infrastructure.Services.AvailableFundsService),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.ViewModels.Services.Copy.IAvailableFundsService)});
            }

            // A supervisor kept as Single, keyed on its interface.
            if (serviceType.FullName == typeof(global::Mobile.Infrastructure.Connection.IConnectionSupervisor).FullName)
            {
                // Only IConnectionSupervisor is listed, so ConnectionSupervisor by class misses
                // every key here.
                return CreateRegistrations(
                    typeof(global::Mobile.Infrastructure.Connection.ConnectionSupervisor),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.Infrastructure.Connection.IConnectionSupervisor)});
            }

            // This is the fifth key in the method, also Single with Owned.ByContainer.
            if (serviceType.FullName == typeof(global::Mobile.Infrastructure.Connection.Copy.ICopyAutoConnectDaemon).FullName)
            {
                // The implementation is CopyAutoConnectDaemon in
                // Mobile.Infrastructure.Connection.Copy.
                return CreateRegistrations(
                    typeof(global::Mobile.Infrastructure.Connection.Copy.CopyAutoConnectDaemon),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.Infrastructure.Connection.Copy.ICopyAutoConnectDaemon)});
            }

            // This return is reached only after all five comparisons fail.
            return EmptyArray;
        }

        /// <summary>
        /// Has nine keys, the longest chain in these methods. A miss runs all nine FullName
        /// comparisons before returning.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations204(Type serviceType)
        {
            // This key comes from Core.Framework.Extension.Random, and the implementation shares
            // that namespace.
            if (serviceType.FullName == typeof(global::Core.Framework.Extension.Random.IRandomTimeSpanService).FullName)
            {
                // This is a Single entry with one service type.
                return CreateRegistrations(
                    typeof(global::Core.Framework.Extension.Random.RandomTimeSpanService),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Core.Framework.Extension.Random.IRandomTimeSpanService)});
            }

            // The factory is Single and keyed on its interface in
            // Common.Domain.Symbols.Exchangers.
            if (serviceType.FullName == typeof(global::Common.Domain.Symbols.Exchangers.IDeferExchangerFactory).FullName)
            {
                // The implementation sits beside its interface.
                return CreateRegistrations(
                    typeof(global::Common.Domain.Symbols.Exchangers.DeferExchangerFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Common.Domain.Symbols.Exchangers.IDeferExchangerFactory)});
            }

            // An event source registered as Single under its interface.
            if (serviceType.FullName == typeof(global::Common.Connection.Maintenance.IMaintenanceErrorResponseEventSource).FullName)
            {
                // Only the interface is listed as a service type.
                return CreateRegistrations(
                    typeof(global::Common.Connection.Maintenance.MaintenanceErrorResponseEventSource),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Common.Connection.Maintenance.IMaintenanceErrorResponseEventSource)});
            }

            // A translator kept as Single, keyed on its interface.
            if (serviceType.FullName == typeof(global::Common.Infrastructure.Server.Translators.IClosePositionDetailsTranslator).FullName)
            {
                // The implementation is in the same Translators namespace.
                return CreateRegistrations(
                    typeof(global::Common.Infrastructure.Server.Translators.ClosePositionDetailsTranslator),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Common.Infrastructure.Server.Translators.IClosePositionDetailsTranslator)});
            }

            // Keyed on the domain interface, while the array adds the concrete provider from the
            // infrastructure namespace as a second service type of the same Single registration.
            if (serviceType.FullName == typeof(global::Common.Domain.Symbols.ISubscribedSymbolStatesProvider).FullName)
            {
                // A request for SubscribedSymbolStatesProvider by class falls through to
                // EmptyArray here, because the class is listed but never compared.
                return CreateRegistrations(
                    typeof(global::Common.Infrastructure.Server.Symbol.SubscribedSymbolStatesProvider),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Common.Domain.Symbols.ISubscribedSymbolStatesProvider),
                        typeof(global::Common.Infrastructure.Server.Symbol.SubscribedSymbolStatesProvider)});
            }

            // A command factory from Mobile.AlgoModel.Chart, registered as Single.
            if (serviceType.FullName == typeof(global::Mobile.AlgoModel.Chart.IDataManagerChartSourceCommandFactory).FullName)
            {
                // The interface and the implementation share a namespace.
                return CreateRegistrations(
                    typeof(global::Mobile.AlgoModel.Chart.DataManagerChartSourceCommandFactory),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.AlgoModel.Chart.IDataManagerChartSourceCommandFactory)});
            }

            // The key is in Mobile.Domain.Tutorial, and the implementation in
            // Mobile.Infrastructure.Tutorial.
            if (serviceType.FullName == typeof(global::Mobile.Domain.Tutorial.ITutorialUnexpectedStateService).FullName)
            {
                // This is a Single entry with the interface as its sole service type.
                return CreateRegistrations(
                    typeof(global::Mobile.Infrastructure.Tutorial.TutorialUnexpectedStateService),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.Domain.Tutorial.ITutorialUnexpectedStateService)});
            }

            // The concrete class is its own key and its only service type. This branch makes it
            // resolvable by the class itself, not by any interface it implements.
            if (serviceType.FullName == typeof(global::Mobile.Infrastructure.Connection.MobileNetworkStateReconnectionSupervisor).FullName)
            {
                // A request for an interface of MobileNetworkStateReconnectionSupervisor matches
                // no key in this method.
                return CreateRegistrations(
                    typeof(global::Mobile.Infrastructure.Connection.MobileNetworkStateReconnectionSupervisor),
                    InstanceKind.Single,
                    Owned.ByContainer,
                    new[] {
                        typeof(global::Mobile.Infrastructure.Connection.MobileNetworkStateReconnectionSupervisor)});
            }

            // This is the only PerDependency entry in this method and the last key it tests.
            if (serviceType.FullName == typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartFramePeriodFooterViewModel).FullName)
            {
                // The implementation sits in FullScreenChart.Sheet beside its interface.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.ChartFramePeriodFooterViewModel),
                    InstanceKind.PerDependency,
                    Owned.Externally,
                    new[] {
                        typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartFramePeriodFooterViewModel)});
            }

            // This group has the most entries shown. It still ends in EmptyArray when none of the
            // keys match.
            return EmptyArray;
        }
    }
}
