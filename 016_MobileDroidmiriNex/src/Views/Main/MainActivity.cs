/*
 * Hosts the app's main screen: toolbar, navigation drawer, bottom navigation, balance line,
 * progress indicators, tutorial and debug monitors, all bound to an IDroidMainPageViewModel.
 * OnCreate sets the theme, may start the application, inflates main_activity and runs Initialize.
 * Several setup steps are async void methods that await Resolver.Instance.InitializedTask, so they
 * finish after OnCreate has returned. A shared fragment-transaction availability flag is turned on
 * in OnResumeFragments and off in OnSaveInstanceState and OnStop. Startup timing measures are
 * opened and closed across OnCreate, OnStart and OnResume, and OnDestroy cancels pending startup
 * work and disposes the back stack service.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Transitions;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.View;
using AndroidX.DrawerLayout.Widget;
using Common.Domain.ValueSources;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Threading.Asserts;
using Google.Android.Material.AppBar;
using Google.Android.Material.BottomNavigation;
using Google.Android.Material.TextField;
using JetBrains.Annotations;
using Mobile.Domain.Application;
using Mobile.Domain.Services.App;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Droid.miriNex.Infrastructure.Analytic.Branch;
using Mobile.Droid.miriNex.Infrastructure.Analytic.CustomInAppEvents;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.miriNex.Navigation;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.miriNex.Views.Main.BalanceLine;
using Mobile.Droid.miriNex.Views.Notifications;
using Mobile.Droid.miriNex.Views.TestInstrumentation;
using Mobile.Droid.miriNex.Views.Tutorial;
using Mobile.Droid.Infrastructure;
using Mobile.Droid.Infrastructure.MvxConfiguration;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.ViewModels.Main;
using Mobile.Droid.ViewModels.Main.Progress;
using Mobile.Droid.ViewModels.TestTools.Performance;
using Mobile.Infrastructure;
using Mobile.Infrastructure.Analytic;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Tutorial;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.BalanceLine;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Notifications;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.TestTools.Memory;
using Mobile.ViewModels.Tutorial;
using MvvmCross.Binding.BindingContext;
using Xamarin.Essentials;
using Activity = Android.App.Activity;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Mobile.Droid.miriNex.Views.Main
{
    /// <summary>
    /// Registers itself with IUIThreadMainActivityProvider on every OnStart and OnResume, and
    /// reports its destruction to the same provider in OnDestroy.
    /// </summary>
    public class MainActivity : BindableActivity<IDroidMainPageViewModel>, IMainActivity
    {
        /// <summary>
        /// View ids that keep the keyboard open when tapped; NeedToHideKeyboard checks every view
        /// under the touch point against this set.
        /// </summary>
        private static readonly HashSet<int> _notHideKeyboardOnTapViewIds = new HashSet<int> { Resource.Id.namePatternMatchResultContainer };

        /// <summary>
        /// Created with the activity so it exists before the back stack service that receives it.
        /// IsEnabled is true only between OnResumeFragments and OnSaveInstanceState or OnStop,
        /// which is the window in which Android lets fragment transactions commit without losing
        /// state.
        /// </summary>
        private readonly IFragmentTransactionAvailabilityService _fragmentTransactionAvailabilityService = new FragmentTransactionAvailabilityService();

        private ActionBarDrawerToggle _actionBarDrawerToggle;
        private AppBarLayout _appBar;
        private IBackStackSynchronizationService _backStackSynchronizationService;
        private BalanceLineView _balanceLineView;
        private View _bottomNavigationShadowView;
        private BottomNavigationView _bottomNavigationView;
        private IMenuItem _chatAppItem;
        private DrawerLayout _drawerLayout;
        /// <summary>
        /// Set only through IMainActivity.SetupDrawer; drives the drawer lock mode and decides
        /// whether the Home button opens the drawer or acts as back.
        /// </summary>
        private bool _hasDrawer;
        /// <summary>
        /// Kept even while the tutorial forces portrait, so the screen's own orientation can be
        /// restored once the tutorial is no longer available.
        /// </summary>
        private ScreenOrientation _lastRequestedScreenOrientation;
        private ILogger _logger;
        private MenuNavigationView _navigationView;
        /// <summary>
        /// Disposing ends the timing; this measure is opened at the end of OnCreate and closed at
        /// the start of OnStart.
        /// </summary>
        private IDisposable _performanceMeasureTimeSpentBetweenOnCreateAndOnStart;
        /// <summary>
        /// Opened at the end of OnStart and closed at the start of OnResume.
        /// </summary>
        private IDisposable _performanceMeasureTimeSpentBetweenOnStartAndOnResume;
        private ProgressCircle _progressCircle;
        private View _rootContentView;
        private bool _showTutorial;
        /// <summary>
        /// A new source is made on each OnCreate; its public token lets the queued startup action
        /// be dropped, and OnDestroy cancels it and sets the field to null.
        /// </summary>
        private IPrivateCancellationToken _startupCancellationTokenSource;
        private Toolbar _toolbar;
        /// <summary>
        /// Stays null unless the build enables the tutorial and the resolver has finished
        /// initializing; while it is null, orientation requests are applied unchanged.
        /// </summary>
        private IUIThreadTutorialAvailabilityValueSource _tutorialAvailabilityUIThreadValueSource;

        public MainActivity()
        {
            Logger.Info($"ctor {nameof(MainActivity)}()");
        }

        protected MainActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Logger.Info($"ctor {nameof(MainActivity)}(IntPtr javaReference, JniHandleOwnership transfer");
        }

        /// <summary>
        /// Created lazily on first use, even from a constructor; the hash code in the name tells
        /// apart log lines from different activity instances.
        /// </summary>
        private ILogger Logger => _logger ?? (_logger = LoggerFactory.GetClassLogger($"{nameof(MainActivity)}#{GetHashCode()}"));

        [UsedImplicitly]
        public bool ShowTutorial
        {
            get => _showTutorial;

            // Called by the binding set up in Bind; an unchanged value returns early, so the
            // drawer lock mode is recomputed only on real changes.
            set
            {
                if (_showTutorial == value)
                    return;

                _showTutorial = value;

                UpdateDrawerLockMode();
            }
        }

        [UsedImplicitly]
        public bool IsScrollLocked { get; [UsedImplicitly] set; }

        /// <summary>
        /// Null until InitializeFragmentManagerAdapter has awaited the resolver and built the
        /// adapter.
        /// </summary>
        public IFragmentManagerAdapter FragmentManagerAdapterForTutorial { get; private set; }

        /// <summary>
        /// Returns early when the toolbar was not found or has no layout params yet. The cast
        /// assumes the toolbar sits inside an AppBarLayout. Scrollable means Scroll plus
        /// EnterAlways, so the toolbar scrolls off and comes back on any upward scroll. The app bar
        /// is expanded or collapsed without animation to match isVisible.
        /// </summary>
        void IMainActivity.SetupActionBar(bool isScrollable, bool isVisible)
        {
            if (_toolbar?.LayoutParameters == null)
                return;

            ((AppBarLayout.LayoutParams)_toolbar.LayoutParameters).ScrollFlags = isScrollable ? AppBarLayout.LayoutParams.ScrollFlagScroll | AppBarLayout.LayoutParams.ScrollFlagEnterAlways : AppBarLayout.LayoutParams.ScrollFlagNoScroll;
            _appBar?.SetExpanded(isVisible, false);
            _toolbar.Visibility = isVisible.ToViewState();
        }

        void IMainActivity.RequestScreenOrientation(ScreenOrientation screenOrientation)
        {
            // Goes through SetAllowedRequestedOrientation so that the tutorial's forced portrait
            // still takes precedence.
            SetAllowedRequestedOrientation(screenOrientation);
        }

        void IMainActivity.SetupDrawer(bool hasDrawer)
        {
            Logger.Info($"{nameof(IMainActivity.SetupDrawer)} {hasDrawer}");

            // The toggle is null until SetupDrawerOnActivityCreate has run, so a call made earlier
            // only records the flag and updates the lock mode.
            if(_actionBarDrawerToggle != null)
                _actionBarDrawerToggle.DrawerIndicatorEnabled = hasDrawer;

            _hasDrawer = hasDrawer;
            UpdateDrawerLockMode();
        }

        /// <summary>
        /// The requested value is always stored, even when it is overridden. For example, a
        /// Landscape request while the tutorial is available stores Landscape but applies Portrait;
        /// once the tutorial stops being available, the invalidation handler reapplies Landscape.
        /// </summary>
        private void SetAllowedRequestedOrientation(ScreenOrientation screenOrientation)
        {
            _lastRequestedScreenOrientation = screenOrientation;
            RequestedOrientation = (_tutorialAvailabilityUIThreadValueSource?.Value ?? false) ? ScreenOrientation.Portrait : screenOrientation;
        }

        protected override void OnResumeFragments()
        {
            Logger.Info($"OnResumeFragments");

            base.OnResumeFragments();

            // Set after base.OnResumeFragments, so transactions are allowed only once the
            // fragments have been resumed.
            _fragmentTransactionAvailabilityService.IsEnabled = true;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Logger.Info($"OnCreate((Bundle {savedInstanceState.ToStringOrNullValue()}))");

            // Must be created before StartApplicationIfNeeded runs below, because that method
            // passes this source's public token.
            _startupCancellationTokenSource = new PrivateCancellationToken();

            using (StartupPerformanceService.Instance.Measure($"{nameof(MainActivity)}.{nameof(OnCreate)}"))
            {
                this.InitLayoutDirection();
                // Lets the window draw the status and navigation bar backgrounds on API 21 and
                // newer.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                    this.Window.NotNull().AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);

                DroidBranchService.InitializeIfNeeded(this);
                DroidFirebaseDynamicLinksReceiver.Initialize(this);

                using (StartupPerformanceService.Instance.Measure($"SetTheme"))
                    SetTheme(Resource.Style.MainActivityTheme);

                // When the service reports that it cleared the saved bundle, the activity queues
                // the application start itself; the queued action returns early if startup already
                // happened.
                if (RootResolver.Instance.Resolve<IClearBundleIfNeededService>().ClearIfNeeded(savedInstanceState))
                    StartApplicationIfNeeded();

                Logger.Info("base.OnCreate");
                using (StartupPerformanceService.Instance.Measure("base.OnCreate"))
                    base.OnCreate(savedInstanceState.NullifyIfEmpty());

                using (StartupPerformanceService.Instance.Measure("Inflate main_activity"))
                    _rootContentView = LayoutInflater.From(this)?.Inflate(Resource.Layout.main_activity, null, true);

                using (StartupPerformanceService.Instance.Measure("SetContentView"))
                    SetContentView(_rootContentView);

                using (StartupPerformanceService.Instance.Measure("Initialize"))
                    Initialize();

                using (StartupPerformanceService.Instance.Measure("UpdateLayoutSettings"))
                    UpdateLayoutSettings();

                SetupKeyboardEventsSource();

                // Async void: the code runs synchronously up to its first await and then returns
                // here, so the subscription can happen after OnCreate has finished.
                SubscribeToTutorialAvailabilityIfNeeded();
            }

            // Runs outside the measured block; Xamarin.Essentials needs this to track the current
            // activity and to handle permission requests.
            global::Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            // Closed in OnStart, so this measures only the gap between the two callbacks.
            _performanceMeasureTimeSpentBetweenOnCreateAndOnStart = StartupPerformanceService.Instance.Measure($"MainActivity. Time spent between OnCreate and OnStart");
        }

        private void UpdateDrawerLockMode()
        {
            // The drawer is unlocked only when the screen has a drawer and no tutorial is shown;
            // for example, _hasDrawer true with ShowTutorial true gives LockModeLockedClosed.
            _drawerLayout?.SetDrawerLockMode(_hasDrawer && !ShowTutorial ? DrawerLayout.LockModeUnlocked : DrawerLayout.LockModeLockedClosed);
        }

        /// <summary>
        /// Both guards run before the await, so a build without the tutorial never subscribes, and
        /// a repeated call does not add the handler twice. OnDestroy removes the handler.
        /// </summary>
        private async void SubscribeToTutorialAvailabilityIfNeeded()
        {
            if (!((IMobileTutorialConfiguration)(MobileBuildConfiguration.Instance)).ShowTutorial)
                return;

            if (_tutorialAvailabilityUIThreadValueSource != null)
                return;

            await Resolver.Instance.InitializedTask;

            _tutorialAvailabilityUIThreadValueSource = Resolver.Instance.Resolve<IUIThreadTutorialAvailabilityValueSource>();
            _tutorialAvailabilityUIThreadValueSource.Invalidated += OnTutorialAvailabilityUIThreadValueSourceInvalidated;
        }

        private void OnTutorialAvailabilityUIThreadValueSourceInvalidated()
        {
            // While the tutorial is available, portrait is forced without overwriting
            // _lastRequestedScreenOrientation; otherwise the stored request is reapplied through
            // the normal path.
            if (_tutorialAvailabilityUIThreadValueSource != null && _tutorialAvailabilityUIThreadValueSource.Value)
                RequestedOrientation = ScreenOrientation.Portrait;
            else
                SetAllowedRequestedOrientation(_lastRequestedScreenOrientation);
        }

        private void StartApplicationIfNeeded()
        {
            // Runs on the main thread once the resolver is initialized, unless the startup token
            // has been cancelled first, as OnDestroy does.
            Resolver.Instance.ExecuteInMainThreadWhenInitialized(() =>
                                                                 {
                                                                     var applicationStartupHandler = Resolver.Instance.Resolve<IApplicationStartupHandler>();
                                                                     // Prevents a second start when the application was
                                                                     // already started by another path.
                                                                     if (applicationStartupHandler.IsStarted)
                                                                     {
                                                                         Logger.Info("Bundle was cleared but application already started");
                                                                         return;
                                                                     }

                                                                     applicationStartupHandler.Start(null);
                                                                 },

                                                                 _startupCancellationTokenSource?.PublicToken);
        }

        protected override void OnDestroy()
        {
            Logger.Info($"OnDestroy");

            // Removes the handler so the value source no longer calls back into a destroyed
            // activity.
            if (_tutorialAvailabilityUIThreadValueSource != null)
                _tutorialAvailabilityUIThreadValueSource.Invalidated -= OnTutorialAvailabilityUIThreadValueSourceInvalidated;

            // Cancels a queued StartApplicationIfNeeded action that has not run yet; nulling the
            // field makes later calls see no token.
            _startupCancellationTokenSource?.Cancel();
            _startupCancellationTokenSource = null;

            // Null if the activity is destroyed before InitializeFragmentManagerAdapter has
            // resumed after its await.
            _backStackSynchronizationService?.Dispose();

            MainActivityUIThreadService.OnActivityDestroyed(this);

            base.OnDestroy();
        }

        private async void SetupKeyboardEventsSource()
        {
            await Resolver.Instance.InitializedTask;

            // Hands the inflated root view to the keyboard events source once the resolver is
            // ready.
            Resolver.Instance
                    .Resolve<DroidKeyboardUIThreadEventsSource>()
                    .SetViewToObserve(_rootContentView);
        }

        private void Initialize()
        {
            // The synchronous part of SetupApps finds the bottom navigation view before its first
            // await, so Bind can later bind it; _chatAppItem is set only after the resolver is
            // ready.
            SetupAppsWithPerformanceMeasure();

            using (StartupPerformanceService.Instance.Measure("SetupActionBar"))
                SetupActionBar();

            using (StartupPerformanceService.Instance.Measure("SetupDrawer"))
                SetupDrawerOnActivityCreate();

            // Balance line and progress circle are cached in fields here because Bind reads those
            // fields after its own await.
            using (StartupPerformanceService.Instance.Measure("SetupBalanceLine"))
                SetupBalanceLine();

            using (StartupPerformanceService.Instance.Measure("SetupProgressCircleVisibility"))
                SetupProgressCircleVisibility();

            InitializeFragmentManagerAdapter();

            using (StartupPerformanceService.Instance.Measure("Bind"))
                Bind();
        }

        private async void InitializeFragmentManagerAdapter()
        {
            using (StartupPerformanceService.Instance.Measure("Create BackStackSynchronizationService"))
            {
                // The measure scope spans this await, so the recorded time includes waiting for
                // the resolver.
                await Resolver.Instance.InitializedTask;

                var fragmentManagerAdapter = new FragmentManagerAdapter(SupportFragmentManager, Resolver.Instance.Resolve<IUIThreadNavigationEvents>());
                FragmentManagerAdapterForTutorial = fragmentManagerAdapter;

                MainActivityFragmentActivator mainActivityFragmentActivator = new MainActivityFragmentActivator(this, Resolver.Instance.Resolve<IDataContextBundleService>());
                // The factory receives the same availability service whose IsEnabled flag this
                // activity toggles across its lifecycle; the created service is disposed in
                // OnDestroy.
                _backStackSynchronizationService = Resolver.Instance
                                                           .Resolve<IBackStackSynchronizationServiceFactory>()
                                                           .Create(mainActivityFragmentActivator, fragmentManagerAdapter, _fragmentTransactionAvailabilityService);
            }
        }

        private void SetupProgressCircleVisibility()
        {
            _progressCircle = FindViewById<ProgressCircle>(Resource.Id.progressCircle);
            if (_progressCircle != null)
                _progressCircle.Visibility = string.IsNullOrEmpty("").ToViewState();
        }

        protected override void OnSaveInstanceState([CanBeNull] Bundle outState)
        {
            Logger.Info($"OnSaveInstanceState");

            // Disabled before base saves state, so no fragment transaction is attempted once the
            // state has been captured.
            _fragmentTransactionAvailabilityService.IsEnabled = false;

            base.OnSaveInstanceState(outState);

            // Logs the length of the bundle's string form as a rough size hint; null outState logs
            // an empty value.
            Logger.Info($"Bundle length: {outState?.ToString().Length}");
        }

        private void SetupBalanceLine()
        {
            _balanceLineView = FindViewById<BalanceLineView>(Resource.Id.balanceLineView);
        }

        private void SetupActionBar()
        {
            _toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(_toolbar);
            // The title is hidden and Home/Up is shown, so the toolbar's home button reaches
            // OnOptionsItemSelected as Android.Resource.Id.Home.
            SupportActionBar.SetDisplayShowTitleEnabled(false);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            _appBar = FindViewById<AppBarLayout>(Resource.Id.appBar);
        }

        private void SetupDrawerOnActivityCreate()
        {
            _drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawerLayout);
            // Zero is passed for both accessibility description resources; the toggle is
            // registered as a drawer listener, and SyncState aligns its indicator with the
            // drawer's current state.
            _actionBarDrawerToggle = new ActionBarDrawerToggle(this, _drawerLayout, 0, 0);
            _drawerLayout?.AddDrawerListener(_actionBarDrawerToggle);
            _actionBarDrawerToggle.SyncState();

            _navigationView = FindViewById<MenuNavigationView>(Resource.Id.navigationView);
            HideMainMenuIfNeeded();
        }

        /// <summary>
        /// _hasDrawer is read after the await, so it reflects any SetupDrawer call made in the
        /// meantime; the menu is closed only when the screen has no drawer.
        /// </summary>
        private async void HideMainMenuIfNeeded()
        {
            await Resolver.Instance.InitializedTask;

            var mainMenuVisibilityService = Resolver.Instance.Resolve<IMainMenuVisibilityService>();
            if (!_hasDrawer && mainMenuVisibilityService.IsOpened)
                mainMenuVisibilityService.IsOpened = false;
        }

        private async void SetupAppsWithPerformanceMeasure()
        {
            // Async void wrapper; the measure covers the whole SetupApps call, including its wait
            // for the resolver.
            using (StartupPerformanceService.Instance.Measure($"SetupMainTabs"))
                await SetupApps();
        }

        public async Task SetupApps()
        {
            ThreadAssert.IsUI();

            _bottomNavigationShadowView = FindViewById<View>(Resource.Id.bottomNavigationShadowView);
            _bottomNavigationView = FindViewById<BottomNavigationView>(Resource.Id.bottomNavigationView);
            // Layouts without a bottom navigation view skip menu setup, and _chatAppItem stays
            // null.
            if (_bottomNavigationView == null) return;

            // A null tint list stops Material from tinting the icons, so each item shows its own
            // icon colors.
            _bottomNavigationView.ItemIconTintList = null;

            var menu = _bottomNavigationView.Menu;
            // Cleared before the await, so calling this again rebuilds the menu instead of
            // appending duplicates.
            menu.Clear();

            await Resolver.Instance.InitializedTask;
            var bottomMenuProvider = Resolver.Instance.Resolve<IBottomMenuProvider>();

            foreach (var appKind in bottomMenuProvider.AvailableAppKinds)
            {
                var label = bottomMenuProvider.GetTitle(appKind);

                // Every item gets order 0, so items keep the order of AvailableAppKinds; ids come
                // from ToMenuItemId so the bottom navigation binding can map selections back to
                // app kinds.
                var menuItem = menu.Add(0, appKind.ToMenuItemId(), 0, label);
                menuItem?.SetMenuItemIcon(appKind);
                menuItem?.SetVisible(true);

                // The chat item is kept so Bind can swap its icon based on the unread message
                // count.
                if (appKind == AppKind.Chat)
                    _chatAppItem = menuItem;
            }
        }

        private async void Bind()
        {
            // Waits for MvvmCross initialization before creating the binding set; none of the
            // bindings exist until Apply runs at the end.
            await RootResolver.Instance.Resolve<IMvxInitializationTask>().Instance;

            var bindingSet = this.CreateBindingSet<MainActivity, IDroidMainPageViewModel>();

            var notificationPanelView = FindViewById<NotificationPanelView>(Resource.Id.notificationPanelView);
            var actionBar = FindViewById<ActionBarView>(Resource.Id.action_bar);
            var floatingButton = FindViewById<DecoratedFloatingButton>(Resource.Id.floatingButton);
            var tutorialView = FindViewById<TutorialView>(Resource.Id.tutorialView);

            bindingSet.BindDataContext(_progressCircle, vm => vm.FullScreenProgressViewModel);
            bindingSet.BindDataContext(notificationPanelView, vm => vm.NotificationPanelViewModel);
            bindingSet.BindDataContext(_balanceLineView, vm => vm.BalanceLineWithChatViewModel);
            bindingSet.BindVisibility(_balanceLineView, vm => vm.BalanceLineWithChatViewModel.IsVisible);

            bindingSet.BindDataContext(actionBar, model => model.ActionBarViewModel);

            bindingSet.BindDataContext(_navigationView, vm => vm.MenuViewModel);
            bindingSet.BindDataContext(tutorialView, vm => vm.TutorialViewModel);
            bindingSet.BindDrawerLayoutVisibility(_drawerLayout, model => model.MenuViewModel.IsVisible);

            // These visibility bindings pass ViewStates.Gone, unlike the balance line, tutorial
            // and monitor bindings, which use the helper's default.
            bindingSet.BindVisibility(floatingButton, vm => vm.ActionButtonViewModel.IsVisible, ViewStates.Gone);
            bindingSet.BindVisibility(tutorialView, vm => vm.TutorialViewModel.ShowTutorial);
            bindingSet.BindClick(floatingButton, vm => vm.ActionButtonViewModel.Command);
            bindingSet.BindDrawableId(floatingButton, vm => vm.ActionButtonViewModel.ButtonType, FloatingButtonTypeToImageConverter.Instance);
            bindingSet.BindBottomNavigationView(_bottomNavigationView, vm => vm.BottomMenuViewModel.SelectedBottomMenuItem);
            bindingSet.BindVisibility(_bottomNavigationView, vm => vm.BottomMenuViewModel.IsVisible, ViewStates.Gone);
            bindingSet.BindVisibility(_bottomNavigationShadowView, vm => vm.BottomMenuViewModel.IsVisible, ViewStates.Gone);

            // These properties call FindViewById on every access; each is used here only while
            // building the bindings.
            bindingSet.BindDataContext(NavigationProgressCircle, vm => vm.NavigationProgressViewModel);
            bindingSet.BindVisibility(PerformanceMonitorView, vm => vm.PerformanceMonitorViewModel.IsVisible);
            bindingSet.BindDataContext(PerformanceMonitorView, vm => vm.PerformanceMonitorViewModel);
            bindingSet.BindVisibility(MemoryMonitorView, vm => vm.MemoryMonitorViewModel.IsVisible);
            bindingSet.BindDataContext(MemoryMonitorView, vm => vm.MemoryMonitorViewModel);

            // Binds back into the activity's own properties, so a tutorial change runs the
            // ShowTutorial setter and updates the drawer lock mode.
            bindingSet.BindProperty(this, v => v.ShowTutorial, vm => vm.TutorialViewModel.ShowTutorial);
            bindingSet.BindProperty(this, v => v.IsScrollLocked, vm => vm.IsScrollLocked);

            // Bound only if SetupApps has already assigned the chat item by the time this method
            // resumes after its await.
            if (_chatAppItem != null)
                bindingSet.BindMenuItemIcon(_chatAppItem, vm => vm.BottomMenuViewModel.ChatWithBrokerUnreadMessageCountViewModel.Value, ChatWithBrokerUnreadMessageCountToAppIconConverter.Instance);

            bindingSet.Apply();
        }

        /// <summary>
        /// Runs during OnCreate and again on every back stack change: it expands the app bar with
        /// animation and removes toolbar menu items left by the previous screen.
        /// </summary>
        private void UpdateLayoutSettings()
        {
            _appBar?.SetExpanded(true, true);
            _toolbar?.Menu.Clear();
        }

        protected override void OnStart()
        {
            Logger.Info("OnStart");

            MainActivityUIThreadService.SetActivity(this);

            // Ends the OnCreate-to-OnStart measure; it is null-checked in case OnStart runs
            // without a preceding OnCreate on this instance.
            _performanceMeasureTimeSpentBetweenOnCreateAndOnStart?.Dispose();

            using (StartupPerformanceService.Instance.Measure("MainActivity.OnStart"))
            {
                // These subscriptions are removed in OnStop, so back stack and drawer events are
                // handled only while the activity is started.
                SupportFragmentManager.BackStackChanged += BackStackChanged;
                if (_drawerLayout != null)
                    _drawerLayout.DrawerOpened += OnDrawerOpened;

                using (StartupPerformanceService.Instance.Measure("base.OnStart"))
                    base.OnStart();
            }

            _performanceMeasureTimeSpentBetweenOnStartAndOnResume = StartupPerformanceService.Instance.Measure($"MainActivity. Time spent between OnStart and OnResume");
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            using (TimeLog.Start(this))
            {
                // The toolbar's Home button opens the drawer when the screen has one; otherwise it
                // is handled as a back press flagged as coming from the menu.
                if (item.ItemId == Android.Resource.Id.Home)
                {
                    if (_hasDrawer)
                        _drawerLayout?.OpenDrawer(GravityCompat.Start);
                    else OnBackPressed(true);

                    return true;
                }

                return base.OnOptionsItemSelected(item);
            }
        }

        protected override void OnResume()
        {
            Logger.Info("OnResume started");

            MainActivityUIThreadService.SetActivity(this);

            // Ends the OnStart-to-OnResume measure, and StopWindowShown below marks the window as
            // shown once base.OnResume has returned.
            _performanceMeasureTimeSpentBetweenOnStartAndOnResume?.Dispose();

            using (StartupPerformanceService.Instance.Measure("MainActivity.OnResume -> base.OnResume"))
                base.OnResume();

            StartupPerformanceService.Instance.StopWindowShown();

            Logger.Info("OnResume finished");
        }

        public override void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            // Clears the exit transition on API 21 and newer; Android's base implementation of
            // this overload calls the one-argument OnCreate.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop && Window != null)
            {
                Window.ExitTransition = null;
            }

            Logger.Info($"{nameof(OnCreate)}(Bundle {savedInstanceState}, PersistableBundle {persistentState})");

            base.OnCreate(savedInstanceState, persistentState);
        }

        protected override void OnNewIntent(Intent intent)
        {
            Logger.Info("OnNewIntent(Intent " + intent.FormatForLog() + ")");

            // Android keeps returning the original intent unless it is replaced, so later reads of
            // Intent see the newest one.
            Intent = intent;

            base.OnNewIntent(intent);
        }

        protected override void OnPause()
        {
            Logger.Info($"OnPause");

            // Hides the keyboard of the focused view before the activity leaves the foreground.
            CurrentFocus.HideKeyboard();

            base.OnPause();
        }

        protected override void OnStop()
        {
            Logger.Info($"OnStop");

            // Disables transactions before base.OnStop; the handlers are removed after it,
            // mirroring the subscriptions made in OnStart.
            _fragmentTransactionAvailabilityService.IsEnabled = false;

            base.OnStop();

            SupportFragmentManager.BackStackChanged -= BackStackChanged;
            if (_drawerLayout != null)
                _drawerLayout.DrawerOpened -= OnDrawerOpened;
        }

        public override void OnBackPressed()
        {
            OnBackPressed(false);
        }

        /// <summary>
        /// Back presses are ignored until the resolver is initialized; the system back button
        /// passes false and the toolbar Home button passes true.
        /// </summary>
        private static void OnBackPressed(bool menuBackPressed)
        {
            if (!Resolver.Instance.IsInitialized)
                return;

            Resolver.Instance.Resolve<IBackPressedUIThreadHandler>().OnBackPressed(menuBackPressed);
        }

        private async void BackStackChanged(object sender, EventArgs e)
        {
            UpdateLayoutSettings();

            // Each back stack change schedules its own collection, so three quick changes trigger
            // three collections about 7000 ms later.
            await CollectGarbageWithDelay();
        }

        private static async Task CollectGarbageWithDelay()
        {
            await Task.Delay(7000);
            GC.Collect();
        }

        private static void OnDrawerOpened(object sender, DrawerLayout.DrawerOpenedEventArgs args)
        {
            // Reports a "Menu" screen view every time the drawer opens.
            ScreenAnalyticStaticService.TrackScreen("Menu");
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Base handling runs first, then the shared service receives the same request code,
            // result and data.
            ActivityResultsService.Instance.OnActivityResult(requestCode, resultCode, data);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            // Lets Xamarin.Essentials complete its pending permission requests before the base
            // handling runs.
            Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        public override bool DispatchTouchEvent(MotionEvent motionEvent)
        {
            try
            {
                if (motionEvent != null)
                {
                    // While scrolling is locked, Move events are consumed without dispatching
                    // them, so no child scrolls; Down and Up still reach the views.
                    if (IsScrollLocked && motionEvent.Action == MotionEventActions.Move)
                        return true;

                    HideKeyboardOnTapOutsideOfFocusedControl(motionEvent);
                }

                return base.DispatchTouchEvent(motionEvent);
            }
            catch (Exception)
            {
                Logger.Info("Exception in DispatchTouchEvent");
                // Logs the failure and rethrows with the original stack trace intact.
                throw;
            }
        }

        protected override void OnRestart()
        {
            Logger.Info("OnRestart");
            base.OnRestart();
        }

        private void HideKeyboardOnTapOutsideOfFocusedControl(MotionEvent motionEvent)
        {
            // Only a finger-down event can dismiss the keyboard, and only while some view has
            // focus.
            if (motionEvent.Action != MotionEventActions.Down)
                return;

            var currentFocus = CurrentFocus;

            if (currentFocus == null)
                return;

            // The keyboard is hidden only when the tap lands outside the focused view and nothing
            // under the finger asks to keep it open.
            if (currentFocus.IsTappedOutside(motionEvent) && NeedToHideKeyboard(motionEvent))
                currentFocus.HideKeyboard();
        }

        private bool NeedToHideKeyboard(MotionEvent motionEvent)
        {
            var rootView = _rootContentView as ViewGroup;

            // If the root view is not a ViewGroup, there are no child views to check, so the
            // keyboard is hidden.
            if (rootView == null)
                return true;

            // Uses raw screen coordinates. For example, moving from one enabled EditText to
            // another keeps the keyboard open, while tapping a disabled EditText or plain content
            // hides it.
            var childViews = rootView.FindChildViewsAtPosition((int)motionEvent.RawX, (int)motionEvent.RawY);

            foreach (var childView in childViews)
            {
                if (childView is TextInputLayout && childView.Enabled
                   || childView is EditText && childView.Enabled)
                    return false;

                if (_notHideKeyboardOnTapViewIds.Contains(childView.Id))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Resolved from RootResolver on every access rather than cached.
        /// </summary>
        private static IUIThreadMainActivityProvider MainActivityUIThreadService => RootResolver.Instance.Resolve<IUIThreadMainActivityProvider>();

        private NavigationProgressCircle NavigationProgressCircle => FindViewById<NavigationProgressCircle>(Resource.Id.navigationProgressCircle);
        private PerformanceMonitorView PerformanceMonitorView => FindViewById<PerformanceMonitorView>(Resource.Id.performanceMonitorView);
        private MemoryMonitorView MemoryMonitorView => FindViewById<MemoryMonitorView>(Resource.Id.memoryMonitorView);
    }
}
