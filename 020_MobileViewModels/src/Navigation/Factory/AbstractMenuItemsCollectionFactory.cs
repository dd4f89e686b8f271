/*
 * Builds the side menu's entries in named blocks on a shared building context: main navigation,
 * settings, refer, copy, test tools and logout. A subclass calls the protected Add...Block methods
 * in the order it wants and passes the same IMenuItemsCollectionBuildingContext to each. Every
 * block except logout ends by asking the context for a separator. Item commands and view models
 * come from factories injected through the constructor and are requested from them each time a
 * block runs. The build configuration decides whether the chat entry and the Android-only test
 * tools appear.
 */
using System;

using Core.Container;
using Core.Framework.Extension;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Common.Domain.Application.Configuration;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Localization;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Navigation.Builder;
using Mobile.ViewModels.Navigation.Items.Commands;
using Mobile.ViewModels.Navigation.Items.Commands.TestTools;
using Mobile.ViewModels.Navigation.Items.Copy;
using Mobile.ViewModels.Navigation.Items.LogLevels;
using Mobile.ViewModels.Navigation.Items.Refer;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.TestTools.BugTemplate;
using Mobile.ViewModels.TestTools.Memory;
using Mobile.ViewModels.TestTools.StartupPerformance;
using Mobile.ViewModels.TestTools.UIThreadPolicyViolation;
using Mobile.ViewModels.TestTools.Features;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Navigation.Factory
{
    /// <summary>
    /// Holds no menu state of its own, since everything it adds goes straight into the context
    /// passed to each method, so one instance can serve any number of builds.
    /// </summary>
    public abstract class AbstractMenuItemsCollectionFactory
    {
        /// <summary>
        /// Only used to build TestToolCrashTestSeconds; with 20 the title reads "Crash Test 20
        /// Sec".
        /// </summary>
        private const int CrashTestTimeoutSeconds = 20;

        // TestTools
        public const string TestToolCrashTest = "Crash Test";
        /// <summary>
        /// Fixed English titles for the test-tool entries, unlike the main blocks, which read
        /// localized MobileStrings; each is handed to the context through a title delegate in
        /// AddTestToolsBlocks.
        /// </summary>
        public const string TestToolsStartupReport = "Startup Report";
        public const string TestToolDispatchCrashTestInMainThread = "Dispatch Crash Test to Main Thread";
        public const string ThrowUnobservedTaskExceptionAndHandleIt = "Throw unobserved task exception and handle it";
        public const string TestToolGcCollect = "GC.Collect";
        public const string TestToolShowAllFlags = "Show All Flags";
        public const string TestToolToggleChartTestTools = "Toggle Chart Test Tools";
        public const string TestToolMemoryReport = "Memory Report";
        public const string TestToolFeatureMonitor = "Feature Monitor";
        public const string TestToolMarkMemory = "Mark Memory";
        public const string TestToolMemoryProfileEnable = "Enable Memory Measurement";
        public const string TestToolMemoryMonitor = "Memory Monitor";
        public const string TestToolRaiseEventWithoutSubscription = "Raise event without subscription";
        public const string TestToolInvalidateAuthToken = "Invalidate AuthToken";
        public const string TestToolPerformanceMonitor = "Performance Monitor";
        public const string TestToolShareBugTemplate = "Share Bug Template";
        public const string TestToggleUIThreadPolicy = "Toggle UI Thread Violation";

        /// <summary>
        /// It is static readonly rather than const because it interpolates an int. Only the title
        /// carries the number; the command from _crashTestWithTimeoutCommandFactory receives
        /// nothing from this class.
        /// </summary>
        static public readonly string TestToolCrashTestSeconds = $"Crash Test {CrashTestTimeoutSeconds} Sec";
        /// <summary>
        /// Each factory field feeds exactly one menu entry. Create is called every time the owning
        /// block runs, so how long the returned command or view model lives is decided by its
        /// registration, not here.
        /// </summary>
        private readonly IFactory<IBecomeStrategyProviderMenuItemViewModel> _becomeStrategyProviderViewModelFactory;
        /// <summary>
        /// Supplies the broker-dependent title of the find-and-add-symbols entry.
        /// </summary>
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        /// <summary>
        /// Read for two flags in the main block and type-tested against IDroidBuildConfiguration in
        /// the test-tools block.
        /// </summary>
        private readonly IBuildConfiguration _buildConfiguration;

        private readonly IFactory<ICheckRaiseEventWithoutSubscribersCommand> _checkRaiseEventWithoutSubscribersCommandFactory;
        private readonly IFactory<ICollectGarbageCommand> _collectGarbageCommandFactory;
        private readonly IFactory<IConnectionSettingsMenuItemViewModel> _connectionSettingsMenuItemViewModelFactory;
        private readonly IFactory<ICrashTestWithTimeoutCommand> _crashTestWithTimeoutCommandFactory;
        private readonly IFactory<IShareBugTemplateLinkCommand> _createBugTemplateCommandFactory;
        private readonly IFactory<IInvalidateAuthTokenTestToolCommand> _invalidateAuthTokenCommandFactory;
        private readonly IFactory<ILogoutCommand> _logoutCommandFactory;
        private readonly IFactory<IMarkMemoryCommand> _markMemoryCommandFactory;
        private readonly IFactory<IMarkMemoryMeasurementEnableCommand> _markMemoryMeasurementEnableCommandFactory;
        private readonly IFactory<IMemoryReportCommand> _memoryReportCommandFactory;
        private readonly IFactory<IUIThreadPolicyViolationToggleCommand> _uiThreadPolicyViolationToggleCommandFactory;
        private readonly IFactory<IReferMenuItemViewModel> _referMenuItemViewModelFactory;
        private readonly IFactory<IShowAllFlagsCommand> _showAllFlagsCommandFactory;
        private readonly IFactory<IThrowAndHandleUnobservedTaskExceptionCommand> _throwAndHandleUnobservedTaskExceptionCommandFactory;
        private readonly IFactory<IToggleChartTestToolsCommand> _toggleChartTestToolsCommandFactory;
        private readonly IFactory<IToggleLogLevelMenuItemViewModel> _toggleLogLevelMenuItemViewModelFactory;
        private readonly IFactory<IToggleMemoryMonitorCommand> _toggleMemoryMonitorCommandFactory;
        private readonly IFactory<ITogglePerformanceMonitorCommand> _togglePerformanceMonitorCommandFactory;

        /// <summary>
        /// Only stores its arguments; no menu item is created until a block method runs.
        /// </summary>
        protected AbstractMenuItemsCollectionFactory(
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            IBuildConfiguration buildConfiguration,
            IFactory<ICrashTestWithTimeoutCommand> crashTestWithTimeoutCommandFactory,
            IFactory<ICollectGarbageCommand> collectGarbageCommandFactory,
            IFactory<ICheckRaiseEventWithoutSubscribersCommand> checkRaiseEventWithoutSubscribersCommandFactory,
            IFactory<IInvalidateAuthTokenTestToolCommand> invalidateAuthTokenCommandFactory,
            IFactory<IConnectionSettingsMenuItemViewModel> connectionSettingsMenuItemViewModelFactory,
            IFactory<IMarkMemoryMeasurementEnableCommand> markMemoryMeasurementEnableCommandFactory,
            IFactory<IMarkMemoryCommand> markMemoryCommandFactory,
            IFactory<IMemoryReportCommand> memoryReportCommandFactory,
            IFactory<IToggleLogLevelMenuItemViewModel> toggleLogLevelMenuItemViewModelFactory,
            IFactory<ILogoutCommand> logoutCommandFactory,
            IFactory<IReferMenuItemViewModel> referMenuItemViewModelFactory,
            IFactory<IBecomeStrategyProviderMenuItemViewModel> becomeStrategyProviderViewModelFactory,
            IFactory<IShowAllFlagsCommand> showAllFlagsCommandFactory,
            IFactory<IToggleChartTestToolsCommand> toggleChartTestToolsCommandFactory,
            IFactory<IThrowAndHandleUnobservedTaskExceptionCommand> throwAndHandleUnobservedTaskExceptionCommandFactory,
            IFactory<ITogglePerformanceMonitorCommand> togglePerformanceMonitorCommandFactory,
            IFactory<IToggleMemoryMonitorCommand> toggleMemoryMonitorCommandFactory,
            IFactory<IShareBugTemplateLinkCommand> createBugTemplateCommandFactory,
            IFactory<IUIThreadPolicyViolationToggleCommand> uiThreadPolicyViolationToggleCommandFactory
        )
        {
            // Fields are assigned in a different order from the parameter list; each field takes
            // the parameter of the same name, so this order has no effect.
            _buildConfiguration = buildConfiguration;
            _crashTestWithTimeoutCommandFactory = crashTestWithTimeoutCommandFactory;
            _collectGarbageCommandFactory = collectGarbageCommandFactory;
            _checkRaiseEventWithoutSubscribersCommandFactory = checkRaiseEventWithoutSubscribersCommandFactory;
            _invalidateAuthTokenCommandFactory = invalidateAuthTokenCommandFactory;
            _connectionSettingsMenuItemViewModelFactory = connectionSettingsMenuItemViewModelFactory;
            _markMemoryMeasurementEnableCommandFactory = markMemoryMeasurementEnableCommandFactory;
            _markMemoryCommandFactory = markMemoryCommandFactory;
            _memoryReportCommandFactory = memoryReportCommandFactory;
            _toggleLogLevelMenuItemViewModelFactory = toggleLogLevelMenuItemViewModelFactory;
            _logoutCommandFactory = logoutCommandFactory;
            _referMenuItemViewModelFactory = referMenuItemViewModelFactory;
            _becomeStrategyProviderViewModelFactory = becomeStrategyProviderViewModelFactory;
            _showAllFlagsCommandFactory = showAllFlagsCommandFactory;
            _toggleChartTestToolsCommandFactory = toggleChartTestToolsCommandFactory;
            _throwAndHandleUnobservedTaskExceptionCommandFactory = throwAndHandleUnobservedTaskExceptionCommandFactory;
            _togglePerformanceMonitorCommandFactory = togglePerformanceMonitorCommandFactory;
            _toggleMemoryMonitorCommandFactory = toggleMemoryMonitorCommandFactory;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _createBugTemplateCommandFactory = createBugTemplateCommandFactory;
            _uiThreadPolicyViolationToggleCommandFactory = uiThreadPolicyViolationToggleCommandFactory;
        }

        /// <summary>
        /// Adds new order, price alert and symbol search, then live chat when configured, then a
        /// separator request.
        /// </summary>
        protected void AddMainNavigationBlock(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
        {
            // Titles are passed as delegates, so the context decides when to read them, not this
            // method.
            menuItemsCollectionBuildingContext
                .AddNavigationItem<CreateOrderViewModel>(() => MobileStrings.NewOrder, MenuIconType.CreateOrder);

            menuItemsCollectionBuildingContext
                .AddNavigationItem<CreateNewAlertViewModel>(() => MobileStrings.CreatePriceAlert, MenuIconType.CreateAlert);

            // The title comes from the broker-specific provider rather than MobileStrings, so it
            // can vary with that provider.
            menuItemsCollectionBuildingContext
                .AddNavigationItem<FindAndAddSymbolTreeViewModel>(() => _brokerSpecificStringsProvider.FindAndAddSymbolsPageTitle, MenuIconType.Search);

            // Chat is listed here only when there is no bottom menu and chat is on.
            // IsBottomMenuEnabled true skips it whatever IsChatWithBrokerEnabled says, and both
            // flags false skip it too.
            if (!_buildConfiguration.IsBottomMenuEnabled && _buildConfiguration.IsChatWithBrokerEnabled)
            {
                // Uses the AppKind overload instead of a view model type argument, so the target
                // is named by app kind.
                menuItemsCollectionBuildingContext.AddNavigationItem(AppKind.Chat, () => MobileStrings.LiveChat, MenuIconType.Chat);
            }

            // Every block but logout ends this way; whether a separator actually appears is left
            // to the context.
            menuItemsCollectionBuildingContext.AddSeparatorIfNeeded();
        }

        /// <summary>
        /// Static because it uses no injected dependency; it adds only the settings page.
        /// </summary>
        protected static void AddSettingsBlock(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
        {
            menuItemsCollectionBuildingContext
                .AddNavigationItem<SettingsViewModel>(() => MobileStrings.Settings, MenuIconType.Settings);

            menuItemsCollectionBuildingContext.AddSeparatorIfNeeded();
        }

        /// <summary>
        /// The refer entry is added as a ready view model, so no title delegate or icon is given
        /// here.
        /// </summary>
        protected void AddReferBlock(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
        {
            menuItemsCollectionBuildingContext.AddItem(_referMenuItemViewModelFactory.Create());
            
            menuItemsCollectionBuildingContext.AddSeparatorIfNeeded();
        }

        /// <summary>
        /// Same shape as AddReferBlock, with the become-strategy-provider view model.
        /// </summary>
        protected void AddCopyBlock(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
        {
            menuItemsCollectionBuildingContext.AddItem(_becomeStrategyProviderViewModelFactory.Create());

            menuItemsCollectionBuildingContext.AddSeparatorIfNeeded();
        }

        /// <summary>
        /// Adds test tools in four groups split by separator requests: crash and diagnostics, chart
        /// and monitors, memory tools, then log level. The startup report and the feature monitor
        /// are added only for Android build configurations.
        /// </summary>
        protected void AddTestToolsBlocks(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
        {
            // A type test on the build configuration picks Android; any other configuration skips
            // the startup report.
            if (_buildConfiguration is IDroidBuildConfiguration)
            {
                // The null icon argument means this test-tool navigation entry is added without an
                // icon.
                menuItemsCollectionBuildingContext
                    .AddNavigationItem<StartupPerformanceTestToolViewModel>(() => TestToolsStartupReport, null);
            }

            // The action throws straight from the command, on whatever thread executes it.
            menuItemsCollectionBuildingContext
                .AddItem(() => TestToolCrashTest, new MobileRelayCommand(() => { throw new Exception("Crash test"); }));

            // Pushes the throw onto the main thread through the dispatcher instead of throwing
            // inside the command.
            menuItemsCollectionBuildingContext
                .AddItem(() => TestToolDispatchCrashTestInMainThread, new MobileRelayCommand(() =>
            {
                // The dispatcher is resolved from the static resolver at click time, not injected.
                // The action is queued at low priority with no cancellation, and the command does
                // not wait for the task ExecuteAsync returns.
                Core.Framework.Extension.Application.Resolver.Instance.Resolve<IMainThreadDispatcher>()
                    .ExecuteAsync(() => { throw new Exception("FROM MAIN THREAD"); }, DispatcherPriority.Low, PublicCancellationToken.None);
            }));
            // The command created here faults a background task and then forces a collection, so
            // the unobserved-task path can be exercised from the menu.
            menuItemsCollectionBuildingContext
                .AddItem(() => ThrowUnobservedTaskExceptionAndHandleIt, _throwAndHandleUnobservedTaskExceptionCommandFactory.Create());

            menuItemsCollectionBuildingContext
                .AddItem(() => TestToolCrashTestSeconds, _crashTestWithTimeoutCommandFactory.Create());

            menuItemsCollectionBuildingContext
                .AddItem(() => TestToolRaiseEventWithoutSubscription, _checkRaiseEventWithoutSubscribersCommandFactory.Create());

            menuItemsCollectionBuildingContext
                .AddItem(() => TestToggleUIThreadPolicy, _uiThreadPolicyViolationToggleCommandFactory.Create());

            menuItemsCollectionBuildingContext
                .AddItem(() => TestToolInvalidateAuthToken, _invalidateAuthTokenCommandFactory.Create());

            menuItemsCollectionBuildingContext
                .AddItem(() => TestToolGcCollect, _collectGarbageCommandFactory.Create());

            // Added as a ready view model with no title delegate, like the refer and log-level
            // entries.
            menuItemsCollectionBuildingContext
                .AddItem(_connectionSettingsMenuItemViewModelFactory.Create());

            menuItemsCollectionBuildingContext
                .AddItem(() => TestToolShowAllFlags, _showAllFlagsCommandFactory.Create());

            // Ends the crash and diagnostics group.
            menuItemsCollectionBuildingContext.AddSeparatorIfNeeded();

            menuItemsCollectionBuildingContext
                .AddItem(() => TestToolToggleChartTestTools, _toggleChartTestToolsCommandFactory.Create());

            menuItemsCollectionBuildingContext
                .AddItem(() => TestToolPerformanceMonitor, _togglePerformanceMonitorCommandFactory.Create());

            // Same Android-only type test as for the startup report.
            if (_buildConfiguration is IDroidBuildConfiguration)
            {
                menuItemsCollectionBuildingContext
                    .AddNavigationItem<LoadedFeatureMonitorViewModel>(() => TestToolFeatureMonitor, null);
            }

            menuItemsCollectionBuildingContext.AddSeparatorIfNeeded();

            menuItemsCollectionBuildingContext
                .AddItem(() => TestToolMemoryProfileEnable, _markMemoryMeasurementEnableCommandFactory.Create());

            // The third argument gives this entry an icon; it is the only test-tool item here that
            // gets one.
            menuItemsCollectionBuildingContext
                .AddItem(() => TestToolMemoryMonitor, _toggleMemoryMonitorCommandFactory.Create(), MenuIconType.CreateOrder);

            menuItemsCollectionBuildingContext
                .AddItem(() => TestToolMarkMemory, _markMemoryCommandFactory.Create());

            menuItemsCollectionBuildingContext
                .AddItem(() => TestToolMemoryReport, _memoryReportCommandFactory.Create());

            menuItemsCollectionBuildingContext
               .AddItem(() => TestToolShareBugTemplate, _createBugTemplateCommandFactory.Create());

            // Keeps the log-level entry in a group of its own.
            menuItemsCollectionBuildingContext.AddSeparatorIfNeeded();

            menuItemsCollectionBuildingContext.AddItem(_toggleLogLevelMenuItemViewModelFactory.Create());

            menuItemsCollectionBuildingContext.AddSeparatorIfNeeded();
        }

        /// <summary>
        /// Adds only the logout command with the sign-out icon. Unlike the other blocks it makes no
        /// separator request, so nothing follows it from this method.
        /// </summary>
        protected void AddLogoutBlock(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
        {

            menuItemsCollectionBuildingContext.AddItem(() => MobileStrings.Log_out, _logoutCommandFactory.Create(),
                        MenuIconType.SignOut);
        }
    }
}
