/*
 * Wires the Android view-model layer into the dependency container: RegisterServices maps each
 * Droid or shared implementation to the service types that consumers ask for. Navigation, theme,
 * dialog and app-state services get a single-instance lifetime, while most view models, commands,
 * monitors and toolbar-item providers get a per-dependency lifetime. Several registrations expose
 * one class under more than one service type, or also as itself. The UI-thread back stack is not
 * registered here but by AssemblyModuleForRootContainer.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.ViewModels.AgreementConfirm;
using Mobile.Droid.ViewModels.Apps.ChatApp.Attachments;
using Mobile.Droid.ViewModels.Apps.Copy;
using Mobile.Droid.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.Droid.ViewModels.Apps.TradeApp.History;
using Mobile.Droid.ViewModels.Apps.TradeApp.Orders;
using Mobile.Droid.ViewModels.Apps.TradeApp.Positions;
using Mobile.Droid.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.Droid.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.Droid.ViewModels.Apps.TradeApp.Transactions;
using Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.Droid.ViewModels.CId;
using Mobile.Droid.ViewModels.Chart;
using Mobile.Droid.ViewModels.Chart.Colors;
using Mobile.Droid.ViewModels.Chart.Trades.Positions;
using Mobile.Droid.ViewModels.Dialogs;
using Mobile.Droid.ViewModels.Kyc;
using Mobile.Droid.ViewModels.Main;
using Mobile.Droid.ViewModels.Main.BalanceLine;
using Mobile.Droid.ViewModels.Main.Progress;
using Mobile.Droid.ViewModels.Navigation;
using Mobile.Droid.ViewModels.Navigation.Items.Commands.TestTools;
using Mobile.Droid.ViewModels.PromptReview;
using Mobile.Droid.ViewModels.Services.ColorPicker.Custom;
using Mobile.Droid.ViewModels.Services.ColorPicker.Standard;
using Mobile.Droid.ViewModels.Settings;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.Droid.ViewModels.TestTools;
using Mobile.Droid.ViewModels.TestTools.Memory;
using Mobile.Droid.ViewModels.TestTools.Performance;
using Mobile.Droid.ViewModels.TestTools.Performance.Loading;
using Mobile.Droid.ViewModels.TestTools.Performance.QueueSize;
using Mobile.Droid.ViewModels.TestTools.Performance.Sampling;
using Mobile.Droid.ViewModels.ThreadZone;
using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Custom;
using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Standard;
using Mobile.Infrastructure.AgreementConfirm;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Trades.Positions;
using Mobile.ViewModels.Dialogs;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Main.BalanceLine;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Navigation.Items.Commands.TestTools;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.ViewModels.TestTools.Memory;

namespace Mobile.Droid.ViewModels
{
    //quite a large module with many registrations. This part is a normal module to keep tests working
    public class AssemblyModule : IAssemblyModule
    {
        /// <summary>
        /// Only adds registrations to the given builder and resolves nothing itself.
        /// </summary>
        public void RegisterServices(IContainerBuilder builder)
        {
            // One registration maps TopViewModelService to four service types, the Android
            // back-stack information interface among them, so a request for any of the four is
            // served by this same single-instance registration.
            builder.RegisterSingleInstance<TopViewModelService, ITopViewModelService, IBackStackInformationService,
                IDroidIBackStackInformationService>();

            // DroidNavigationService backs INavigationService, which SimpleDialogViewModelBase
            // uses to close its dialogs.
            builder.RegisterSingleInstance<DroidNavigationService,
                INavigationService
            >();

            builder.RegisterSingleInstance<DroidDuplicateWatchlistService,
                IDuplicateWatchlistService
            >();

            builder.RegisterSingleInstance<ThreadZoneAwareViewModelDisposeService,
                IThreadZoneAwareViewModelDisposeService
            >();

            builder.RegisterSingleInstance<DroidMaxChartPositionCountProvider,
                IMaxChartPositionCountProvider
            >();

            // Going by the lifetime name, per-dependency registrations hand out a new object for
            // each resolve; the view models registered this way have their own Dispose methods,
            // which fits objects owned by a single screen or dialog.
            builder.RegisterInstancePerDependency<NavigationProgressViewModel,
                INavigationProgressViewModel
            >();

            builder.RegisterInstancePerDependency<DroidShowAllFlagsCommand,
                IShowAllFlagsCommand
            >();

            // AllFlagsViewModel has no interface and is requested by its class; this uses the
            // combined AsSelf call, while later registrations chain .AsSelf() onto the ordinary
            // call.
            builder.RegisterInstancePerDependencyAsSelf<AllFlagsViewModel>();
            
            builder.RegisterInstancePerDependency<DeviceCloudNotificationsSettingsViewModel, IDeviceCloudNotificationsSettingsViewModel>();
            
            
            // The back-stack item factory is single instance, unlike the per-dependency view
            // models around it.
            builder.RegisterSingleInstance<BackStackItemFactory, IBackStackItemFactory>();

            // The alerts settings tab and its three alert view models are registered together; the
            // tab's Droid class stands behind the shared IAlertsSettingsTabViewModel.
            builder.RegisterInstancePerDependency<DroidAlertsSettingsTabViewModel, IAlertsSettingsTabViewModel>();
            builder.RegisterInstancePerDependency<StopOutAlertViewModel, IStopOutAlertViewModel>();
            builder.RegisterInstancePerDependency<MarginCallAlertViewModel, IMarginCallAlertViewModel>();
            builder.RegisterInstancePerDependency<AlertViewModel, IAlertViewModel>();


            // Dialog fragment view models without an interface are registered as themselves, so
            // they are requested by class.
            builder.RegisterInstancePerDependency<SelectLanguageDialogFragmentViewModel>().AsSelf();

            builder.RegisterInstancePerDependency<ShowFavoriteChartFramePeriodsDialogFragmentViewModel>().AsSelf();

            // The interface's namespace is not among the usings, so it is named in full; the later
            // fully qualified registrations have the same reason, except the main-thread theme
            // provider.
            builder.RegisterInstancePerDependency<ShowFavoriteChartFramesDialogCommand,
                Mobile.ViewModels.Chart.EmbeddedChart.IShowFavoriteChartFramesDialogCommand>();

            builder.RegisterInstancePerDependency<SortStrategyProvidersDialogFragmentViewModel>().AsSelf();

            builder.RegisterInstancePerDependency<EmailStatementSettingViewModel, IEmailStatementSettingViewModel>();

            builder.RegisterInstancePerDependency<ShowSortStrategyProvidersDialogCommand,
                Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.IShowSortStrategyProvidersDialogCommand>();

            // Registered under its interface and also as itself, so it can be requested either
            // way; EulaViewModel, PromptReviewViewModel and the Droid chat attachment picker view
            // model do the same.
            builder.RegisterInstancePerDependency<DuplicatePopularMarketWatchlistDialogFragmentViewModel,
                IDuplicatePopularMarketWatchlistDialogFragmentViewModel>().AsSelf();

            builder.RegisterInstancePerDependency<EulaViewModel, IEulaViewModel>().AsSelf();
            // The EULA confirmation service is single instance, while the EULA view model above is
            // per dependency.
            builder.RegisterSingleInstance<DroidEulaConfirmationService, IEulaConfirmationService>();

            // The Droid main page view model is one of the few view models given the
            // single-instance lifetime, unlike the dialog and tab view models here.
            builder
                .RegisterSingleInstance<DroidMainPageViewModel, IDroidMainPageViewModel>();

            // Main-thread and UI-thread navigation events are two separate single-instance
            // registrations, each under its own interface.
            builder.RegisterSingleInstance<MainThreadNavigationEventSource,
                IMainThreadNavigationEventSource>();

            builder.RegisterSingleInstance<UIThreadNavigationEvents, IUIThreadNavigationEvents>();

            // Test-tool monitors and their view models all use the per-dependency lifetime, the
            // monitors included, so none of them is shared as one object across consumers.
            builder.RegisterInstancePerDependency<PerformanceMonitorViewModel,
                IPerformanceMonitorViewModel
            >();

            builder.RegisterInstancePerDependency<MemoryMonitorViewModel,
                IMemoryMonitorViewModel
            >();

            builder.RegisterInstancePerDependency<DispatcherMonitorViewModel,
                IDispatcherMonitorViewModel
            >();

            builder.RegisterInstancePerDependency<QueueSizeViewModel,
                IQueueSizeViewModel
            >();

            builder.RegisterInstancePerDependency<QueueSizeMonitor,
                IQueueSizeMonitor
            >();

            builder.RegisterInstancePerDependency<LoadingMonitor,
                ILoadingMonitor
            >();

            builder.RegisterInstancePerDependency<LoadingViewModel,
                ILoadingViewModel
            >();

            builder.RegisterInstancePerDependency<UIThreadSamplingMonitor,
                IUIThreadSamplingMonitor
            >();

            builder.RegisterInstancePerDependency<SamplingViewModel,
                ISamplingViewModel
            >();

            // Uses the chained As<> form rather than two type arguments; the result here is still
            // one class mapped to one interface.
            builder.RegisterSingleInstance<DroidBalanceLineVisibleOnCurrentScreenService>()
                .As<IBalanceLineVisibleOnCurrentScreenService>();

            builder.RegisterInstancePerDependency<CustomColorPickerDialogViewModel,
                ICustomColorPickerDialogViewModel
            >();

            builder.RegisterInstancePerDependency<StandardColorPickerDialogViewModel,
                IStandardColorPickerDialogViewModel
            >();

            // The platform-specific color selection services are single instance and bound to
            // interfaces from the shared dialogs namespace, which the usings do not import.
            builder.RegisterSingleInstance<PlatformSpecificCustomColorSelectionService,
                Mobile.ViewModels.Services.Dialogs.ColorPicker.Custom.IPlatformSpecificCustomColorSelectionService
            >();

            builder.RegisterSingleInstance<PlatformSpecificStandardColorSelectionService,
                Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard.IPlatformSpecificStandardColorSelectionService
            >();

            builder.RegisterSingleInstance<DroidApplicationThemeForUIThreadProvider,
                IApplicationThemeForUIThreadProvider
            >();

            // Both the Droid and the shared Chart.Colors namespaces are imported, and the
            // interface is named in full to take it from Mobile.ViewModels.
            builder.RegisterSingleInstance<FakeApplicationThemeForMainThreadProvider,
                Mobile.ViewModels.Chart.Colors.IApplicationThemeForMainThreadProvider>();

            builder.RegisterInstancePerDependency<PromptReviewViewModel, IPromptReviewViewModel>().AsSelf();

            // Current app, last-shown-app persistence and dialog postponement are single instance,
            // so each is one object for all consumers.
            builder.RegisterSingleInstance<CurrentAppService, Mobile.Domain.Services.Apps.ICurrentAppService>();

            builder.RegisterSingleInstance<LastShownAppPersistenceService,
                ILastShownAppPersistenceService>();

            builder.RegisterSingleInstance<DialogPostponeService, IDialogPostponeService>();

            // The chat attachment picker command is bound to a shared interface, while its view
            // model below is bound to a Droid interface and to itself.
            builder.RegisterInstancePerDependency<DroidChatShowAttachmentSourcePickerCommand,
                IChatShowAttachmentSourcePickerCommand
            >();

            builder.RegisterInstancePerDependency<DroidShowSelectLanguageDialogCommand, IShowSelectLanguageDialogCommand
            >();

            builder
                .RegisterInstancePerDependency<DroidChatAttachmentSourcePickerViewModel,
                    IDroidChatAttachmentSourcePickerViewModel>().AsSelf();

            builder.RegisterInstancePerDependency<DroidShowAccountRejectedConfirmationBehavior,
                IShowAccountRejectedConfirmationBehavior>();

            // The tab toolbar-item providers are each per dependency, with separate main and
            // symbol variants for positions, orders, history and price alerts.
            builder.RegisterInstancePerDependency<SymbolPositionsTabViewModelToolbarItemsProvider,
                ISymbolPositionsTabViewModelToolbarItemsProvider>();

            builder.RegisterInstancePerDependency<MainPositionsTabViewModelToolbarItemsProvider,
                IMainPositionsTabViewModelToolbarItemsProvider>();

            builder.RegisterInstancePerDependency<BonusesTabViewModelToolbarItemsProvider,
                IBonusesTabViewModelToolbarItemsProvider>();

            builder.RegisterInstancePerDependency<TransactionsTabViewModelToolbarItemsProvider,
                ITransactionsTabViewModelToolbarItemsProvider>();

            builder.RegisterInstancePerDependency<WatchlistTabViewModelToolbarItemsProvider,
                IWatchlistTabViewModelToolbarItemsProvider>();

            builder.RegisterInstancePerDependency<MainOrdersTabViewModelToolbarItemsProvider,
                IMainOrdersTabViewModelToolbarItemsProvider>();

            builder.RegisterInstancePerDependency<SymbolOrdersTabViewModelToolbarItemsProvider,
                ISymbolOrdersTabViewModelToolbarItemsProvider>();

            builder.RegisterInstancePerDependency<MainHistoryTabViewModelToolbarItemsProvider,
                IMainHistoryTabViewModelToolbarItemsProvider>();

            builder.RegisterInstancePerDependency<SymbolHistoryTabViewModelToolbarItemsProvider,
                ISymbolHistoryTabViewModelToolbarItemsProvider>();

            builder.RegisterInstancePerDependency<ShowFavoriteChartFramePeriodDialogFragmentItemViewModel,
                IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel>();

            builder.RegisterInstancePerDependency<SymbolOverviewTabViewModelToolbarItemsProvider,
                Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolOverviewTabViewModelToolbarItemsProvider>();

            builder.RegisterInstancePerDependency<MainPriceAlertsTabViewModelToolbarItemsProvider,
                IMainPriceAlertsTabViewModelToolbarItemsProvider>();

            builder.RegisterInstancePerDependency<SymbolPriceAlertsTabViewModelToolbarItemsProvider,
                ISymbolPriceAlertsTabViewModelToolbarItemsProvider>();

            // Forgot-password and external-browser account creation each pair a fragment view
            // model registered as itself with a per-dependency Droid dialog service.
            builder.RegisterInstancePerDependency<ForgotPasswordDialogFragmentViewModel>().AsSelf();
            builder.RegisterInstancePerDependency<CreateFirstAccountInExternalBrowserDialogFragmentViewModel>().AsSelf();

            builder.RegisterInstancePerDependency<DroidForgotPasswordDialogService,
                IForgotPasswordDialogService>();
            builder.RegisterInstancePerDependency<DroidCreateFirstAccountInExternalBrowserDialogService,
                ICreateFirstAccountInExternalBrowserDialogService>();


            // The chart tutorial service is single instance, while its dialog view model below is
            // per dependency.
            builder.RegisterSingleInstance<DroidShowChartTutorialService,
                Mobile.ViewModels.Chart.FullScreenChart.IShowChartTutorialService>();

            // Service type and implementation are the same class, so consumers request
            // ChartTutorialDialogFragmentViewModel directly.
            builder.RegisterInstancePerDependency<ChartTutorialDialogFragmentViewModel,
                ChartTutorialDialogFragmentViewModel>();

            // Single instance, so every consumer of IActiveTabViewModelRegistry reaches one
            // registry object.
            builder.RegisterSingleInstance<DroidActiveTabViewModelRegistry, IActiveTabViewModelRegistry>();

            // Unlike BackStackItemFactory, this factory is per dependency.
            builder.RegisterInstancePerDependency<SelectLanguageViewModelFactory, ISelectLanguageViewModelFactory>();
        }
    }
}
