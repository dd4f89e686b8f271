/*
 * Maps a requested service type to its registrations by comparing the type's FullName with fixed
 * strings, spread over one method per numbered group. Each method tests its strings in turn. On a
 * match it returns what CreateRegistrations builds from four inputs: the implementation type, an
 * InstanceKind, an Owned value, and the array of service types the component is registered under.
 * When no string matches, the method returns EmptyArray. The match is by string while the
 * arguments use typeof, so the two must name the same type.
 */
namespace Mobile.Infrastructure.Container {
    using System;
    using Core.Container.Build;

    public partial class CompileTimeRegistrations : Core.Container.Registry.ICompileTimeRegistrations {
        /// <summary>
        /// Group 91 has four branches. The == comparison on strings is ordinal and case-sensitive,
        /// so the requested type must have exactly this namespace and name. A null serviceType
        /// throws NullReferenceException on the FullName access before any branch is tried.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations91(System.Type serviceType) {
            // FollowerSingleTranslator is listed only under its interface. A request for the
            // concrete class matches no string in this method and falls through to EmptyArray.
            if(serviceType.FullName == "Mobile.Infrastructure.Translators.IFollowerSingleTranslator") {
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Translators.FollowerSingleTranslator),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.Infrastructure.Translators.IFollowerSingleTranslator) });
            }

            // PerDependency and owned by the requester. Throughout this file PerDependency is
            // always paired with Owned.Externally, and Single with Owned.ByContainer. A new branch
            // should keep one of these two pairings.
            if(serviceType.FullName == "Mobile.ViewModels.Settings.QuickTrade.IQuickTradeMarketRangeViewModel") {
                // This is the only PerDependency entry in group 91. The other three branches
                // register Single components.
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Settings.QuickTrade.QuickTradeMarketRangeViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Settings.QuickTrade.IQuickTradeMarketRangeViewModel) });
            }

            // Renaming IPositionEntryPriceViewModelFactory through a refactoring tool updates the
            // typeof in the array but not this literal. The lookup would then stop matching and
            // return EmptyArray without any compile error. The same holds for every string in this
            // file.
            if(serviceType.FullName == "Mobile.ViewModels.Chart.Trades.IPositionEntryPriceViewModelFactory") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Trades.PositionEntryPriceViewModelFactory),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Chart.Trades.IPositionEntryPriceViewModelFactory) });
            }

            // The calculator and the factory above both come from Mobile.ViewModels.Chart.Trades
            // and are registered the same way. They are listed under one interface each.
            if(serviceType.FullName == "Mobile.ViewModels.Chart.Trades.IProtectionViewModelStateCalculator") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Trades.ProtectionViewModelStateCalculator),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Chart.Trades.IProtectionViewModelStateCalculator) });
            }

            // This is also reached when FullName is null, as it is for a generic type parameter.
            // Comparing a null string with == gives false rather than throwing, so every branch is
            // skipped.
            return EmptyArray;
        }
        
        /// <summary>
        /// Group 93 has five branches, all Single. Two of them key on closed generic types, whose
        /// FullName strings carry assembly details.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations93(System.Type serviceType) {
            if(serviceType.FullName == "Common.Infrastructure.Server.Repositories.IFrontendPumpSource`1[[Common.Domain.Deals.IFrontendClosingLightDeal, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]") {
                // DealPumpSource is registered only under the closed generic interface. It is
                // reached for IFrontendPumpSource of IFrontendClosingLightDeal and not for other
                // type arguments.
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Server.Repositories.Deals.DealPumpSource),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Infrastructure.Server.Repositories.IFrontendPumpSource<Common.Domain.Deals.IFrontendClosingLightDeal>) });
            }

            // This uses the same open interface as the branch above, with a different type
            // argument. The argument decides the implementation: IBonusTransaction selects
            // BonusTransactionsPumpSource, while IFrontendClosingLightDeal selected
            // DealPumpSource. The open name alone picks nothing.
            if(serviceType.FullName == "Common.Infrastructure.Server.Repositories.IFrontendPumpSource`1[[Common.Domain.Bonuses.IBonusTransaction, Client, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null]]") {
                // The array lists two service types, IBonusTransactionsPumpSource and the generic
                // interface. Only the generic name opens this branch, though, and no string in
                // this method matches IBonusTransactionsPumpSource.
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Server.Repositories.Bonuses.BonusTransactionsPumpSource),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Infrastructure.Server.Repositories.Bonuses.IBonusTransactionsPumpSource), typeof(Common.Infrastructure.Server.Repositories.IFrontendPumpSource<Common.Domain.Bonuses.IBonusTransaction>) });
            }

            // KycStorage is listed under one interface from the same CId.ProfileManagement
            // namespace.
            if(serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.ProfileManagement.IKycStorage") {
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Server.Connection.CId.ProfileManagement.KycStorage),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Infrastructure.Server.Connection.CId.ProfileManagement.IKycStorage) });
            }

            // The requested contract is in Common.Domain.Async, but the implementation is in
            // Mobile.Domain.Async. The match depends only on the interface's namespace and name,
            // so moving the implementation class does not affect it.
            if(serviceType.FullName == "Common.Domain.Async.ISingularAsyncOperationFactory") {
                return CreateRegistrations(
                    typeof(Mobile.Domain.Async.SingularAsyncOperationFactory),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Domain.Async.ISingularAsyncOperationFactory) });
            }

            if(serviceType.FullName == "Mobile.ViewModels.Symbols.ISymbolStateDescriptionService") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Symbols.SymbolStateDescriptionService),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Symbols.ISymbolStateDescriptionService) });
            }

            // Reached for any type other than the five names above, including the open generic
            // IFrontendPumpSource`1 itself. Its FullName has no bracketed argument, so it matches
            // neither generic string.
            return EmptyArray;
        }
        
        /// <summary>
        /// Group 94 has five branches. Three are PerDependency (the pipeline manager, the
        /// protection profit factory and the chart colors view model) and two are Single.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations94(System.Type serviceType) {
            // PipelineManager is PerDependency and externally owned. It is listed only under
            // IPipelineManager from the same PipelineManagement namespace.
            if(serviceType.FullName == "Common.Connection.Connection.PipelineManagement.IPipelineManager") {
                return CreateRegistrations(
                    typeof(Common.Connection.Connection.PipelineManagement.PipelineManager),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Common.Connection.Connection.PipelineManagement.IPipelineManager) });
            }

            // The factory is PerDependency and externally owned, unlike the Single factories in
            // this file. Each requester therefore gets its own instance.
            if(serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.Protection.Details.IProtectionProfitFormattedWithPrefixValueSourceFactory") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Trades.Positions.Protection.Details.ProtectionProfitFormattedWithPrefixValueSourceFactory),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Chart.Trades.Positions.Protection.Details.IProtectionProfitFormattedWithPrefixValueSourceFactory) });
            }

            // MainPanelViewModelFactory is Single and owned by the container. This differs from
            // the PerDependency factory in the branch above.
            if(serviceType.FullName == "Mobile.ViewModels.Chart.Panels.IMainPanelViewModelFactory") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Panels.MainPanelViewModelFactory),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Chart.Panels.IMainPanelViewModelFactory) });
            }

            // The chart colors view model is PerDependency. It is registered under its interface
            // only, so the concrete MainThreadChartColorsViewModel is not a key here.
            if(serviceType.FullName == "Mobile.ViewModels.Chart.Colors.IMainThreadChartColorsViewModel") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Colors.MainThreadChartColorsViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Chart.Colors.IMainThreadChartColorsViewModel) });
            }

            // The interface lives under Common.ViewModels...Watchlist.FindSymbols, while the
            // implementation is under Mobile.ViewModels...FindAndAddTree.Groups. Only the
            // interface path in the string has to stay in step with the code.
            if(serviceType.FullName == "Common.ViewModels.Apps.TradeApp.Watchlist.FindSymbols.ISymbolGroupsViewModelsFactory") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups.SymbolGroupsViewModelsFactory),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.ViewModels.Apps.TradeApp.Watchlist.FindSymbols.ISymbolGroupsViewModelsFactory) });
            }

            // This is the fall-through for group 94 when none of the five interface names match.
            return EmptyArray;
        }
        
        /// <summary>
        /// Group 95 has two branches: one PerDependency storage and one Single factory.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations95(System.Type serviceType) {
            // UIThreadIndicatorInstancePerChartStorage is PerDependency and externally owned, so
            // it keeps the pairing used for every PerDependency entry.
            if(serviceType.FullName == "Mobile.AlgoModel.Indicators.IUIThreadIndicatorInstancePerChartStorage") {
                return CreateRegistrations(
                    typeof(Mobile.AlgoModel.Indicators.UIThreadIndicatorInstancePerChartStorage),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.AlgoModel.Indicators.IUIThreadIndicatorInstancePerChartStorage) });
            }

            // The interface is in Mobile.ViewModels.Collections, and the implementation is in
            // Mobile.ViewModels.Navigation. The string follows the interface's namespace, not the
            // implementation's.
            if(serviceType.FullName == "Mobile.ViewModels.Collections.IUIThreadCollectionFactory") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Navigation.UIThreadCollectionFactory),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Collections.IUIThreadCollectionFactory) });
            }

            // Returned for every type other than the two names in group 95.
            return EmptyArray;
        }
        
        /// <summary>
        /// Group 96 holds a single branch, so any other requested type gets EmptyArray.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations96(System.Type serviceType) {
            // The interface is in Chart.Controllers and the implementation is in Chart.Settings. A
            // change to either namespace must also change the matching string or typeof.
            if(serviceType.FullName == "Mobile.ViewModels.Chart.Controllers.IScrollToTheRightestPositionService") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Settings.ScrollToTheRightestPositionService),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Chart.Controllers.IScrollToTheRightestPositionService) });
            }

            return EmptyArray;
        }
        
        /// <summary>
        /// Group 97 has three branches: two Single and one PerDependency.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations97(System.Type serviceType) {
            // AccountEnvironmentValueSource and its interface share Common.ViewModels.Account. The
            // component is Single and owned by the container.
            if(serviceType.FullName == "Common.ViewModels.Account.IAccountEnvironmentValueSource") {
                return CreateRegistrations(
                    typeof(Common.ViewModels.Account.AccountEnvironmentValueSource),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.ViewModels.Account.IAccountEnvironmentValueSource) });
            }

            // The color area factory is Single and listed only under IColorAreaViewModelFactory.
            if(serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea.IColorAreaViewModelFactory") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea.ColorAreaViewModelFactory),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea.IColorAreaViewModelFactory) });
            }

            // BonusesPageViewModel is PerDependency and externally owned. It is reached only
            // through its interface name.
            if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Bonuses.IBonusesPageViewModel") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.TradeApp.Bonuses.BonusesPageViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Apps.TradeApp.Bonuses.IBonusesPageViewModel) });
            }

            return EmptyArray;
        }
        
        /// <summary>
        /// Group 98 is the largest here, with nine branches: four Single and five PerDependency.
        /// Only one can match a given type, because the nine strings are all different.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations98(System.Type serviceType) {
            // RangeBarAggregatorFactory is Single and listed under its interface only.
            if(serviceType.FullName == "Common.Infrastructure.Server.ChartSource.RangeBars.IRangeBarAggregatorFactory") {
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Server.ChartSource.RangeBars.RangeBarAggregatorFactory),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Infrastructure.Server.ChartSource.RangeBars.IRangeBarAggregatorFactory) });
            }

            // The interface comes from Common.Infrastructure.Persistence, while the scripts come
            // from the Mobile assembly. One shared instance serves every request.
            if(serviceType.FullName == "Common.Infrastructure.Persistence.IMigrationScriptsProvider") {
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Persistence.Migration.MigrationScripts),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Infrastructure.Persistence.IMigrationScriptsProvider) });
            }

            // LogEventService is Single and owned by the container. It shares the
            // CustomInAppEvents namespace with its interface.
            if(serviceType.FullName == "Mobile.Infrastructure.Analytic.CustomInAppEvents.ILogEventService") {
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Analytic.CustomInAppEvents.LogEventService),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.Infrastructure.Analytic.CustomInAppEvents.ILogEventService) });
            }

            // Two service types are listed, the interface and the concrete SimpleShareViewModel.
            // The branch opens only for the interface name, and no string in this method is the
            // concrete class's FullName.
            if(serviceType.FullName == "Mobile.ViewModels.PartnerProgram.SimpleShare.ISimpleShareViewModel") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.PartnerProgram.SimpleShare.SimpleShareViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.PartnerProgram.SimpleShare.ISimpleShareViewModel), typeof(Mobile.ViewModels.PartnerProgram.SimpleShare.SimpleShareViewModel) });
            }

            // This has the same shape as the branch above: the array holds both
            // ICreateLiveAccountFormViewModel and the concrete class, but only the interface
            // string is tested.
            if(serviceType.FullName == "Mobile.ViewModels.Login.Live.ICreateLiveAccountFormViewModel") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Login.Live.CreateLiveAccountFormViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Login.Live.ICreateLiveAccountFormViewModel), typeof(Mobile.ViewModels.Login.Live.CreateLiveAccountFormViewModel) });
            }

            // Unlike the other branches, this key is a concrete class name, AddIndicatorViewModel,
            // not an interface. The type is both the implementation and its own single service
            // type, so requesting it directly returns its registrations.
            if(serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.AddIndicator.AddIndicatorViewModel") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.IndicatorList.AddIndicator.AddIndicatorViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Chart.IndicatorList.AddIndicator.AddIndicatorViewModel) });
            }

            // SymbolInWatchlistsItemsViewModelFactory is Single, owned by the container, and
            // listed under its interface only.
            if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists.ISymbolInWatchlistsItemsViewModelFactory") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists.SymbolInWatchlistsItemsViewModelFactory),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists.ISymbolInWatchlistsItemsViewModelFactory) });
            }

            // DepositDemoViewModel is PerDependency and externally owned.
            if(serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Deposit.IDepositDemoViewModel") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.FundsManagementApp.Deposit.DepositDemoViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Apps.FundsManagementApp.Deposit.IDepositDemoViewModel) });
            }

            // LimitedRiskAwareViewModel is PerDependency. It is the last of the nine tests before
            // the fall-through.
            if(serviceType.FullName == "Mobile.ViewModels.Accounts.ILimitedRiskAwareViewModel") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Accounts.LimitedRiskAwareViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Accounts.ILimitedRiskAwareViewModel) });
            }

            // Returned when none of group 98's nine names match.
            return EmptyArray;
        }
        
        /// <summary>
        /// Group 99 has four branches, split evenly between Single and PerDependency.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations99(System.Type serviceType) {
            // The interface sits directly in Common.ViewModels.Login, while the implementation is
            // nested under TradingAccountsWindow.Pages.CreateAccount.
            if(serviceType.FullName == "Common.ViewModels.Login.ICreateDemoAccountMessages") {
                return CreateRegistrations(
                    typeof(Common.ViewModels.Login.TradingAccountsWindow.Pages.CreateAccount.CreateDemoAccountMessages),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.ViewModels.Login.ICreateDemoAccountMessages) });
            }

            // SymbolCategoryTranslator is listed under five service types. These are its own
            // interface plus four generic translator interfaces, each closed over
            // ProtoSymbolCategory and ISymbolCategory. One of them, IDomainToProtoTranslator, is
            // in Common.Infrastructure rather than Server.Translators. Only the non-generic
            // ISymbolCategoryTranslator name opens this branch.
            if(serviceType.FullName == "Common.Infrastructure.Server.Translators.ISymbolCategoryTranslator") {
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Server.Translators.SymbolCategoryTranslator),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Infrastructure.Server.Translators.ISymbolCategoryTranslator), typeof(Common.Infrastructure.Server.Translators.IProtoDomainTranslator<Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Common.Domain.Symbols.ISymbolCategory>), typeof(Common.Infrastructure.IDomainToProtoTranslator<Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Common.Domain.Symbols.ISymbolCategory>), typeof(Common.Infrastructure.Server.Translators.IProtoDomainOneWayTranslator<Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Common.Domain.Symbols.ISymbolCategory>), typeof(Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.Server.Common.ProtoSymbolCategory, Common.Domain.Symbols.ISymbolCategory>) });
            }

            // The tick tab view model is PerDependency and reached only through its interface.
            if(serviceType.FullName == "Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorTickTabViewModel") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Settings.Period.PeriodSelectorTickTabViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorTickTabViewModel) });
            }

            // ChartTargetSheetViewModel is PerDependency and externally owned.
            if(serviceType.FullName == "Mobile.ViewModels.Chart.Targets.ActionSheet.IChartTargetSheetViewModel") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Targets.ActionSheet.ChartTargetSheetViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Chart.Targets.ActionSheet.IChartTargetSheetViewModel) });
            }

            // Returned when the type matches none of the four names in group 99.
            return EmptyArray;
        }
        
        /// <summary>
        /// Group 100 has two branches: a Single translator and a PerDependency action sheet view
        /// model.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations100(System.Type serviceType) {
            // CIdProfileTranslator is Single and listed only under ICIdProfileTranslator.
            if(serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Translators.ICIdProfileTranslator") {
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Server.Connection.CId.Translators.CIdProfileTranslator),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Infrastructure.Server.Connection.CId.Translators.ICIdProfileTranslator) });
            }

            // OrderActionSheetViewModel is PerDependency and reached only through its interface.
            if(serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.Modify.IOrderActionSheetViewModel") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.Modify.OrderActionSheetViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.Modify.IOrderActionSheetViewModel) });
            }

            return EmptyArray;
        }
        
        /// <summary>
        /// Group 101 has two branches: one Single and one PerDependency.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations101(System.Type serviceType) {
            // MarginQuestionTranslator is Single and owned by the container, under its one
            // interface.
            if(serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.IMarginQuestionTranslator") {
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Server.ProfileManagement.Translation.MarginQuestionTranslator),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Infrastructure.Server.ProfileManagement.Translation.IMarginQuestionTranslator) });
            }

            // The latency-measuring connection is PerDependency and externally owned.
            // Requesters are not expected to share one connection.
            if(serviceType.FullName == "Common.Infrastructure.Connection.Connections.BestProxy.Measure.IProxyLatencyMeasureConnection") {
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Connection.Connections.BestProxy.Measure.ProxyLatencyMeasureConnection),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Common.Infrastructure.Connection.Connections.BestProxy.Measure.IProxyLatencyMeasureConnection) });
            }

            // Returned when neither name in group 101 matches.
            return EmptyArray;
        }
        
        /// <summary>
        /// Lookup for analytics, account creation, link parsing and chat attachment services. All
        /// four are Single instances owned by the container.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations102(System.Type serviceType) {
            // Each of the four branches in this group lists exactly one service type, so each
            // implementation is reachable here only through its interface name.
            if(serviceType.FullName == "Common.Infrastructure.Analytic.Segment.UserPropertiesHandlers.IUserPropertiesHandlersFactory") {
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Analytic.Segment.UserPropertiesHandlers.UserPropertiesHandlersFactory),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Infrastructure.Analytic.Segment.UserPropertiesHandlers.IUserPropertiesHandlersFactory) });
            }

            // The account creation factory and its interface share the same AccountCreation
            // namespace.
            if(serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.ICreateDefaultAccountParametersPromiseFactory") {
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.CreateDefaultAccountParametersPromiseFactory),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.ICreateDefaultAccountParametersPromiseFactory) });
            }

            // The implementation class name does not repeat the interface name. It is used exactly
            // as written in the typeof, and only the interface name appears in the string.
            if(serviceType.FullName == "Mobile.Infrastructure.Analytic.Monitors.CampaignData.IFirebaseDynamicLinkParser") {
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Analytic.Monitors.CampaignData.FirebaseDynamicFirebaseDynamicLinkParser),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.Infrastructure.Analytic.Monitors.CampaignData.IFirebaseDynamicLinkParser) });
            }

            // ChatAttachmentFileNameProvider is the last test in group 102 before the
            // fall-through.
            if(serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.Attachments.IChatAttachmentFileNameProvider") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.ChatApp.Attachments.ChatAttachmentFileNameProvider),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Apps.ChatApp.Attachments.IChatAttachmentFileNameProvider) });
            }

            return EmptyArray;
        }
        
        /// <summary>
        /// Group 103 has three branches: two Single and one PerDependency.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations103(System.Type serviceType) {
            // PushFilter is Single and listed under IPushFilter only.
            if(serviceType.FullName == "Mobile.Infrastructure.Pushes.Messages.IPushFilter") {
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Pushes.Messages.PushFilter),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.Infrastructure.Pushes.Messages.IPushFilter) });
            }

            // AddNewBlotterItemsService is Single and owned by the container.
            if(serviceType.FullName == "Mobile.Infrastructure.Blotter.Items.IAddNewBlotterItemsService") {
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Blotter.Items.AddNewBlotterItemsService),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.Infrastructure.Blotter.Items.IAddNewBlotterItemsService) });
            }

            // KycAttachmentHandler is PerDependency and externally owned. KycAttachmentCommand,
            // from the parent DocumentUpload namespace, is registered in group 104 with the same
            // pairing.
            if(serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.AttachmentHandler.IKycAttachmentHandler") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.AttachmentHandler.KycAttachmentHandler),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.AttachmentHandler.IKycAttachmentHandler) });
            }

            // Returned for any type other than the three names in group 103.
            return EmptyArray;
        }
        
        /// <summary>
        /// Group 104 has four branches. Only the assembly manager among them is Single.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations104(System.Type serviceType) {
            // CreateDemoAndLiveAuthenticateDemoPromise is PerDependency and externally owned. It
            // is listed under its interface only.
            if(serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.ICreateDemoAndLiveAuthenticateDemoPromise") {
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.CreateDemoAndLiveAuthenticateDemoPromise),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Common.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.ICreateDemoAndLiveAuthenticateDemoPromise) });
            }

            // The interface is IAssemblyManager, while the implementation is the Mobile-specific
            // MobileAssemblyManager. One shared instance serves every
            // request.
            if(serviceType.FullName == "Mobile.AlgoModel.PluginSystem.IAssemblyManager") {
                return CreateRegistrations(
                    typeof(Mobile.AlgoModel.PluginSystem.MobileAssemblyManager),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.AlgoModel.PluginSystem.IAssemblyManager) });
            }

            // KycAttachmentCommand is PerDependency, like the attachment handler in group 103.
            if(serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycAttachmentCommand") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.KycAttachmentCommand),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycAttachmentCommand) });
            }

            // The array holds both INewsDetailsViewModel and the concrete class, but only the
            // interface name is tested here.
            if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.Details.INewsDetailsViewModel") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.TradeApp.News.Details.NewsDetailsViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Apps.TradeApp.News.Details.INewsDetailsViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.News.Details.NewsDetailsViewModel) });
            }

            // Returned when none of the four names in group 104 match.
            return EmptyArray;
        }
        
        /// <summary>
        /// Group 105 has five branches. Four are Single, and only the visible min/max provider is
        /// PerDependency.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations105(System.Type serviceType) {
            // The requested interface is in Common.Domain, but the implementation is
            // OptimizedQuoteSubscriptionService from the server infrastructure. One shared
            // instance serves every request.
            if(serviceType.FullName == "Common.Domain.Symbols.Quotes.IQuoteSubscriptionService") {
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Server.Quotes.OptimizedQuoteSubscriptionService),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Domain.Symbols.Quotes.IQuoteSubscriptionService) });
            }

            // DeeplinkCreator is Single and listed under IDeeplinkCreator only.
            if(serviceType.FullName == "Mobile.Infrastructure.DeepLinks.IDeeplinkCreator") {
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.DeepLinks.DeeplinkCreator),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.Infrastructure.DeepLinks.IDeeplinkCreator) });
            }

            // ProtectionContextFactory is in the same Chart.Trades namespace as the two factories
            // in group 91, but it is looked up here in group 105.
            if(serviceType.FullName == "Mobile.ViewModels.Chart.Trades.IProtectionContextFactory") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Trades.ProtectionContextFactory),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.ViewModels.Chart.Trades.IProtectionContextFactory) });
            }

            // MainPanelVisibleMinMaxProvider is PerDependency and externally owned.
            if(serviceType.FullName == "Mobile.ViewModels.Chart.Services.IMainPanelVisibleMinMaxProvider") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Services.MainPanelVisibleMinMaxProvider),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Chart.Services.IMainPanelVisibleMinMaxProvider) });
            }

            // The interface is in Core.Framework.Extension.Time, and the implementation is in
            // Core.Framework.Extension.Implementation.Time. Only the interface path must match the
            // string.
            if(serviceType.FullName == "Core.Framework.Extension.Time.ITimeZoneService") {
                return CreateRegistrations(
                    typeof(Core.Framework.Extension.Implementation.Time.TimeZoneService),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Core.Framework.Extension.Time.ITimeZoneService) });
            }

            // Returned when none of the five names in group 105 match.
            return EmptyArray;
        }
        
        /// <summary>
        /// Group 106 has four branches: two Single and two PerDependency.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations106(System.Type serviceType) {
            // CreateDemoTraderAccountService is Single and owned by the container.
            if(serviceType.FullName == "Common.Infrastructure.Connection.CreateAccount.ICreateDemoTraderAccountService") {
                return CreateRegistrations(
                    typeof(Common.Infrastructure.Connection.CreateAccount.CreateDemoTraderAccountService),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Common.Infrastructure.Connection.CreateAccount.ICreateDemoTraderAccountService) });
            }

            // The array lists ICopyAvailableRequestsStatusReader before
            // ICopyAvailableRequestsStatusService. Only the service interface's name opens this
            // branch, and no string in this method is the reader's name.
            if(serviceType.FullName == "Mobile.Domain.Copy.ICopyAvailableRequestsStatusService") {
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Copy.CopyAvailableRequestsStatusService),
                    Core.Container.Attributes.InstanceKind.Single,
                    Core.Container.Build.Owned.ByContainer,
                    new[] { typeof(Mobile.Domain.Copy.ICopyAvailableRequestsStatusReader), typeof(Mobile.Domain.Copy.ICopyAvailableRequestsStatusService) });
            }

            // NavigationHeaderViewModel is PerDependency. It is listed under its interface and its
            // concrete class, and keyed by the interface name.
            if(serviceType.FullName == "Mobile.ViewModels.Main.INavigationHeaderViewModel") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Main.NavigationHeaderViewModel),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Main.INavigationHeaderViewModel), typeof(Mobile.ViewModels.Main.NavigationHeaderViewModel) });
            }

            // MobileExtraDataDownloader is PerDependency and externally owned. It is the last test
            // in group 106.
            if(serviceType.FullName == "Mobile.ViewModels.Chart.LazyLoading.IMobileExtraDataDownloader") {
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.LazyLoading.MobileExtraDataDownloader),
                    Core.Container.Attributes.InstanceKind.PerDependency,
                    Core.Container.Build.Owned.Externally,
                    new[] { typeof(Mobile.ViewModels.Chart.LazyLoading.IMobileExtraDataDownloader) });
            }

            // Returned for any type other than the four names in group 106.
            return EmptyArray;
        }
    }
}
