using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    /// <summary>One screen. ActivityThread creates it and calls its lifecycle; its window is shown from the first resume until it is destroyed.</summary>
    [Register("android/app/Activity")]
    public class Activity : ContextWrapper
    {
        private Resources.Theme _theme;
        private Window _window;
        private bool _windowShown;
        private string _title;

        public Activity()
            : base((Context)null)
        {
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Intent Intent { get; set; }

        public Application Application { get; private set; }

        public Window Window => _window;

        public IWindowManager WindowManager => ShownWindows.WindowManager;

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public bool IsFinishing { get; private set; }

        public bool IsDestroyed { get; private set; }

        /// <summary>
        /// Always false here; Android returns true while the activity is being destroyed to be
        /// recreated for a configuration change.
        /// </summary>
        public bool IsChangingConfigurations => false;

        public bool IsTaskRoot => ActivityThread.Activities.FirstOrDefault() == this;

        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

        public View CurrentFocus => _window?.CurrentFocus;

        public string Title
        {
            // Without a set title, falls back to the class name, whereas Android uses the manifest
            // label.
            get => _title ?? GetType().Name;
            set => _title = value;
        }

        public Java.Lang.ICharSequence TitleFormatted
        {
            get => new Java.Lang.String(Title);
            set => _title = value?.ToString();
        }

        public Activity Parent => null;

        public ComponentName ComponentName => new ComponentName(this, GetType());

        public override Resources.Theme Theme => _theme ??= NewTheme();

        internal bool IsResumed { get; private set; }

        internal bool IsStarted { get; private set; }

        internal Activity ResultTo { get; private set; }

        internal int RequestCode { get; private set; } = -1;

        internal Result ResultCode { get; private set; } = Result.Canceled;

        internal Intent ResultData { get; private set; }

        public override Java.Lang.Object GetSystemService(string name) =>
            name == LayoutInflaterService ? LayoutInflater.From(this) : name == WindowService ? (Java.Lang.Object)ShownWindows.WindowManager : base.GetSystemService(name);

        public override void SetTheme(int resid)
        {
            _theme = NewTheme();
            _theme.ApplyStyle(resid, true);
        }

        public void SetTitle(int titleId) => Title = Resources.GetString(titleId);

        public virtual void SetContentView(int layoutResID) => _window.SetContentView(layoutResID);

        public virtual void SetContentView(View view) => _window.SetContentView(view);

        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params) => _window.SetContentView(view, @params);

        public virtual void AddContentView(View view, ViewGroup.LayoutParams @params) => _window.AddContentView(view, @params);

        public virtual View FindViewById(int id) => _window?.FindViewById(id);

        public T FindViewById<T>(int id)
            where T : View
            => FindViewById(id) as T;

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
            {
                action();
                return;
            }

            new Handler(Looper.MainLooper).Post(action);
        }

        public void RunOnUiThread(Java.Lang.IRunnable action) => RunOnUiThread(action.Run);

        public override void StartActivity(Intent intent) => ActivityThread.StartActivity(this, intent, -1);

        /// <summary>
        /// Options are dropped, unlike Android, which applies them to the launch.
        /// </summary>
        public override void StartActivity(Intent intent, Bundle options) => StartActivity(intent);

        public virtual void StartActivityForResult(Intent intent, int requestCode) => ActivityThread.StartActivity(this, intent, requestCode);

        public void StartActivityForResult(Type activityType, int requestCode) => StartActivityForResult(new Intent(this, activityType), requestCode);

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public virtual void Finish()
        {
            if (IsFinishing)
            {
                return;
            }

            IsFinishing = true;
            ActivityThread.FinishActivity(this);
        }

        /// <summary>
        /// Finishes every activity in ActivityThread.Activities, not only those of the same
        /// affinity below this one as Android does.
        /// </summary>
        public void FinishAffinity()
        {
            foreach (var activity in ActivityThread.Activities)
            {
                activity.Finish();
            }
        }

        /// <summary>
        /// Only finishes activities; Android also removes the task from recents.
        /// </summary>
        public void FinishAndRemoveTask() => FinishAffinity();

        /// <summary>
        /// nonRoot is ignored and true is always returned; Android returns false for a non-root
        /// activity when nonRoot is false.
        /// </summary>
        public bool MoveTaskToBack(bool nonRoot)
        {
            ActivityThread.MoveToBackground(true);
            return true;
        }

        public virtual void Recreate() => ActivityThread.RecreateActivity(this);

        /// <summary>
        /// Empty here; Android swaps in the given enter and exit animations.
        /// </summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim)
        {
        }

        /// <summary>
        /// Grants every permission without a dialog and reports the result on a later main-loop
        /// turn, whereas Android asks the user.
        /// </summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var granted = permissions.Select(_ => Permission.Granted).ToArray();
            new Handler(Looper.MainLooper).Post(() => OnRequestPermissionsResult(requestCode, permissions, granted));
        }

        public bool ShouldShowRequestPermissionRationale(string permission) => false;

        /// <summary>
        /// Empty; Android rebuilds the options menu.
        /// </summary>
        public virtual void InvalidateOptionsMenu()
        {
        }

        public virtual bool DispatchTouchEvent(MotionEvent ev)
        {
            if (ev.Action == MotionEventActions.Down)
            {
                OnUserInteraction();
            }

            return _window?.DecorView.DispatchTouchEvent(ev) == true || OnTouchEvent(ev);
        }

        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            OnUserInteraction();
            if (_window?.DecorView.DispatchKeyEvent(e) == true)
            {
                return true;
            }

            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);
        }

        public virtual bool OnTouchEvent(MotionEvent e) => false;

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => keyCode == Keycode.Back;

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back)
            {
                return false;
            }

            OnBackPressed();
            return true;
        }

        public virtual void OnBackPressed() => Finish();

        public virtual void OnUserInteraction()
        {
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState) => OnCreate(savedInstanceState);

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public virtual void OnWindowFocusChanged(bool hasFocus)
        {
        }

        public virtual void OnAttachedToWindow()
        {
        }

        public virtual void OnDetachedFromWindow()
        {
        }

        public virtual void OnLowMemory()
        {
        }

        public virtual void OnTrimMemory(TrimMemory level)
        {
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnPostCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPostResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        /// <summary>
        /// Saves nothing, unlike Android, whose base call stores the window's view hierarchy state;
        /// OnRestoreInstanceState likewise restores nothing.
        /// </summary>
        protected virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        protected virtual void OnUserLeaveHint()
        {
        }

        internal void Attach(Application application, Context baseContext, Intent intent, Activity resultTo, int requestCode)
        {
            Application = application;
            Intent = intent;
            ResultTo = resultTo;
            RequestCode = requestCode;
            Attach(baseContext);
            _window = new Window(this);
        }

        internal void PerformCreate(Bundle state)
        {
            OnCreate(state);
            Application?.DispatchActivityLifecycle(c => c.OnActivityCreated(this, state));
        }

        internal void PerformPostCreate(Bundle state) => OnPostCreate(state);

        internal void PerformRestoreInstanceState(Bundle state) => OnRestoreInstanceState(state);

        internal void PerformStart()
        {
            IsStarted = true;
            if (_windowShown)
            {
                _window.DecorView.Visibility = ViewStates.Visible;
            }

            OnStart();
            Application?.DispatchActivityLifecycle(c => c.OnActivityStarted(this));
        }

        internal void PerformRestart()
        {
            OnRestart();
            PerformStart();
        }

        internal void PerformResume()
        {
            IsResumed = true;
            OnResume();
            Application?.DispatchActivityLifecycle(c => c.OnActivityResumed(this));
            OnPostResume();
            if (!_windowShown)
            {
                _windowShown = true;
                _window.AddToScreen();
                OnAttachedToWindow();
            }

            OnWindowFocusChanged(true);
        }

        internal void PerformPause()
        {
            IsResumed = false;
            OnPause();
            Application?.DispatchActivityLifecycle(c => c.OnActivityPaused(this));
        }

        internal void PerformSaveInstanceState(Bundle outState)
        {
            OnSaveInstanceState(outState);
            Application?.DispatchActivityLifecycle(c => c.OnActivitySaveInstanceState(this, outState));
        }

        internal void PerformStop()
        {
            IsStarted = false;
            if (_windowShown)
            {
                _window.DecorView.Visibility = ViewStates.Invisible;
            }

            OnStop();
            Application?.DispatchActivityLifecycle(c => c.OnActivityStopped(this));
        }

        internal void PerformDestroy()
        {
            // IsFinishing becomes true even if Finish was never called, and IsDestroyed is set
            // only after OnDestroy. On Android, isDestroyed is already true inside onDestroy, and
            // isFinishing is set only by finish.
            IsFinishing = true;
            OnDestroy();
            IsDestroyed = true;
            Application?.DispatchActivityLifecycle(c => c.OnActivityDestroyed(this));
            if (_windowShown)
            {
                _window.RemoveFromScreen();
                OnDetachedFromWindow();
            }
        }

        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        private Resources.Theme NewTheme()
        {
            var theme = Resources.NewTheme();
            theme.SetTo(BaseContext.Theme);
            var activityTheme = ActivityThread.Manifest?.ActivityThemes.GetValueOrDefault(GetType())
                ?? GetType().GetCustomAttributes(typeof(ActivityAttribute), false).OfType<ActivityAttribute>().FirstOrDefault()?.Theme?.Replace("@style/", string.Empty);
            if (activityTheme != null)
            {
                theme.ApplyStyle(activityTheme, true);
            }

            return theme;
        }
    }
}
