/*
 * Maps a requested service type to container registrations, choosing by the type's full name. Each
 * GetRegistrationsNNN method compares serviceType.FullName with fixed string keys using ordinal,
 * case-sensitive equality. At the first match it returns CreateRegistrations called with an
 * implementation type, an InstanceKind, an Owned mode and the service types that implementation is
 * listed under; with no match it returns EmptyArray. The methods keep no state and do not call one
 * another, so call order is free, and a lookup sees only the keys of the method it reaches. Keys
 * are distinct within each method, so test order never changes a result.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Core.Container.Build;
using Core.Container.Registry;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("ReSharper", "CyclomaticComplexity")]
        private static SingleThreadComponentRegistration[] GetRegistrations291(Type serviceType)
        {
            // For a non-generic type, FullName is the namespace plus the type name with no
            // assembly part, so this literal must match both exactly, letter case included. A null
            // serviceType throws NullReferenceException on this dereference. A type whose FullName
            // is null, such as a generic parameter, fails each comparison and falls through to
            // EmptyArray.
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.IGetSeveralSymbolsPromiseFactory")
            {
                // InstanceKind.Single and Owned.ByContainer are handed to CreateRegistrations as
                // given, and the service array holds only the key interface. CreateRegistrations
                // is called again at each lookup that reaches this branch; nothing in these
                // methods caches its result.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Symbol.GetSeveralSymbolsPromiseFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Server.Symbol.IGetSeveralSymbolsPromiseFactory) });
            }
            // Only the requested name is compared. Asking for ISymbolNameChangedProvider therefore
            // does not enter this branch, even though that interface appears in the service list
            // below.
            if (serviceType.FullName == "Common.Domain.Symbols.ISymbolRepository")
            {
                // One SymbolRepository registration is listed under two domain interfaces in a
                // single call, while the implementation itself lives in an infrastructure
                // namespace. The lookup depends only on the key string, not on where the
                // implementation is declared.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Repositories.Symbols.SymbolRepository), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Common.Domain.Symbols.ISymbolRepository), typeof(global::Common.Domain.Symbols.ISymbolNameChangedProvider) });
            }
            // Key and implementation share the Mobile.AlgoModel.Chart namespace.
            if (serviceType.FullName == "Mobile.AlgoModel.Chart.IMainThreadChartDataSourceFactory")
            {
                // This entry uses PerLifetimeScope where its neighbours use Single, still with
                // Owned.ByContainer.
                return CreateRegistrations(typeof(global::Mobile.AlgoModel.Chart.MainThreadChartDataSourceFactory), global::Core.Container.Attributes.InstanceKind.PerLifetimeScope, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.AlgoModel.Chart.IMainThreadChartDataSourceFactory) });
            }
            // Fall-through for every FullName not listed above, a null FullName included. The
            // caller receives EmptyArray instead of a CreateRegistrations result.
            return EmptyArray;
        }

        /// <summary>
        /// Five keys, each registered with InstanceKind.Single and Owned.ByContainer. Because the
        /// first match returns, an unlisted name is compared five times before falling through.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("ReSharper", "CyclomaticComplexity")]
        private static SingleThreadComponentRegistration[] GetRegistrations292(Type serviceType)
        {
            // FullName writes a nested type with '+' before its own name. Declaring this interface
            // inside another type would therefore change its FullName and stop this match.
            if (serviceType.FullName == "Common.Connection.Translators.IServerErrorTranslator")
            {
                // Key and service list name the same interface, and the implementation sits in the
                // same namespace.
                return CreateRegistrations(typeof(global::Common.Connection.Translators.ServerErrorTranslator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Common.Connection.Translators.IServerErrorTranslator) });
            }
            // The key is the non-generic interface. A request for the generic
            // IHubCloudBinaryToDomainTranslator over HubCloudWatchlistOrder has a different
            // FullName and does not match this test.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Translators.IWatchlistOrderHubCloudBinaryToDomainTranslator")
            {
                // Two service types for one implementation: the non-generic key first, then the
                // closed generic interface. Those types are named through typeof, so the compiler
                // checks them and a rename breaks the build; the string key above gets no such
                // check.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Translators.WatchlistOrderHubCloudBinaryToDomainTranslator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Server.Connection.CId.Translators.IWatchlistOrderHubCloudBinaryToDomainTranslator), typeof(global::Common.Infrastructure.Server.Connection.CId.Translators.IHubCloudBinaryToDomainTranslator<global::Common.Domain.CId.Watchlist.HubCloudWatchlistOrder>) });
            }
            // The string literal is not checked by the compiler. Renaming or moving this interface
            // without editing the text leaves requests for it falling through to EmptyArray.
            if (serviceType.FullName == "Mobile.Infrastructure.Network.INetworkStateBecomesConnectedProvider")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Network.NetworkStateBecomesConnectedProvider), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.Infrastructure.Network.INetworkStateBecomesConnectedProvider) });
            }
            // A domain interface from Mobile.Domain.CId is keyed here, but its implementation
            // comes from Mobile.Infrastructure.Connection.AutoConnect.
            if (serviceType.FullName == "Mobile.Domain.CId.IAutoConnectDaemon")
            {
                // The service array names only IAutoConnectDaemon, so AutoConnectDaemon is listed
                // under the interface and not under its own class name.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Connection.AutoConnect.AutoConnectDaemon), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.Domain.CId.IAutoConnectDaemon) });
            }
            // Only IBlotterItemRepository is a key here; the writable interface in the service
            // list below is not compared.
            if (serviceType.FullName == "Mobile.Domain.Blotter.IBlotterItemRepository")
            {
                // BlotterItemRepository is listed under the read interface from
                // Mobile.Domain.Blotter and under IWritableBlotterItemRepository from
                // Mobile.Infrastructure.Blotter.Items. Because this is one call, both interfaces
                // share this registration's instance kind and ownership.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Blotter.Items.BlotterItemRepository), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.Domain.Blotter.IBlotterItemRepository), typeof(global::Mobile.Infrastructure.Blotter.Items.IWritableBlotterItemRepository) });
            }
            // Reached by any name other than the five above.
            return EmptyArray;
        }

        /// <summary>
        /// This method holds one PerDependency entry among Single ones. Its key and its service
        /// list name the same single interface.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("ReSharper", "CyclomaticComplexity")]
        private static SingleThreadComponentRegistration[] GetRegistrations294(Type serviceType)
        {
            // The key ends in IBigDispatcherInvokingStrategyFactory, while the implementation
            // named below carries an extra Mobile prefix.
            if (serviceType.FullName == "Mobile.AlgoModel.Dispatchers.IBigDispatcherInvokingStrategyFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.AlgoModel.Dispatchers.MobileBigDispatcherInvokingStrategyFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.AlgoModel.Dispatchers.IBigDispatcherInvokingStrategyFactory) });
            }
            // The match is on the whole dotted string. The Chart.Panels.Drawings.VerticalLine
            // namespace segments therefore matter as much as the type name.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.VerticalLine.IVerticalLineInteractionStrategy")
            {
                // In this file PerDependency is paired with Owned.Externally, and Single or
                // PerLifetimeScope with Owned.ByContainer, except the SymbolOverviewTabsProvider
                // entry below.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Panels.Drawings.VerticalLine.VerticalLineInteractionStrategy), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Chart.Panels.Drawings.VerticalLine.IVerticalLineInteractionStrategy) });
            }
            // The key names a dictionary interface; the implementation is the same name without
            // the leading I, in the same namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolOverviewTabKindToViewModelTypeDictionary")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewTabKindToViewModelTypeDictionary), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolOverviewTabKindToViewModelTypeDictionary) });
            }
            // Any other name, a null FullName included, ends here.
            return EmptyArray;
        }

        /// <summary>
        /// Seven keys with the most varied settings of these methods. Five use Single with
        /// Owned.ByContainer, one uses PerDependency with Owned.Externally, and one uses
        /// PerLifetimeScope with Owned.Externally.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("ReSharper", "CyclomaticComplexity")]
        private static SingleThreadComponentRegistration[] GetRegistrations295(Type serviceType)
        {
            // For a closed generic type, FullName lists each type argument in double brackets with
            // its assembly-qualified name. This key therefore encodes IAsyncTranslator`2, whose `2
            // marks two type parameters, over ProtoPositionDetailsRes and IPositionDetails, both
            // from the Client assembly. Renaming or moving either argument type, or changing that
            // assembly's name, version, culture or public key token, changes FullName and makes
            // this test fail.
            if (serviceType.FullName == "Common.Infrastructure.Server.Translators.IAsyncTranslator`2[[Core.Connection.Protobuf.Server.Common.ProtoPositionDetailsRes, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.Trading.Orders.IPositionDetails, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // The key interface is the second element of the service array;
                // IPositionDetailsTranslator over IPositionDetails is listed first. A request for
                // that first interface has a different FullName and does not enter this branch.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Translators.PositionDetailsTranslator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Server.Translators.IPositionDetailsTranslator<global::Common.Domain.Trading.Orders.IPositionDetails>), typeof(global::Common.Infrastructure.Server.Translators.IAsyncTranslator<global::Core.Connection.Protobuf.Server.Common.ProtoPositionDetailsRes, global::Common.Domain.Trading.Orders.IPositionDetails>) });
            }
            // Key and implementation share the CId.Translators namespace, and the implementation's
            // name is the key's without the leading I.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Translators.ICIdAuthEventTranslator")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Translators.CIdAuthEventTranslator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Server.Connection.CId.Translators.ICIdAuthEventTranslator) });
            }
            // Key and implementation share the Mobile.Infrastructure.Blotter.Initialize namespace.
            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Initialize.IBlotterAppInitializationService")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Blotter.Initialize.BlotterAppInitializationService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.Infrastructure.Blotter.Initialize.IBlotterAppInitializationService) });
            }
            // The key is a Common interface, but the implementation named below is the
            // Mobile-prefixed provider from the Mobile analytics namespace. This entry is where
            // that Common interface is linked to a Mobile implementation.
            if (serviceType.FullName == "Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.IColorThemePropertyProvider")
            {
                // Only the Common interface is in the service list;
                // MobileColorThemePropertyProvider is not listed under its own type.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.MobileColorThemePropertyProvider), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.IColorThemePropertyProvider) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IThreadSafeChartContext")
            {
                // This is a PerDependency entry with Owned.Externally, matching the pairing
                // used throughout the file.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.FullScreenChart.ThreadSafeChartContext), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Chart.FullScreenChart.IThreadSafeChartContext) });
            }
            // Like most entries in this method, this one uses Single with Owned.ByContainer and a
            // single service type.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Colors.IColorConfigurationProvider")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Colors.ColorConfigurationProvider), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Chart.Colors.IColorConfigurationProvider) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolOverviewTabsProvider")
            {
                // A PerLifetimeScope entry with Owned.Externally: the symbol overview's view model
                // disposes it (with ByContainer its scope disposed it a second time); its key and its
                // only service are the same interface.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewTabsProvider), global::Core.Container.Attributes.InstanceKind.PerLifetimeScope, global::Core.Container.Build.Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolOverviewTabsProvider) });
            }
            // Fall-through once all seven comparisons fail.
            return EmptyArray;
        }

        /// <summary>
        /// Two keys: one whose key is the implementation type itself, and one factory interface.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("ReSharper", "CyclomaticComplexity")]
        private static SingleThreadComponentRegistration[] GetRegistrations296(Type serviceType)
        {
            // Here the key, the implementation and the only service are the same type. It is the
            // only entry in these methods like that; every other key differs from its
            // implementation type.
            if (serviceType.FullName == "Mobile.Infrastructure.Lazy.LazyFundsManagementAssertService")
            {
                // With its own type as the sole service, this registration is listed under no
                // interface, so it is matched here only by its exact full name.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Lazy.LazyFundsManagementAssertService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.Infrastructure.Lazy.LazyFundsManagementAssertService) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Services.ICurrentBarUIThreadServiceFactory")
            {
                // A factory is registered as PerDependency with Owned.Externally here, whereas the
                // other factories in this file use Single with Owned.ByContainer.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.CurrentBarUIThreadServiceFactory), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Services.ICurrentBarUIThreadServiceFactory) });
            }
            // Ends the two-key lookup.
            return EmptyArray;
        }

        /// <summary>
        /// One key only, so the method makes a single comparison before returning EmptyArray.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("ReSharper", "CyclomaticComplexity")]
        private static SingleThreadComponentRegistration[] GetRegistrations297(Type serviceType)
        {
            // Matches the linked-account view model interface in
            // Mobile.ViewModels.Accounts.Selector.
            if (serviceType.FullName == "Mobile.ViewModels.Accounts.Selector.ILinkedAccountViewModel")
            {
                // PerDependency and Owned.Externally are passed through unchanged, with the key
                // interface as the only service type.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Accounts.Selector.LinkedAccountViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Accounts.Selector.ILinkedAccountViewModel) });
            }
            // Any other name returns EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// Nine keys, eight of them Single with Owned.ByContainer; the indicator line view model is
        /// the PerDependency, Owned.Externally exception. A name that matches nothing is compared
        /// nine times before EmptyArray.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("ReSharper", "CyclomaticComplexity")]
        private static SingleThreadComponentRegistration[] GetRegistrations298(Type serviceType)
        {
            // Key and implementation are both declared in Common.Domain.Trading.Positions.
            if (serviceType.FullName == "Common.Domain.Trading.Positions.IPositionProfitMonitor")
            {
                return CreateRegistrations(typeof(global::Common.Domain.Trading.Positions.PositionProfitMonitor), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Common.Domain.Trading.Positions.IPositionProfitMonitor) });
            }
            // Single with Owned.ByContainer; the key and the only service are the same
            // interface.
            if (serviceType.FullName == "Common.Domain.Timers.IEventWithThrottlingFactory")
            {
                return CreateRegistrations(typeof(global::Common.Domain.Timers.EventWithThrottlingFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Common.Domain.Timers.IEventWithThrottlingFactory) });
            }
            // Only IServerUpgradeToProtobufHandshakeGenerator is compared. The broader
            // IUpgradeToProtobufHandshakeGenerator in the list below is not a key here.
            if (serviceType.FullName == "Common.Connection.Handlers.Outbound.IServerUpgradeToProtobufHandshakeGenerator")
            {
                // Two service types for one implementation, the server-specific key first and the
                // general handshake interface second.
                return CreateRegistrations(typeof(global::Common.Connection.Handlers.Outbound.ServerUpgradeToProtobufHandshakeGenerator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Common.Connection.Handlers.Outbound.IServerUpgradeToProtobufHandshakeGenerator), typeof(global::Common.Connection.Handlers.Outbound.IUpgradeToProtobufHandshakeGenerator) });
            }
            // A domain repository interface from Common.Domain.Repositories.Account, keyed to an
            // implementation that lives in Common.Infrastructure.Server.Connection.CId.
            if (serviceType.FullName == "Common.Domain.Repositories.Account.ICloudCredentialsRepository")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.CloudCredentialsRepository), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Common.Domain.Repositories.Account.ICloudCredentialsRepository) });
            }
            if (serviceType.FullName == "Mobile.CrossDomain.Series.IDataSeriesNameProvider")
            {
                return CreateRegistrations(typeof(global::Mobile.CrossDomain.Series.DataSeriesNameProvider), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.CrossDomain.Series.IDataSeriesNameProvider) });
            }
            // The long key is compared whole, so the interface name must match letter for letter.
            if (serviceType.FullName == "Mobile.ViewModels.Protection.StopLoss.IMobileIsGuaranteedStopLossAllowedValueSourceFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Protection.StopLoss.MobileIsGuaranteedStopLossAllowedValueSourceFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Protection.StopLoss.IMobileIsGuaranteedStopLossAllowedValueSourceFactory) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.IChartSettingsPersistenceService")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Settings.ChartSettingsPersistenceService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Chart.Settings.IChartSettingsPersistenceService) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.IIndicatorLineViewModel")
            {
                // This is a PerDependency entry with Owned.Externally, the same pairing as the
                // other view-model entries here.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Panels.Indicators.IndicatorLineViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Chart.Panels.Indicators.IIndicatorLineViewModel) });
            }
            // Last key of the method, reached only after the eight names above fail.
            if (serviceType.FullName == "Mobile.ViewModels.Blotter.Items.FxStreetNews.IFxStreetHtmlDescriptionProvider")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Blotter.Items.FxStreetNews.FxStreetHtmlDescriptionProvider), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Blotter.Items.FxStreetNews.IFxStreetHtmlDescriptionProvider) });
            }
            // Fall-through after nine failed comparisons.
            return EmptyArray;
        }

        /// <summary>
        /// Two keys, both Single with Owned.ByContainer, and each listed under its key interface
        /// alone.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("ReSharper", "CyclomaticComplexity")]
        private static SingleThreadComponentRegistration[] GetRegistrations299(Type serviceType)
        {
            // Key for the quick-trade service under Mobile.ViewModels.Services.QuickTrade.
            if (serviceType.FullName == "Mobile.ViewModels.Services.QuickTrade.IQuickTradeService")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.QuickTrade.QuickTradeService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Services.QuickTrade.IQuickTradeService) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Controllers.ICrosshairPanelControllerFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Controllers.CrosshairPanelControllerFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Chart.Controllers.ICrosshairPanelControllerFactory) });
            }
            // Any other name returns EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// Four keys: two use Single with Owned.ByContainer, and two view models use PerDependency
        /// with Owned.Externally. Two of the four entries list a second service type.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("ReSharper", "CyclomaticComplexity")]
        private static SingleThreadComponentRegistration[] GetRegistrations300(Type serviceType)
        {
            // The key is the initialization interface, yet it appears second in the service list
            // below.
            if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.IMinimumLogLevelInitializationService")
            {
                // MinimumLogLevelService, from Mobile.Infrastructure.Instrumentation, is listed
                // under both instrumentation interfaces in one call. A request for
                // IMinimumLogLevelService has a different FullName and does not match this test.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Instrumentation.MinimumLogLevelService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Instrumentation.IMinimumLogLevelService), typeof(global::Mobile.ViewModels.Instrumentation.IMinimumLogLevelInitializationService) });
            }
            // Key for the refer-tab view model in the partner program.
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IBecomePartnerViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.BecomePartnerViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, new [] { typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IBecomePartnerViewModel) });
            }
            // Key for the referral view model interface; its concrete type is added to the service
            // list below.
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.IReferralViewModel")
            {
                // ReferralViewModel is listed under both IReferralViewModel and its own class
                // type. The class is not a key in this method, so a request made directly for
                // ReferralViewModel falls through here.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.ReferralViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, new [] { typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.IReferralViewModel), typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.ReferralViewModel) });
            }
            // Key for the colour-scale factory of the custom colour picker.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Custom.Models.IColorScaleFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.ColorPicker.Custom.Models.ColorScaleFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Controls.ColorPicker.Custom.Models.IColorScaleFactory) });
            }
            // Fall-through after four failed comparisons.
            return EmptyArray;
        }

        /// <summary>
        /// Five keys: four use Single with Owned.ByContainer, and one uses PerLifetimeScope, also
        /// with Owned.ByContainer.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("ReSharper", "CyclomaticComplexity")]
        private static SingleThreadComponentRegistration[] GetRegistrations301(Type serviceType)
        {
            // Key and implementation share Common.Domain.Symbols.Quotes.
            if (serviceType.FullName == "Common.Domain.Symbols.Quotes.IUnsubscriptionDelayService")
            {
                return CreateRegistrations(typeof(global::Common.Domain.Symbols.Quotes.UnsubscriptionDelayService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Common.Domain.Symbols.Quotes.IUnsubscriptionDelayService) });
            }
            // A promise-factory key; it and its implementation share the ChartSource.TickBars
            // namespace.
            if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.TickBars.ITimeServiceReadyStatusPromiseFactory")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.ChartSource.TickBars.TimeServiceReadyStatusPromiseFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Server.ChartSource.TickBars.ITimeServiceReadyStatusPromiseFactory) });
            }
            // Key from Mobile.ViewModels.CId, with an implementation from
            // Mobile.Infrastructure.Account.
            if (serviceType.FullName == "Mobile.ViewModels.CId.IThirdPartyAuthenticationService")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Account.ThirdPartyAuthenticationService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.CId.IThirdPartyAuthenticationService) });
            }
            // Key and implementation share Mobile.ViewModels.Chart.FullScreenChart.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IChartTutorialPersistenceService")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.FullScreenChart.ChartTutorialPersistenceService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Chart.FullScreenChart.IChartTutorialPersistenceService) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.IPositionContextCalculatedValues")
            {
                // This is the only PerLifetimeScope entry in GetRegistrations301; the other
                // entries there use Single.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.PositionContextCalculatedValues), global::Core.Container.Attributes.InstanceKind.PerLifetimeScope, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.IPositionContextCalculatedValues) });
            }
            // Any name other than the five above returns EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// Seven keys: six use Single with Owned.ByContainer, and the chat message view model
        /// factory uses PerDependency with Owned.Externally.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("ReSharper", "CyclomaticComplexity")]
        private static SingleThreadComponentRegistration[] GetRegistrations302(Type serviceType)
        {
            // Key and implementation share Common.Infrastructure.Server.Repositories.TrendBars.
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.TrendBars.IGetHistoricalTrendBarsFromServerPromiseFactory")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Repositories.TrendBars.GetHistoricalTrendBarsFromServerPromiseFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Server.Repositories.TrendBars.IGetHistoricalTrendBarsFromServerPromiseFactory) });
            }
            // Key and implementation are both in Mobile.Domain.CId.
            if (serviceType.FullName == "Mobile.Domain.CId.IIsEmailConfirmedValueSource")
            {
                return CreateRegistrations(typeof(global::Mobile.Domain.CId.IsEmailConfirmedValueSource), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.Domain.CId.IIsEmailConfirmedValueSource) });
            }
            // A domain interface from Mobile.Domain.Tutorial with an implementation from
            // Mobile.Infrastructure.Tutorial.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.ITutorialAvailabilityValueSource")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.TutorialAvailabilityValueSource), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.Domain.Tutorial.ITutorialAvailabilityValueSource) });
            }
            // The key sits deep in the tutorial daemons namespace, and the whole dotted path has
            // to match.
            if (serviceType.FullName == "Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.IChangeTabForTutorialService")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.ChangeTabForTutorialService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.IChangeTabForTutorialService) });
            }
            // A Common interface for latency measurement, keyed to a Mobile implementation.
            if (serviceType.FullName == "Common.Infrastructure.Connection.Connections.BestProxy.Measure.ILatencyMeasurementStrategy")
            {
                // SerialServerLatencyMeasurementStrategy is the implementation this method names
                // for ILatencyMeasurementStrategy, and the service list holds just that interface.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Connection.BestProxy.Measure.SerialServerLatencyMeasurementStrategy), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Connection.Connections.BestProxy.Measure.ILatencyMeasurementStrategy) });
            }
            // Key and implementation share Mobile.Infrastructure.Blotter.Translators.
            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Translators.IProtoBlotterItemTranslator")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Blotter.Translators.ProtoBlotterItemTranslator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.Infrastructure.Blotter.Translators.IProtoBlotterItemTranslator) });
            }
            // This factory key uses PerDependency with Owned.Externally. The other factory key in
            // this method, for historical trend bars, uses Single with Owned.ByContainer.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.IChatMessageViewModelFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.ChatApp.ChatMessageViewModelFactory), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Apps.ChatApp.IChatMessageViewModelFactory) });
            }
            // Fall-through after seven failed comparisons.
            return EmptyArray;
        }

        /// <summary>
        /// Five keys: a popup notification and a connection state use PerDependency with
        /// Owned.Externally, then three entries use Single with Owned.ByContainer.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("ReSharper", "CyclomaticComplexity")]
        private static SingleThreadComponentRegistration[] GetRegistrations303(Type serviceType)
        {
            // The key ends in NotAllowedNotification, while the implementation below is named
            // NotAllowedPopupNotification. The two names therefore do not line up by simply
            // dropping the leading I.
            if (serviceType.FullName == "Common.ViewModels.PopupNotification.IPendingOrderShortTradingNotAllowedNotification")
            {
                return CreateRegistrations(typeof(global::Common.ViewModels.PopupNotification.PendingOrderShortTradingNotAllowedPopupNotification), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, new [] { typeof(global::Common.ViewModels.PopupNotification.IPendingOrderShortTradingNotAllowedNotification) });
            }
            if (serviceType.FullName == "Common.Infrastructure.Connection.Managers.ServerStateMachine.States.ITradingConnectionAuthenticatingState")
            {
                // This state is registered as PerDependency with Owned.Externally, unlike the
                // Single services around it.
                return CreateRegistrations(typeof(global::Common.Infrastructure.Connection.Managers.ServerStateMachine.States.TradingConnectionAuthenticatingState), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, new [] { typeof(global::Common.Infrastructure.Connection.Managers.ServerStateMachine.States.ITradingConnectionAuthenticatingState) });
            }
            // Domain tutorial persistence interface, keyed to an implementation in
            // Mobile.Infrastructure.Tutorial.Persistence.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.Persistence.ITutorialPersistenceService")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.Persistence.TutorialPersistenceService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.Domain.Tutorial.Persistence.ITutorialPersistenceService) });
            }
            // Key from Mobile.ViewModels.Apps.TradeApp.SymbolOverview, with an implementation from
            // Mobile.Infrastructure.Services.SymbolOverview.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolOverviewIsWarmupNeededObserver")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Services.SymbolOverview.SymbolOverviewIsWarmupNeededObserver), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolOverviewIsWarmupNeededObserver) });
            }
            // Key and implementation share Mobile.Infrastructure.Blotter.Items.
            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Items.IBlotterItemLoader")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Blotter.Items.BlotterItemLoader), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.Infrastructure.Blotter.Items.IBlotterItemLoader) });
            }
            // Any other name returns EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// Three keys: two use Single with Owned.ByContainer, then a test-tools command uses
        /// PerDependency with Owned.Externally.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("ReSharper", "CyclomaticComplexity")]
        private static SingleThreadComponentRegistration[] GetRegistrations304(Type serviceType)
        {
            // A domain connection interface, keyed to the implementation under
            // Common.Infrastructure.Connection.Ping.
            if (serviceType.FullName == "Common.Domain.Connection.IMarketPingService")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Connection.Ping.MarketPingService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Common.Domain.Connection.IMarketPingService) });
            }
            // Key and implementation share Mobile.ViewModels.Vibration.
            if (serviceType.FullName == "Mobile.ViewModels.Vibration.ITradeCommandVibrationSupervisor")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Vibration.TradeCommandVibrationSupervisor), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Vibration.ITradeCommandVibrationSupervisor) });
            }
            // Key for the memory-marking command under Mobile.ViewModels.TestTools.Memory.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.Memory.IMarkMemoryCommand")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.TestTools.Memory.MarkMemoryCommand), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, new [] { typeof(global::Mobile.ViewModels.TestTools.Memory.IMarkMemoryCommand) });
            }
            // Fall-through after three failed comparisons.
            return EmptyArray;
        }

        /// <summary>
        /// Four keys: three use Single with Owned.ByContainer, and one item view model uses
        /// PerDependency with Owned.Externally.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("ReSharper", "CyclomaticComplexity")]
        private static SingleThreadComponentRegistration[] GetRegistrations305(Type serviceType)
        {
            // Key and implementation share Common.Infrastructure.Server.Translators.
            if (serviceType.FullName == "Common.Infrastructure.Server.Translators.IClosingDealToLightDealTranslator")
            {
                return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Translators.ClosingDealToLightDealTranslator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Common.Infrastructure.Server.Translators.IClosingDealToLightDealTranslator) });
            }
            // A factory interface and its implementation, both declared in
            // Mobile.Domain.Symbols.AffectedSymbols.
            if (serviceType.FullName == "Mobile.Domain.Symbols.AffectedSymbols.IAffectedSymbolRepositoryFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.Domain.Symbols.AffectedSymbols.AffectedSymbolRepositoryFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.Domain.Symbols.AffectedSymbols.IAffectedSymbolRepositoryFactory) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.IIndicatorItemViewModel")
            {
                // This is a PerDependency entry with Owned.Externally, the same as the other item
                // view models in this file.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.IndicatorList.IndicatorItemViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Chart.IndicatorList.IIndicatorItemViewModel) });
            }
            // The whole string must match, including the
            // CopyApp.Followers.RemoveFunds.Notifications segments.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.Notifications.IRemoveFundsNotificationsFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.Notifications.RemoveFundsNotificationsFactory), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new [] { typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.Notifications.IRemoveFundsNotificationsFactory) });
            }
            // Fall-through for the last method, returning EmptyArray as every method here does
            // when no key matches.
            return EmptyArray;
        }
    }
}
