/*
 * Maps a requested service type to the container registrations that build it, with one static
 * method per group of keys. Each method compares the type's FullName against a fixed list of
 * strings in an if/else chain. The first match returns its registrations from CreateRegistrations,
 * and no match returns EmptyArray. The methods hold no state of their own and only read their
 * argument, so they can be called in any order and as often as needed with the same outcome. Keys
 * within these methods are all distinct, so branch order never changes which registration is
 * returned.
 */
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Looks up one service type by its full name and returns how to build it: the
        /// implementation type, its lifetime, whether the container owns it, and every service type
        /// it answers to. A match is an ordinal, case-sensitive comparison of serviceType.FullName
        /// against each literal in turn. A null serviceType throws before any comparison. A type
        /// whose FullName is null never matches and falls through to EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations155(System.Type serviceType)
        {
            // The key is the service type's namespace plus its name, not the implementation's.
            // Renaming or moving the interface means this literal must change too, or lookups
            // silently fall through to EmptyArray. Moving only the implementation does not affect
            // the key.
            if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.IKycProfileTranslator")
            {
                // Argument order is implementation type, lifetime, ownership, then the service
                // types the instance is exposed as. Every Single entry in these tables pairs with
                // Owned.ByContainer.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.KycProfileTranslator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.IKycProfileTranslator));
            }
            else if (serviceType.FullName == "Mobile.Domain.Copy.Conversions.IMinInvestmentService")
            {
                // The class lives in Mobile.Infrastructure while the key is the Mobile.Domain
                // interface, so consumers asking for the domain interface are handed the
                // infrastructure class.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Conversions.MinInvestmentService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.Copy.Conversions.IMinInvestmentService));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.IPanelTitleCollectionViewModelLongFactory")
            {
                // Registered Single, so the container keeps one factory for all callers.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Title.PanelTitleCollectionViewModelLongFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Panels.Title.IPanelTitleCollectionViewModelLongFactory));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources.IGslDistanceValueSourcesFactory")
            {
                // Trace: for typeof(IGslDistanceValueSourcesFactory) the first three comparisons
                // fail and the fourth matches, so the fifth branch and the else are never
                // evaluated.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources.GslDistanceValueSourcesFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources.IGslDistanceValueSourcesFactory));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.IPositionsFilter")
            {
                // PerDependency entries in these tables always pair with Owned.Externally, so
                // each one is created for its consumer and owned by it. Changing one flag
                // without the other breaks that pairing.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.PositionsFilter), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.IPositionsFilter));
            }
            else
            {
                // An unknown type gets an empty result rather than null, so callers can iterate
                // without a null check.
                return EmptyArray;
            }
        }

        /// <summary>
        /// Three keys. A request for typeof(IRemoveFundsFromFollowerCommand) fails the
        /// deposit-asset and server-parameters comparisons and matches the third, getting a
        /// per-dependency registration with Owned.Externally.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations156(System.Type serviceType)
        {
            // The key is a Common.Domain interface but the class comes from
            // Common.Infrastructure.Server.Repositories, so the domain layer names only the
            // interface while this table supplies the repository class.
            if (serviceType.FullName == "Common.Domain.Assets.DepositAsset.IDepositAssetProvider")
            {
                // The instance answers to both IDepositAssetProvider and
                // IManagedDepositAssetProvider. Only the first is matched as a key in this method.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Assets.DepositAssetProvider), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Assets.DepositAsset.IDepositAssetProvider), typeof(Common.Infrastructure.Server.Repositories.Assets.IManagedDepositAssetProvider));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.ServerParameters.IServerParametersViewModel")
            {
                // This entry is exposed under both the interface and the concrete class, but only
                // the interface name is the key here.
                return CreateRegistrations(typeof(Mobile.ViewModels.ServerParameters.ServerParametersViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.ServerParameters.IServerParametersViewModel), typeof(Mobile.ViewModels.ServerParameters.ServerParametersViewModel));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.IRemoveFundsFromFollowerCommand")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.RemoveFundsFromFollowerCommand), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.IRemoveFundsFromFollowerCommand));
            }
            else
            {
                return EmptyArray;
            }
        }

        /// <summary>
        /// Four keys, all Single with Owned.ByContainer, so every type this method can return is
        /// owned by the container.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations157(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.Connection.Connection.CId.Translators.IHubErrorMessageTranslator")
            {
                // The typeof references are checked by the compiler, so renaming or moving the
                // class shows up as a build error, unlike a change to the string key above it.
                return CreateRegistrations(typeof(Common.Connection.Connection.CId.Translators.HubErrorMessageTranslator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Connection.Connection.CId.Translators.IHubErrorMessageTranslator));
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.IAggregatedPositionFactory")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.AggregatedPositionFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Repositories.IAggregatedPositionFactory));
            }
            else if (serviceType.FullName == "Mobile.Domain.Tutorial.IAccountAcceptanceForTutorialService")
            {
                // The tutorial key is a Mobile.Domain.Tutorial interface and the class is in
                // Mobile.Infrastructure.Tutorial; the free-margin tutorial entry in
                // GetRegistrations165 has the same layout.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.AccountAcceptanceForTutorialService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.Tutorial.IAccountAcceptanceForTutorialService));
            }
            else if (serviceType.FullName == "Common.ViewModels.Services.AssetClass.IAssetClassSettingsService")
            {
                // The instance is exposed both as the Common interface that serves as the key and
                // as a Mobile-specific interface. Asking for IMobileAssetClassSettingsService does
                // not match in this method.
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.AssetClasses.MobileAssetClassSettingsService), InstanceKind.Single, Owned.ByContainer, typeof(Common.ViewModels.Services.AssetClass.IAssetClassSettingsService), typeof(Mobile.ViewModels.Services.AssetClasses.IMobileAssetClassSettingsService));
            }
            else
            {
                return EmptyArray;
            }
        }

        /// <summary>
        /// Six keys with mixed lifetimes, five Single and one PerDependency, so the lifetime must
        /// be read branch by branch rather than assumed for the whole method.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations158(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.Domain.Symbols.SymbolStatus.ISymbolStatusOptimizedValueSourceFactory")
            {
                return CreateRegistrations(typeof(Common.Domain.Symbols.SymbolStatus.SymbolStatusOptimizedValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Symbols.SymbolStatus.ISymbolStatusOptimizedValueSourceFactory));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Services.Progress.IFullScreenProgressService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.Progress.FullScreenProgressService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Services.Progress.IFullScreenProgressService));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Protection.StopLoss.ISymbolContextStopLossStateValueSourceFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Protection.StopLoss.SymbolContextStopLossStateValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Protection.StopLoss.ISymbolContextStopLossStateValueSourceFactory));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Persistence.ISparkChartSettingsStorage")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Persistence.SparkChartSettingsStorage), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Persistence.ISparkChartSettingsStorage));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Chart.Colors.IChartColorsForUIThreadViewModel")
            {
                // This is the per-dependency entry of the method: every consumer that asks
                // receives its own instance with Owned.Externally.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Colors.ChartColorsForUIThreadViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Chart.Colors.IChartColorsForUIThreadViewModel));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items.IAccountSelectorItemViewModelFactory")
            {
                // The string must match the full nested namespace exactly; there is no partial or
                // suffix matching, so a type with the same short name elsewhere gets EmptyArray.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items.AccountSelectorItemViewModelFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items.IAccountSelectorItemViewModelFactory));
            }
            else
            {
                return EmptyArray;
            }
        }

        /// <summary>
        /// Eight keys, two of them closed forms of the same generic interface. For a closed
        /// generic, Type.FullName spells out each type argument by its assembly-qualified name
        /// inside double brackets, which is why those literals are so long.
        /// typeof(ICIdNotificationTranslatorBase&lt;ProtoCHNotification,
        /// ICIdEmailAlert&gt;).FullName must equal the string character for character.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations159(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.IDynamicLeverageTranslator")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Translators.DynamicLeverageTranslator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Symbol.IDynamicLeverageTranslator));
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Positions.IAlgoPositionProtectionWrappersContainer")
            {
                // The container class and its interface share a namespace; registered Single, so
                // one wrappers container is handed to every consumer.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Positions.AlgoPositionProtectionWrappersContainer), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Repositories.Positions.IAlgoPositionProtectionWrappersContainer));
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.Lazy.ILazyRepositoryRequestSenderFactory")
            {
                // Only the factory is registered in this method; the request senders it produces
                // come from the factory, not from this table.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.Lazy.LazyRepositoryRequestSenderFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Repositories.Lazy.ILazyRepositoryRequestSenderFactory));
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Translators.ICIdNotificationTranslatorBase`2[[Core.Connection.Protobuf.CId.Messages.ProtoCHNotification, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.CId.EmailAlerts.ICIdEmailAlert, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // This entry is keyed by the generic base but also answers to
                // ICIdEmailAlertTranslator. Only the base name is matched in this method.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Translators.CIdEmailAlertTranslator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Connection.CId.Translators.ICIdEmailAlertTranslator), typeof(Common.Infrastructure.Server.Connection.CId.Translators.ICIdNotificationTranslatorBase<Core.Connection.Protobuf.CId.Messages.ProtoCHNotification, Common.Domain.CId.EmailAlerts.ICIdEmailAlert>));
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Translators.ICIdNotificationTranslatorBase`2[[Core.Connection.Protobuf.CId.Messages.ProtoCHMarginCall, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null],[Common.Domain.CId.EmailAlerts.CIdMarginCall, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // This is the same open generic as the branch above but with different type
                // arguments, so it is a different key and builds a different translator. The
                // assembly part inside each argument belongs to the match, so moving either
                // argument type to another assembly changes FullName and this branch stops
                // matching.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Translators.CIdMarginCallNotificationTranslator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Connection.CId.Translators.ICIdMarginCallNotificationTranslator), typeof(Common.Infrastructure.Server.Connection.CId.Translators.ICIdNotificationTranslatorBase<Core.Connection.Protobuf.CId.Messages.ProtoCHMarginCall, Common.Domain.CId.EmailAlerts.CIdMarginCall>));
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.IChartSourcePromiseFactory")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ChartSource.ChartSourcePromiseFactory), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.ChartSource.IChartSourcePromiseFactory));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Kyc.Dialogs.IKycDialogManager")
            {
                // The class is in Mobile.Infrastructure but the key is a Mobile.ViewModels
                // interface, so code that knows only the view-model interface receives the
                // infrastructure class.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Kyc.Dialogs.KycDialogManager), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Kyc.Dialogs.IKycDialogManager));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Controls.Hyperlink.IHyperlinkViewModelFactory")
            {
                // This factory is registered per dependency, unlike the Single factories elsewhere
                // in these tables, so each consumer gets its own factory instance.
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.Hyperlink.HyperlinkViewModelFactory), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Controls.Hyperlink.IHyperlinkViewModelFactory));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingAccountFilter")
            {
                // This last branch of the method is also per dependency with Owned.Externally; a
                // type matching none of the eight keys falls through to the else.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.StartCopyingAccountFilter), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingAccountFilter));
            }
            else
            {
                return EmptyArray;
            }
        }

        /// <summary>
        /// Only typeof(DrawingCollectionViewModel) itself matches. A base type or an interface of
        /// it does not, because FullName is compared for equality and assignability is never
        /// checked.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations160(System.Type serviceType)
        {
            // This concrete class is keyed and exposed under its own name, with no interface in
            // between.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingCollectionViewModel")
            {
                // The concrete class is both the key and the only exposed type, built per
                // dependency with external ownership.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingCollectionViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Chart.Drawings.DrawingCollectionViewModel));
            }
            else
            {
                return EmptyArray;
            }
        }

        /// <summary>
        /// Three keys with both lifetimes: the trading-interval view model is per dependency and
        /// the other two are Single.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations161(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.ViewModels.SymbolInfo.ISymbolTradingIntervalViewModel")
            {
                return CreateRegistrations(typeof(Common.ViewModels.SymbolInfo.SymbolTradingIntervalViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Common.ViewModels.SymbolInfo.ISymbolTradingIntervalViewModel));
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Watchlist.IHubCloudWatchlistOrderProvider")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.Watchlist.HubCloudWatchlistOrderProvider), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Connection.CId.Watchlist.IHubCloudWatchlistOrderProvider));
            }
            else if (serviceType.FullName == "Common.Domain.Application.Ready.IReadyMonitorProvider")
            {
                // The implementation is named without a namespace, so it resolves through this
                // file's namespace or its usings. The key still uses the interface's full name.
                return CreateRegistrations(typeof(MobileReadyMonitorProvider), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Application.Ready.IReadyMonitorProvider));
            }
            else
            {
                return EmptyArray;
            }
        }

        /// <summary>
        /// Two keys, both Single and owned by the container.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations162(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.Symbol.ISymbolByIdLoader")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Symbol.SymbolByIdLoader), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Symbol.ISymbolByIdLoader));
            }
            else if (serviceType.FullName == "Common.Domain.Account.IKnownPhoneTradingLoginsStorage")
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.KnownPhoneTradingLoginsStorage), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Account.IKnownPhoneTradingLoginsStorage));
            }
            else
            {
                return EmptyArray;
            }
        }

        /// <summary>
        /// Five keys: a concrete chart-source class, three interfaces, and a concrete view model
        /// that also answers to an interface.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations163(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.ServerTimeBars.ServerTimeBarsSourceOrigin")
            {
                // The origin class is keyed and exposed as itself and built per dependency, so
                // each consumer gets a separate instance.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ChartSource.ServerTimeBars.ServerTimeBarsSourceOrigin), InstanceKind.PerDependency, Owned.Externally, typeof(Common.Infrastructure.Server.ChartSource.ServerTimeBars.ServerTimeBarsSourceOrigin));
            }
            else if (serviceType.FullName == "Mobile.Infrastructure.Kyc.Dialogs.IProfileStatusStorage")
            {
                // Both the interface and the class are in Mobile.Infrastructure.Kyc.Dialogs, the
                // same namespace as the KycDialogManager class registered in GetRegistrations159.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Kyc.Dialogs.ProfileStatusStorage), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Kyc.Dialogs.IProfileStatusStorage));
            }
            else if (serviceType.FullName == "Mobile.Infrastructure.Connection.Copy.ICopyConnectionAllowanceService")
            {
                // This is the registration behind CopyConnectionAllowanceService: Single and
                // container-owned, in line with the InstanceKind.Single in that class's Export
                // attribute, and exposed only as ICopyConnectionAllowanceService.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.Copy.CopyConnectionAllowanceService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Connection.Copy.ICopyConnectionAllowanceService));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.CId.ICIdEmailValueSourceFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.CId.CIdEmailValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.CId.ICIdEmailValueSourceFactory));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.StartCopyingViewModel")
            {
                // The key is the concrete class, yet the instance also answers to
                // IStartCopyingViewModel. Asking for the interface does not match in this method.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.StartCopyingViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingViewModel), typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.StartCopyingViewModel));
            }
            else
            {
                return EmptyArray;
            }
        }

        /// <summary>
        /// Seven keys; the first two are closed forms of one generic queue interface that differ
        /// only in their type arguments. The open form,
        /// typeof(IGetHistoricalDataQueueService&lt;&gt;), has a FullName ending in `1 with no
        /// argument list, so it matches neither literal and gets EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations164(System.Type serviceType)
        {
            if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.TrendBars.IGetHistoricalDataQueueService`1[[Common.Domain.TrendBars.HistoricalTrendBarsPromiseResult, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // The implementation is a non-generic class. It is exposed under the closed
                // interface written in C# syntax, and that type must be the same one the string
                // key above spells out.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.TrendBars.GetHistoricalTrendBarsQueueService), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Repositories.TrendBars.IGetHistoricalDataQueueService<Common.Domain.TrendBars.HistoricalTrendBarsPromiseResult>));
            }
            else if (serviceType.FullName == "Common.Infrastructure.Server.Repositories.TrendBars.IGetHistoricalDataQueueService`1[[Common.Infrastructure.Server.ChartSource.ChartSourceWithLiveDataPromiseResult`1[[Common.Domain.TrendBars.TrendBar, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]], Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // A second closed form of IGetHistoricalDataQueueService maps to a range-bar
                // implementation. Which queue service is built depends entirely on the type
                // argument in the key.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ChartSource.RangeBars.GetHistoricalRangeBarsQueueService), InstanceKind.Single, Owned.ByContainer, typeof(Common.Infrastructure.Server.Repositories.TrendBars.IGetHistoricalDataQueueService<Common.Infrastructure.Server.ChartSource.ChartSourceWithLiveDataPromiseResult<Common.Domain.TrendBars.TrendBar>>));
            }
            else if (serviceType.FullName == "Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IStrategyProviderMarkedFavoriteEventsObserver")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Repositories.Copy.StrategyProviders.StrategyProviderMarkedFavoriteEventsObserver), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IStrategyProviderMarkedFavoriteEventsObserver));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.Editable.Factories.IEditablePropertiesFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Properties.Editable.Factories.EditablePropertiesFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Kyc.Properties.Editable.Factories.IEditablePropertiesFactory));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.CurrentBar.IMarketSnapshotColorUIThreadValueSourceFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Title.CurrentBar.MarketSnapshotColorUIThreadValueSourceFactory), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Panels.Title.CurrentBar.IMarketSnapshotColorUIThreadValueSourceFactory));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Blotter.IBlotterSizeFormatter")
            {
                // Trace: typeof(IBlotterSizeFormatter) fails the five comparisons above and
                // matches here, so BlotterSizeFormatter comes back as Single and owned by the
                // container; the branch below is never evaluated.
                return CreateRegistrations(typeof(Mobile.ViewModels.Blotter.BlotterSizeFormatter), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Blotter.IBlotterSizeFormatter));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IModifyPositionTabProvider")
            {
                // This is the only PerLifetimeScope entry among these. One instance is shared
                // within each lifetime scope instead of following Single or PerDependency.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.ModifyPositionTabProvider), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IModifyPositionTabProvider));
            }
            else
            {
                return EmptyArray;
            }
        }

        /// <summary>
        /// Seven keys: six interfaces and one class, ConnectionDiagnosticDaemon. The last two
        /// branches are the only per-dependency entries.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations165(System.Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Tutorial.IMinimumFreeMarginForTutorialService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.MinimumFreeMarginForTutorialService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Domain.Tutorial.IMinimumFreeMarginForTutorialService));
            }
            else if (serviceType.FullName == "Common.Domain.Connection.IDelayedServerCommunicator")
            {
                // The class sits in Mobile.Infrastructure.Connection but is keyed on a
                // Common.Domain interface, so code in the common layer that asks for
                // IDelayedServerCommunicator receives this mobile class.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.DelayedServerCommunicator), InstanceKind.Single, Owned.ByContainer, typeof(Common.Domain.Connection.IDelayedServerCommunicator));
            }
            else if (serviceType.FullName == "Mobile.Infrastructure.Connection.Diagnostic.ConnectionDiagnosticDaemon")
            {
                // The class is registered as its own service type, so it can be requested only by
                // its concrete name.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.Diagnostic.ConnectionDiagnosticDaemon), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.Infrastructure.Connection.Diagnostic.ConnectionDiagnosticDaemon));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Services.QuickTrade.IQuickTradeTakeProfitSettingsService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.QuickTrade.QuickTradeTakeProfitSettingsService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Services.QuickTrade.IQuickTradeTakeProfitSettingsService));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Kyc.IKycProfilePostponedSaveService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.KycProfilePostponedSaveService), InstanceKind.Single, Owned.ByContainer, typeof(Mobile.ViewModels.Kyc.IKycProfilePostponedSaveService));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.IUIThreadIndicatorInstanceRepository")
            {
                // The indicator repository and the auto-scroll controller below are per
                // dependency, so consumers never share one instance through these registrations.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Indicators.UIThreadIndicatorInstanceRepository), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Chart.Panels.Indicators.IUIThreadIndicatorInstanceRepository));
            }
            else if (serviceType.FullName == "Mobile.ViewModels.Chart.Controllers.IAutoScrollController")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Controllers.AutoScrollController), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Chart.Controllers.IAutoScrollController));
            }
            else
            {
                // As in the other methods, a miss returns EmptyArray, so asking this method for a
                // type handled by another method also yields an empty result.
                return EmptyArray;
            }
        }
    }
}
