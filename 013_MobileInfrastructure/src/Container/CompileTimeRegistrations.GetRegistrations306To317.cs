/*
 * Resolves service types to container registrations through static lookup methods, numbered 306 to
 * 317, on the partial CompileTimeRegistrations class. Each method reads serviceType.FullName and
 * compares it in turn against literal interface or class names. On the first match it returns the
 * result of CreateRegistrations, built from the implementation type, an InstanceKind, an Owned
 * value and the array of service types that implementation is exposed as. A name that matches none
 * of a method's keys gets EmptyArray. The methods share no state and touch nothing besides
 * CreateRegistrations and EmptyArray, so their result depends only on the argument, and each
 * method sees only its own keys.
 */
using Common.ViewModels.Protection.StopLoss;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using System;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Maps one requested service type to its registration set by comparing the type's full
        /// name against fixed strings. String == is ordinal and case-sensitive, and a null
        /// serviceType throws NullReferenceException on FullName before any check runs.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations306(Type serviceType)
        {
            // The key is the namespace-qualified interface name written as a literal, not a typeof
            // comparison. Moving or renaming the interface without editing this string leaves it
            // silently unmatched.
            if ((serviceType.FullName == "Common.Connection.Connection.Services.IBufferPoolService"))
            {
                // The type array lists every service the implementation is exposed as. Here it is
                // only the interface just matched.
                return CreateRegistrations(typeof(Common.Connection.Connection.Services.BufferPoolService), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Common.Connection.Connection.Services.IBufferPoolService)}));
            }
            // Every branch returns, so a call yields at most one registration set. All keys in
            // this method are distinct, so reordering the checks changes no result.
            if ((serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.ILeverageQuestionTranslator"))
            {
                // LeverageQuestionTranslator and CryptoExperienceTranslator in method 312 share
                // the Common.Infrastructure.Server.ProfileManagement.Translation namespace but are
                // answered by different methods. Finding where a translator is registered
                // therefore means searching across methods, not within one.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.Translation.LeverageQuestionTranslator), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Common.Infrastructure.Server.ProfileManagement.Translation.ILeverageQuestionTranslator)}));
            }
            // The comparison is on the name string alone, so any Type whose FullName spells this
            // literal reaches the branch. The registration it returns is built from the typeof
            // expressions inside, not from the requested Type.
            if ((serviceType.FullName == "Mobile.ViewModels.TestTools.BugTemplate.IBugTemplateLinkService"))
            {
                // The implementation lives in Mobile.Infrastructure.TestInstrumentation, but the
                // key names the interface in Mobile.ViewModels.TestTools. Moving the class only
                // touches the typeof here; moving the interface also requires editing the key
                // string.
                return CreateRegistrations(typeof(Mobile.Infrastructure.TestInstrumentation.BugTemplate.BugTemplateLinkService), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Mobile.ViewModels.TestTools.BugTemplate.IBugTemplateLinkService)}));
            }
            // This dotted form is the FullName of a top-level, non-generic type. If this interface
            // were nested inside another class, its FullName would use '+' before the nested name,
            // and this literal would no longer match.
            if ((serviceType.FullName == "Mobile.Infrastructure.Blotter.Bootstrapper.IBlotterFeatureBootstrapper"))
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Bootstrapper.BlotterFeatureBootstrapper), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Mobile.Infrastructure.Blotter.Bootstrapper.IBlotterFeatureBootstrapper)}));
            }
            if ((serviceType.FullName == "Common.ViewModels.PopupNotifications.ITradePopupsSupervisor"))
            {
                // A Mobile implementation answers for a Common interface. The key string must
                // follow the Common interface's namespace, not the class's.
                return CreateRegistrations(typeof(Mobile.ViewModels.PopupNotification.MobileTradePopupsSupervisor), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Common.ViewModels.PopupNotifications.ITradePopupsSupervisor)}));
            }
            // This is the longest key in the method, and a one-character slip anywhere in it still
            // compiles. The key must spell exactly the name used in the typeof inside the branch,
            // or the exposed service and the lookup key drift apart.
            if ((serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.Editable.StringProperties.Validation.IKycProfilePhonePropertyViewModelValidator"))
            {
                // In every entry in this file, PerDependency goes with Owned.Externally and Single
                // goes with Owned.ByContainer. When changing one of these two arguments, keep them
                // paired the same way as the rest of the table.
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Properties.Editable.StringProperties.Validation.KycProfilePhonePropertyViewModelValidator), InstanceKind.PerDependency, Owned.Externally, (new Type[] {
                                typeof(Mobile.ViewModels.Kyc.Properties.Editable.StringProperties.Validation.IKycProfilePhonePropertyViewModelValidator)}));
            }
            // The key, the implementation and the exposed interface all sit in
            // Mobile.ViewModels.Commands. Moving this pair means editing the literal and both
            // typeof expressions together.
            if ((serviceType.FullName == "Mobile.ViewModels.Commands.IManageAccountCommandFactory"))
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Commands.ManageAccountCommandFactory), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Mobile.ViewModels.Commands.IManageAccountCommandFactory)}));
            }
            if ((serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.TradeTabs.ITradeTabsProvider"))
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.TradeTabs.TradeTabsProvider), InstanceKind.PerDependency, Owned.Externally, (new Type[] {
                                typeof(Mobile.ViewModels.Apps.TradeApp.TradeTabs.ITradeTabsProvider)}));
            }
            // The exposed array lists the interface first and the class second. The key tested
            // here is the second entry, whereas in most branches the key is the only entry.
            if ((serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.CreateNewAlertViewModel"))
            {
                // Exposed as both ICreateNewAlertViewModel and the concrete class. The key above
                // tests only the concrete name, so a request for the interface does not match in
                // this method.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.CreateNewAlertViewModel), InstanceKind.PerDependency, Owned.Externally, (new Type[] {
                                typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.ICreateNewAlertViewModel),
                                typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.CreateNewAlertViewModel)}));
            }
            // A type that matches nothing in this method is compared ten times, with FullName read
            // afresh for each check, before EmptyArray is returned.
            if ((serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.Grouping.IFollowerGroupsViewModelsFactory"))
            {
                // The exposed set holds exactly the interface named in the test above. This is the
                // usual shape for single-service branches in this file.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Followers.Grouping.FollowerGroupsViewModelsFactory), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Mobile.ViewModels.Apps.CopyApp.Followers.Grouping.IFollowerGroupsViewModelsFactory)}));
            }
            // An unmatched type falls through to EmptyArray rather than throwing. A typo in any
            // key string in this method therefore shows up only as a missing registration at
            // resolve time, never as a build error.
            return EmptyArray;
        }

        /// <summary>
        /// This method has four distinct keys, so a request matches at most one, and once a branch
        /// returns the remaining comparisons never run. A null serviceType fails on the first
        /// FullName read, as in method 306.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations307(Type serviceType)
        {
            // Worked case: for
            // typeof(Mobile.Domain.Copy.StrategyProviders.IStrategyProviderStatisticRepository),
            // this first test fails and the second succeeds. The third and fourth comparisons are
            // never evaluated.
            if ((serviceType.FullName == "Mobile.Infrastructure.Tutorial.Daemons.Analytic.IKycStatusAnalyticStringProvider"))
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.Daemons.Analytic.KycStatusAnalyticStringProvider), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Mobile.Infrastructure.Tutorial.Daemons.Analytic.IKycStatusAnalyticStringProvider)}));
            }
            if ((serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.IStrategyProviderStatisticRepository"))
            {
                // The interface is in Mobile.Domain while the repository class is in
                // Mobile.Infrastructure.Repositories. Only the Domain name appears in the key.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Repositories.Copy.StrategyProviders.Statistic.StrategyProviderStatisticRepository), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Mobile.Domain.Copy.StrategyProviders.IStrategyProviderStatisticRepository)}));
            }
            if ((serviceType.FullName == "Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci.IFibonacciLevelsService"))
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci.FibonacciLevelsService), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci.IFibonacciLevelsService)}));
            }
            // WithdrawalTabViewModel is the only entry in this method using PerDependency with
            // Owned.Externally. The other three entries are Single with Owned.ByContainer.
            if ((serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.IWithdrawalTabViewModel"))
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.WithdrawalTabViewModel), InstanceKind.PerDependency, Owned.Externally, (new Type[] {
                                typeof(Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.IWithdrawalTabViewModel)}));
            }
            // Reached for any name not among the four above. That includes the concrete classes
            // registered here, because every key in this method names an interface.
            return EmptyArray;
        }

        /// <summary>
        /// Of the five entries in this method, three are PerDependency with Owned.Externally and
        /// two are Single with Owned.ByContainer.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations308(Type serviceType)
        {
            // Matched by the concrete class name rather than its interface. The registration still
            // lists ITakeProfitProtectionFactory as an exposed service.
            if ((serviceType.FullName == "Common.Domain.Protection.TakeProfitProtectionFactory"))
            {
                // The exposed array puts the concrete class before ITakeProfitProtectionFactory.
                // This is the reverse order of the CreateNewAlertViewModel entry in method 306,
                // where the key is also the concrete class.
                return CreateRegistrations(typeof(Common.Domain.Protection.TakeProfitProtectionFactory), InstanceKind.PerDependency, Owned.Externally, (new Type[] {
                                typeof(Common.Domain.Protection.TakeProfitProtectionFactory),
                                typeof(Common.Domain.Protection.ITakeProfitProtectionFactory)}));
            }
            if ((serviceType.FullName == "Common.Infrastructure.Connection.QualityStatistics.IStatisticReportUriProvider"))
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Connection.QualityStatistics.StatisticReportUriProvider), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Common.Infrastructure.Connection.QualityStatistics.IStatisticReportUriProvider)}));
            }
            if ((serviceType.FullName == "Common.Infrastructure.Server.Statistic.ITimeLimitedServerCommunicatorFactory"))
            {
                // Unlike the other factories in this file, this factory is registered as
                // PerDependency with Owned.Externally instead of Single with
                // Owned.ByContainer.
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Statistic.TimeLimitedServerCommunicatorFactory), InstanceKind.PerDependency, Owned.Externally, (new Type[] {
                                typeof(Common.Infrastructure.Server.Statistic.ITimeLimitedServerCommunicatorFactory)}));
            }
            if ((serviceType.FullName == "Mobile.AlgoModel.PluginSystem.IMainThreadIndicatorInstance"))
            {
                return CreateRegistrations(typeof(Mobile.AlgoModel.PluginSystem.MainThreadIndicatorInstance), InstanceKind.PerDependency, Owned.Externally, (new Type[] {
                                typeof(Mobile.AlgoModel.PluginSystem.IMainThreadIndicatorInstance)}));
            }
            // The key and both types share Mobile.ViewModels.Chart.Panels.Drawings, so moving this
            // namespace touches the literal and both typeof expressions at once.
            if ((serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.ISelectedDrawingMainThreadService"))
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Drawings.SelectedDrawingMainThreadService), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Mobile.ViewModels.Chart.Panels.Drawings.ISelectedDrawingMainThreadService)}));
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method has four keys, two in Common and two in Mobile. Only the overview-tab
        /// ViewModel at the end is PerDependency with Owned.Externally.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations309(Type serviceType)
        {
            // The key and the class both live in Common.ViewModels.ChangesTracking, and the
            // factory is Single with Owned.ByContainer.
            if ((serviceType.FullName == "Common.ViewModels.ChangesTracking.IHasChangesAggregatorFactory"))
            {
                return CreateRegistrations(typeof(Common.ViewModels.ChangesTracking.HasChangesAggregatorFactory), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Common.ViewModels.ChangesTracking.IHasChangesAggregatorFactory)}));
            }
            // The key and the class both live in Mobile.Infrastructure.Trading. The next entry
            // differs: its interface and class are split across ViewModels and Infrastructure.
            if ((serviceType.FullName == "Mobile.Infrastructure.Trading.INotEnoughBalanceEventSource"))
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Trading.NotEnoughBalanceEventSource), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Mobile.Infrastructure.Trading.INotEnoughBalanceEventSource)}));
            }
            if ((serviceType.FullName == "Mobile.ViewModels.Main.ConnectionStatus.IConnectionStatusTypeValueSource"))
            {
                // The interface sits under Mobile.ViewModels and the implementation under
                // Mobile.Infrastructure. The key string tracks the ViewModels name.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Main.ConnectionStatus.ConnectionStatusTypeValueSource), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Mobile.ViewModels.Main.ConnectionStatus.IConnectionStatusTypeValueSource)}));
            }
            if ((serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderOverviewTabViewModel"))
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.StrategyProviderOverviewTabViewModel), InstanceKind.PerDependency, Owned.Externally, (new Type[] {
                                typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderOverviewTabViewModel)}));
            }
            return EmptyArray;
        }

        /// <summary>
        /// Holds a single key, so any other name passed to this method returns EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations310(Type serviceType)
        {
            // Worked case: a request for
            // typeof(Mobile.ViewModels.Kyc.Properties.KycTermsDocumentRepository), the concrete
            // class, fails this test because the literal names the I-prefixed interface.
            if ((serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.IKycTermsDocumentRepository"))
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Properties.KycTermsDocumentRepository), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Mobile.ViewModels.Kyc.Properties.IKycTermsDocumentRepository)}));
            }
            return EmptyArray;
        }

        /// <summary>
        /// Worked case: for typeof(Mobile.ViewModels.Settings.IGeneralSettingsTabViewModel), the
        /// first comparison fails and the second returns a PerDependency, Owned.Externally
        /// registration. The IChartMessageDispatcher check is never reached.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations311(Type serviceType)
        {
            if ((serviceType.FullName == "Common.ViewModels.Protection.StopLoss.IGuaranteedStopLossStateValueSourceFactory"))
            {
                return CreateRegistrations(typeof(Common.ViewModels.Protection.StopLoss.GuaranteedStopLossStateValueSourceFactory), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Common.ViewModels.Protection.StopLoss.IGuaranteedStopLossStateValueSourceFactory)}));
            }
            if ((serviceType.FullName == "Mobile.ViewModels.Settings.IGeneralSettingsTabViewModel"))
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Settings.GeneralSettingsTabViewModel), InstanceKind.PerDependency, Owned.Externally, (new Type[] {
                                typeof(Mobile.ViewModels.Settings.IGeneralSettingsTabViewModel)}));
            }
            if ((serviceType.FullName == "Mobile.ViewModels.Chart.ChartDispatcher.IChartMessageDispatcher"))
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.ChartDispatcher.ChartMessageDispatcher), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Mobile.ViewModels.Chart.ChartDispatcher.IChartMessageDispatcher)}));
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method has five keys, so a request for any other type is compared five times before
        /// EmptyArray is returned.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations312(Type serviceType)
        {
            if ((serviceType.FullName == "Common.ViewModels.Apps.TradeApp.SymbolQuickInfo.IDepthQuoteSubscriptionManagerFactory"))
            {
                return CreateRegistrations(typeof(Common.ViewModels.Apps.TradeApp.SymbolQuickInfo.DepthQuoteSubscriptionManagerFactory), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Common.ViewModels.Apps.TradeApp.SymbolQuickInfo.IDepthQuoteSubscriptionManagerFactory)}));
            }
            // The interface is in Common.Connection.Log and the class in
            // Common.Connection.Implementation.Log. Keep the key in step with the interface
            // namespace.
            if ((serviceType.FullName == "Common.Connection.Log.IProtoObjectLogger"))
            {
                // ProtoObjectLogger is exposed as two services, the logger interface and
                // IProtoLogBuilderSettingsService. Only the logger interface name is tested in
                // this method, so asking for IProtoLogBuilderSettingsService here returns
                // EmptyArray.
                return CreateRegistrations(typeof(Common.Connection.Implementation.Log.ProtoObjectLogger), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Common.Connection.Log.IProtoObjectLogger),
                                typeof(Common.Connection.Log.IProtoLogBuilderSettingsService)}));
            }
            if ((serviceType.FullName == "Common.Infrastructure.Server.ProfileManagement.Translation.ICryptoExperienceTranslator"))
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ProfileManagement.Translation.CryptoExperienceTranslator), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Common.Infrastructure.Server.ProfileManagement.Translation.ICryptoExperienceTranslator)}));
            }
            // IConnectionManager is declared in Common.Domain.Connection, while ConnectionManager
            // sits in Common.Infrastructure.Connection.Managers. The key must follow the Domain
            // namespace, not the Infrastructure one.
            if ((serviceType.FullName == "Common.Domain.Connection.IConnectionManager"))
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Connection.Managers.ConnectionManager), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Common.Domain.Connection.IConnectionManager)}));
            }
            // The key, the class and the interface share one namespace here, so a rename of that
            // namespace touches all three together.
            if ((serviceType.FullName == "Common.Infrastructure.Server.Repositories.IEnvironmentTypeDetectionService"))
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Repositories.EnvironmentTypeDetectionService), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Common.Infrastructure.Server.Repositories.IEnvironmentTypeDetectionService)}));
            }
            return EmptyArray;
        }

        /// <summary>
        /// Only IDealOffsetViewModelsFactory is answered here. Every other name, including
        /// DealOffsetViewModelsFactory itself, returns EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations313(Type serviceType)
        {
            if ((serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.Offsets.IDealOffsetViewModelsFactory"))
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.History.Offsets.DealOffsetViewModelsFactory), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Mobile.ViewModels.Apps.TradeApp.History.Offsets.IDealOffsetViewModelsFactory)}));
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method has seven keys. A miss reads FullName once per key, seven times in all,
        /// before EmptyArray is returned.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations314(Type serviceType)
        {
            // The interface is in Core.Framework.Extension.Time and the implementation in
            // Core.Framework.Extension.Implementation.Time. The key uses the former.
            if ((serviceType.FullName == "Core.Framework.Extension.Time.ITimerFactory"))
            {
                // TimerFactory is listed under both the interface and the concrete type, while the
                // lookup key above is the interface only.
                return CreateRegistrations(typeof(Core.Framework.Extension.Implementation.Time.TimerFactory), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Core.Framework.Extension.Time.ITimerFactory),
                                typeof(Core.Framework.Extension.Implementation.Time.TimerFactory)}));
            }
            // The key and the class share Common.Domain.Symbols.Exchangers, and the entry is
            // Single with Owned.ByContainer.
            if ((serviceType.FullName == "Common.Domain.Symbols.Exchangers.ITraderDeferExchangerFactory"))
            {
                return CreateRegistrations(typeof(Common.Domain.Symbols.Exchangers.TraderDeferExchangerFactory), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Common.Domain.Symbols.Exchangers.ITraderDeferExchangerFactory)}));
            }
            // The namespace segment CId must keep its exact casing in this literal, because the ==
            // comparison is case-sensitive and a request spelled with different case falls
            // through.
            if ((serviceType.FullName == "Common.Infrastructure.Server.Connection.CId.GuiSettings.IGuiSettingsLoader"))
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.Connection.CId.GuiSettings.GuiSettingsLoader), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Common.Infrastructure.Server.Connection.CId.GuiSettings.IGuiSettingsLoader)}));
            }
            // IPlotTypeViewModel here and IChartPlotTypeSheetViewModel in method 317 are separate
            // keys in separate methods. Editing one leaves the other untouched.
            if ((serviceType.FullName == "Mobile.ViewModels.Chart.Panels.IPlotTypeViewModel"))
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.PlotTypeViewModel), InstanceKind.PerDependency, Owned.Externally, (new Type[] {
                                typeof(Mobile.ViewModels.Chart.Panels.IPlotTypeViewModel)}));
            }
            // This factory is Single with Owned.ByContainer, while ISymbolModelFilter just below
            // is PerDependency with Owned.Externally.
            if ((serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartFramePeriodSheetViewModelFactory"))
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.ChartFramePeriodSheetViewModelFactory), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartFramePeriodSheetViewModelFactory)}));
            }
            if ((serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ISymbolModelFilter"))
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.SymbolModelFilter), InstanceKind.PerDependency, Owned.Externally, (new Type[] {
                                typeof(Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ISymbolModelFilter)}));
            }
            if ((serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Modify.IModifyPendingOrderViewModel"))
            {
                // Matched through the interface key but also exposed as the concrete class. This
                // is the reverse of CreateNewAlertViewModel, whose key is the concrete name.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModel), InstanceKind.PerDependency, Owned.Externally, (new Type[] {
                                typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.IModifyPendingOrderViewModel),
                                typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModel)}));
            }
            // Reached when none of the seven keys above matches. That includes the concrete
            // TimerFactory and ModifyPendingOrderViewModel, even though both are listed as exposed
            // services.
            return EmptyArray;
        }

        /// <summary>
        /// This method has two keys, both PerDependency with Owned.Externally, so no branch here
        /// yields a Single registration.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations315(Type serviceType)
        {
            // RefreshMarketDepthLoop is in Common.Domain and registered PerDependency. By
            // contrast, IConnectionManager, ITraderDeferExchangerFactory and
            // IDepositAssetNameEagerValueSource are Single with Owned.ByContainer.
            if ((serviceType.FullName == "Common.Domain.Symbols.MarketDepth.Cached.IRefreshMarketDepthLoop"))
            {
                return CreateRegistrations(typeof(Common.Domain.Symbols.MarketDepth.Cached.RefreshMarketDepthLoop), InstanceKind.PerDependency, Owned.Externally, (new Type[] {
                                typeof(Common.Domain.Symbols.MarketDepth.Cached.IRefreshMarketDepthLoop)}));
            }
            if ((serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartDrawingsSheetViewModel"))
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.ChartDrawingsSheetViewModel), InstanceKind.PerDependency, Owned.Externally, (new Type[] {
                                typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartDrawingsSheetViewModel)}));
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method has three keys. The first two are Single services, and the test-tool tab
        /// ViewModel is PerDependency with Owned.Externally.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations316(Type serviceType)
        {
            if ((serviceType.FullName == "Common.Domain.ValueSources.IDepositAssetNameEagerValueSource"))
            {
                return CreateRegistrations(typeof(Common.Domain.ValueSources.DepositAssetNameEagerValueSource), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Common.Domain.ValueSources.IDepositAssetNameEagerValueSource)}));
            }
            if ((serviceType.FullName == "Mobile.ViewModels.Services.Files.IPhotoService"))
            {
                // The key is the Mobile.ViewModels.Services.Files interface, while PhotoService
                // itself sits in Mobile.Infrastructure.Services.Photo.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Services.Photo.PhotoService), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Mobile.ViewModels.Services.Files.IPhotoService)}));
            }
            // This is the longest key in the method. The literal and the typeof in the exposed
            // array must spell the same name; otherwise this branch answers for a string that
            // differs from the interface it exposes.
            if ((serviceType.FullName == "Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels.IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel"))
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels.MemoryTrafficReportTestToolUnboundViewModelsTabViewModel), InstanceKind.PerDependency, Owned.Externally, (new Type[] {
                                typeof(Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels.IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel)}));
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method has five keys across Common and Mobile namespaces. The first three are
        /// Single with Owned.ByContainer, and the last two, both ViewModels, are PerDependency with
        /// Owned.Externally.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations317(Type serviceType)
        {
            if ((serviceType.FullName == "Common.ViewModels.ValueSources.Orders.ITimeDistanceCalculator"))
            {
                return CreateRegistrations(typeof(Common.ViewModels.ValueSources.Orders.TimeDistanceCalculator), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Common.ViewModels.ValueSources.Orders.ITimeDistanceCalculator)}));
            }
            if ((serviceType.FullName == "Common.Infrastructure.Server.ChartSource.IChartSourceLiveDataProvider"))
            {
                return CreateRegistrations(typeof(Common.Infrastructure.Server.ChartSource.ChartSourceLiveDataProvider), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Common.Infrastructure.Server.ChartSource.IChartSourceLiveDataProvider)}));
            }
            // The key, the class and the interface all sit in Mobile.Domain.EmailAlerts, and the
            // factory is Single with Owned.ByContainer.
            if ((serviceType.FullName == "Mobile.Domain.EmailAlerts.ISendEmailValueSourceFactory"))
            {
                return CreateRegistrations(typeof(Mobile.Domain.EmailAlerts.SendEmailValueSourceFactory), InstanceKind.Single, Owned.ByContainer, (new Type[] {
                                typeof(Mobile.Domain.EmailAlerts.ISendEmailValueSourceFactory)}));
            }
            // This sheet ViewModel shares one namespace with
            // IChartFramePeriodSheetViewModelFactory in method 314 and
            // IChartDrawingsSheetViewModel in method 315. Even so, each is answered only by its
            // own method.
            if ((serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartPlotTypeSheetViewModel"))
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.ChartPlotTypeSheetViewModel), InstanceKind.PerDependency, Owned.Externally, (new Type[] {
                                typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartPlotTypeSheetViewModel)}));
            }
            if ((serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels.IStrategyProvidersToolbarMenuItemViewModel"))
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels.StrategyProvidersToolbarMenuItemViewModel), InstanceKind.PerDependency, Owned.Externally, (new Type[] {
                                typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels.IStrategyProvidersToolbarMenuItemViewModel)}));
            }
            // This is the last fallback in the file. Like the others, it returns EmptyArray for
            // any unmatched name, including one that differs from a key only in letter case.
            return EmptyArray;
        }
    }
}
