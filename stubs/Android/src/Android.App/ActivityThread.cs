using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    /// <summary>
    /// What Android's system does for the app, driven by the host on its main thread: reads the manifest, creates the
    /// Application, starts and finishes activities with their lifecycle calls, keeps the activity stack and the shown
    /// dialogs, and prints intents that leave the app ("[device] open ...") to DeviceOutput instead of following them.
    /// </summary>
    public static class ActivityThread
    {
        private static readonly List<Activity> _stack = new List<Activity>();
        private static readonly List<Dialog> _dialogs = new List<Dialog>();
        private static readonly Dictionary<string, Java.Lang.Object> _services = new Dictionary<string, Java.Lang.Object>();
        private static readonly List<Service> _runningServices = new List<Service>();
        private static string _appDataDirectory;
        private static Resources _resources;

        /// <summary>Where "[device] open ..." lines go; stdout unless set.</summary>
        public static TextWriter DeviceOutput { get; set; } = Console.Out;

        /// <summary>The app's private folder (shared_prefs/, files/, cache/); "app-data" under the base directory unless set.</summary>
        public static string AppDataDirectory
        {
            get => _appDataDirectory ?? Path.Combine(AppContext.BaseDirectory, "app-data");
            set => _appDataDirectory = value;
        }

        public static AppManifest Manifest { get; private set; }

        public static Application CurrentApplication { get; private set; }

        public static ApplicationInfo ApplicationInfo { get; private set; } = new ApplicationInfo();

        /// <summary>The activities of the task, bottom to top (finished ones are gone).</summary>
        public static IReadOnlyList<Activity> Activities => _stack.ToArray();

        /// <summary>The top activity, or null.</summary>
        public static Activity CurrentActivity => _stack.Count == 0 ? null : _stack[^1];

        /// <summary>Dialogs being shown, oldest first.</summary>
        public static IReadOnlyList<Dialog> ShownDialogs => _dialogs.ToArray();

        /// <summary>The device's document picker (set by the host): the document it hands back for an intent that picks one, or null.</summary>
        public static Func<Intent, Android.Net.Uri> DocumentPicker { get; set; }

        /// <summary>
        /// Set when the app's process was killed while the system still had an activity for it: as Android does, the host
        /// starts the app's process again on the same install (a restart, as the launch intent sent before the kill asks).
        /// </summary>
        public static bool Restarting { get; internal set; }

        /// <summary>
        /// Whether the system has an activity of the app left should its process die now: a start asked for and not carried
        /// out yet, or one under the top activity (the top one dies with the process; a finishing one is gone).
        /// </summary>
        internal static bool HasActivitiesLeft
        {
            get
            {
                lock (_held)
                {
                    return _held.Count > 0 || _stack.Count(a => !a.IsFinishing) > 1;
                }
            }
        }

        private static readonly List<Intent> _held = new List<Intent>();

        /// <summary>Every "[device] open ..." description printed so far.</summary>
        public static IReadOnlyList<string> OpenedOutside => _opened.ToArray();

        /// <summary>Raised on the main thread after an activity changed state or a dialog was shown or dismissed.</summary>
        public static event EventHandler Changed;

        internal static PackageManager PackageManager { get; } = new PackageManager();

        internal static ContentResolver ContentResolver { get; } = new ContentResolver();

        private static readonly List<string> _opened = new List<string>();

        /// <summary>
        /// Creates the Application named by the manifest and calls its OnCreate, as Android does when the app's process
        /// starts. Call on the main thread; the main looper is prepared here when the host has not done it.
        /// </summary>
        public static Application StartApplication(AppManifest manifest)
        {
            var application = CreateApplication(manifest);
            application.OnCreate();
            return application;
        }

        /// <summary>
        /// Creates the Application named by the manifest as Android does, through its (IntPtr, JniHandleOwnership)
        /// constructor (or its parameterless one), attached to the app's context; OnCreate is not called yet.
        /// </summary>
        public static Application CreateApplication(AppManifest manifest)
        {
            if (CurrentApplication != null)
            {
                throw new Java.Lang.IllegalStateException("The Application has already been created.");
            }

            if (Looper.MainLooper == null)
            {
                Looper.PrepareMainLooper();
            }

            Manifest = manifest ?? new AppManifest();
            var type = Manifest.ApplicationType ?? typeof(Application);
            ResourceTable.AppAssembly = type == typeof(Application) ? ResourceTable.AppAssembly : type.Assembly;
            ApplicationInfo = new ApplicationInfo
            {
                PackageName = Manifest.PackageName,
                ClassName = type.FullName,
                DataDir = AppDataDirectory,
                TargetSdkVersion = Manifest.TargetSdkVersion,
            };
            foreach (var meta in Manifest.MetaData)
            {
                ApplicationInfo.MetaData.PutString(meta.Key, meta.Value);
            }

            Directory.CreateDirectory(AppDataDirectory);
            var application = (Application)Instantiate(type);
            CurrentApplication = application;
            application.Attach(new ContextImpl(AppResources));
            return application;
        }

        /// <summary>Starts the manifest's launcher activity as the home screen's tap on the app icon does.</summary>
        public static void LaunchMainActivity()
        {
            var launcher = Manifest?.LauncherActivity ?? throw new Java.Lang.IllegalStateException("The manifest names no launcher activity.");
            var intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryLauncher);
            intent.SetFlags(ActivityFlags.NewTask);
            intent.Component = new ComponentName(Manifest.PackageName, Java.Lang.Class.FromType(launcher).Name) { Type = launcher };
            StartActivity(null, intent, -1);
        }

        /// <summary>The back key: cancels the top cancelable dialog, else the top activity's OnBackPressed. On the main thread.</summary>
        public static void PressBack()
        {
            if (Android.Widget.ListPopupWindow.DismissModalOnTop())
                return;

            var dialog = _dialogs.LastOrDefault();
            if (dialog != null)
            {
                dialog.OnBackPressed();
                return;
            }

            CurrentActivity?.OnBackPressed();
        }

        /// <summary>Sends the app to the background (home key) or brings it back: the top activity is paused and stopped, or restarted and resumed.</summary>
        public static void MoveToBackground(bool background)
        {
            var top = CurrentActivity;
            if (top == null)
            {
                return;
            }

            if (background)
            {
                top.PerformPause();
                top.PerformSaveInstanceState(new Bundle());
                top.PerformStop();
                CurrentApplication?.OnTrimMemory(TrimMemory.UiHidden);
            }
            else
            {
                top.PerformRestart();
                top.PerformResume();
            }

            RaiseChanged();
        }

        internal static Resources AppResources => _resources ??= new Resources(new AssetManager(), Resources.System.DisplayMetrics, new Configuration(Resources.System.Configuration));

        /// <summary>Starts an activity of the app (posted to the main looper, as Android does), or prints an intent that leaves the app.</summary>
        internal static void StartActivity(Activity from, Intent intent, int requestCode)
        {
            if (intent == null)
            {
                throw new Java.Lang.NullPointerException("intent");
            }

            if (intent.Component == null)
            {
                var what = DescribeExternal(intent) ?? throw new ActivityNotFoundException("No Activity found to handle " + intent);
                if (what.Contains("pick ") && from != null && requestCode >= 0 && DocumentPicker != null)
                {
                    // The device's picker answers a pick started for a result with the document chosen.
                    var picked = DocumentPicker(intent);
                    Post(() => from.PerformActivityResult(requestCode, picked == null ? Result.Canceled : Result.Ok, picked == null ? null : new Intent().SetData(picked)));
                    return;
                }

                _opened.Add(what);
                DeviceOutput.WriteLine("[device] " + (what.StartsWith("share ") ? what : "open " + what));
                DeviceOutput.Flush();
                return;
            }

            var type = intent.Component.Type ?? Manifest?.FindClass(intent.Component.ClassName);
            if (type == null || !typeof(Activity).IsAssignableFrom(type))
            {
                throw new ActivityNotFoundException($"Unable to find explicit activity class {intent.Component}");
            }

            // The system holds the start until the main loop carries it out (see HasActivitiesLeft).
            lock (_held)
            {
                _held.Add(intent);
            }

            Post(() =>
            {
                Launch(type, intent, from, requestCode);
                lock (_held)
                {
                    _held.Remove(intent);
                }
            });
        }

        internal static void FinishActivity(Activity activity) => Post(() => Finish(activity, true));

        internal static void RecreateActivity(Activity activity) => Post(() =>
        {
            var index = _stack.IndexOf(activity);
            if (index < 0)
            {
                return;
            }

            var state = new Bundle();
            var wasResumed = activity.IsResumed;
            if (wasResumed)
            {
                activity.PerformPause();
            }

            activity.PerformSaveInstanceState(state);
            activity.PerformStop();
            activity.PerformDestroy();
            var fresh = (Activity)Instantiate(activity.GetType());
            _stack[index] = fresh;
            fresh.Attach(CurrentApplication, new ContextImpl(AppResources), activity.Intent, activity.ResultTo, activity.RequestCode);
            fresh.PerformCreate(state);
            fresh.PerformStart();
            fresh.PerformRestoreInstanceState(state);
            fresh.PerformPostCreate(state);
            if (wasResumed)
            {
                fresh.PerformResume();
            }

            RaiseChanged();
        });

        internal static void DialogShown(Dialog dialog)
        {
            if (!_dialogs.Contains(dialog))
            {
                _dialogs.Add(dialog);
                RaiseChanged();
            }
        }

        internal static void DialogDismissed(Dialog dialog)
        {
            if (_dialogs.Remove(dialog))
            {
                RaiseChanged();
            }
        }

        /// <summary>One line saying what an intent that leaves the app opens (a page, a share, a mail, the store), or null when no app on the device takes it.</summary>
        internal static string DescribeExternal(Intent intent)
        {
            switch (intent.Action)
            {
                case Intent.ActionChooser:
                    var inner = intent.GetParcelableExtra(Intent.ExtraIntent) as Intent;
                    var described = inner == null ? null : DescribeExternal(inner);
                    return described == null ? null : described.StartsWith("share ") ? described : "chooser " + described;
                case Intent.ActionSend:
                case Intent.ActionSendMultiple:
                    var to = intent.GetStringArrayExtra(Intent.ExtraEmail);
                    if (to != null)
                    {
                        return "mail to " + string.Join(", ", to) + " \"" + intent.GetStringExtra(Intent.ExtraSubject) + "\"";
                    }
                    var text = intent.GetStringExtra(Intent.ExtraText) ?? intent.GetParcelableExtra(Intent.ExtraStream)?.ToString() ?? intent.DataString;
                    return "share " + (intent.Type ?? "*/*") + (text == null ? string.Empty : " " + text);
                case Intent.ActionView:
                case Intent.ActionSendto:
                case Intent.ActionDial:
                case Intent.ActionEdit:
                    if (intent.Data == null)
                    {
                        return null;
                    }

                    return intent.DataString + (intent.Type == null ? string.Empty : " (" + intent.Type + ")");
                case Intent.ActionGetContent:
                case Intent.ActionOpenDocument:
                case Intent.ActionPick:
                    return "pick " + (intent.Type ?? "*/*");
                default:
                    return null;
            }
        }

        internal static Java.Lang.Object GetSystemService(string name)
        {
            lock (_services)
            {
                if (_services.TryGetValue(name, out var service))
                {
                    return service;
                }

                service = name switch
                {
                    Context.ConnectivityService => new Android.Net.ConnectivityManager(),
                    Context.AlarmService => new AlarmManager(),
                    Context.NotificationService => new NotificationManager(),
                    Context.VibratorService => new Vibrator(),
                    Context.AudioService => new Android.Media.AudioManager(),
                    Context.ClipboardService => new ClipboardManager(),
                    Context.AccountService => new Android.Accounts.AccountManager(),
                    Context.InputMethodService => Android.Views.InputMethods.InputMethodManager.Instance,
                    _ => null,
                };
                if (service != null)
                {
                    _services[name] = service;
                }

                return service;
            }
        }

        internal static ComponentName StartService(Intent intent)
        {
            var type = intent.Component?.Type ?? (intent.Component == null ? null : Manifest?.FindClass(intent.Component.ClassName));
            if (type == null || !typeof(Service).IsAssignableFrom(type))
            {
                return null;
            }

            Post(() =>
            {
                var service = _runningServices.FirstOrDefault(s => s.GetType() == type);
                if (service == null)
                {
                    service = (Service)Instantiate(type);
                    service.Attach(new ContextImpl(AppResources));
                    _runningServices.Add(service);
                    service.OnCreate();
                }

                service.OnStartCommand(intent, 0, _runningServices.Count);
            });
            return intent.Component;
        }

        internal static bool StopService(Intent intent)
        {
            var type = intent.Component?.Type;
            var service = _runningServices.FirstOrDefault(s => s.GetType() == type);
            if (service == null)
            {
                return false;
            }

            Post(() =>
            {
                if (_runningServices.Remove(service))
                {
                    service.OnDestroy();
                }
            });
            return true;
        }

        /// <summary>Delivers a broadcast to the receiver class it names (explicit broadcasts only).</summary>
        internal static void SendBroadcast(Intent intent)
        {
            var type = intent.Component?.Type ?? (intent.Component == null ? null : Manifest?.FindClass(intent.Component.ClassName));
            if (type == null || !typeof(BroadcastReceiver).IsAssignableFrom(type))
            {
                return;
            }

            Post(() => ((BroadcastReceiver)Instantiate(type)).OnReceive(CurrentApplication, intent));
        }

        internal static object Instantiate(Type type)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var parameterless = type.GetConstructor(flags, null, Type.EmptyTypes, null);
            if (parameterless != null && !typeof(Application).IsAssignableFrom(type))
            {
                return Invoke(() => parameterless.Invoke(null));
            }

            var peer = type.GetConstructor(flags, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
            if (peer != null)
            {
                return Invoke(() => peer.Invoke(new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }));
            }

            if (parameterless != null)
            {
                return Invoke(() => parameterless.Invoke(null));
            }

            throw new Java.Lang.RuntimeException($"Unable to instantiate {type.FullName}: it has neither a () nor an (IntPtr, JniHandleOwnership) constructor.");
        }

        private static object Invoke(Func<object> create)
        {
            try
            {
                return create();
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private static void Post(Action action)
        {
            var looper = Looper.MainLooper ?? throw new Java.Lang.IllegalStateException("The main looper is not prepared (Looper.PrepareMainLooper).");
            new Handler(looper).Post(action);
        }

        private static void Launch(Type type, Intent intent, Activity from, int requestCode)
        {
            var flags = intent.Flags;
            var launchMode = type.GetCustomAttribute<ActivityAttribute>(false)?.LaunchMode ?? LaunchMode.Multiple;
            if ((flags & ActivityFlags.ClearTask) != 0 && (flags & ActivityFlags.NewTask) != 0)
            {
                foreach (var activity in _stack.ToArray())
                {
                    Finish(activity, false);
                }
            }

            var existing = _stack.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
            var singleTop = (flags & ActivityFlags.SingleTop) != 0 || launchMode == LaunchMode.SingleTop;
            var reuse = launchMode == LaunchMode.SingleTask || launchMode == LaunchMode.SingleInstance;
            if (existing != null && ((flags & ActivityFlags.ClearTop) != 0 || reuse))
            {
                foreach (var above in _stack.Skip(_stack.IndexOf(existing) + 1).Reverse().ToArray())
                {
                    Finish(above, false);
                }

                if (singleTop || reuse)
                {
                    DeliverNewIntent(existing, intent);
                    RaiseChanged();
                    return;
                }

                Finish(existing, false);
            }
            else if (singleTop && CurrentActivity?.GetType() == type)
            {
                DeliverNewIntent(CurrentActivity, intent);
                RaiseChanged();
                return;
            }

            var previous = CurrentActivity;
            if (previous != null && previous.IsResumed)
            {
                previous.PerformPause();
            }

            var created = (Activity)Instantiate(type);
            _stack.Add(created);
            created.Attach(CurrentApplication, new ContextImpl(AppResources), intent, requestCode >= 0 ? from : null, requestCode);
            created.PerformCreate(null);
            created.PerformStart();
            created.PerformPostCreate(null);
            created.PerformResume();
            if (previous != null && _stack.Contains(previous) && previous.IsStarted)
            {
                previous.PerformSaveInstanceState(new Bundle());
                previous.PerformStop();
            }

            RaiseChanged();
        }

        private static void DeliverNewIntent(Activity activity, Intent intent)
        {
            var top = CurrentActivity == activity;
            if (activity.IsResumed)
            {
                activity.PerformPause();
            }

            activity.Intent = intent;
            activity.PerformNewIntent(intent);
            if (top)
            {
                if (!activity.IsStarted)
                {
                    activity.PerformRestart();
                }

                activity.PerformResume();
            }
        }

        /// <summary>Finishes an activity: paused if it was resumed, the one below brought back when it was on top, then stopped and destroyed.</summary>
        private static void Finish(Activity activity, bool resumeBelow)
        {
            var index = _stack.IndexOf(activity);
            if (index < 0)
            {
                return;
            }

            var wasTop = index == _stack.Count - 1;
            if (activity.IsResumed)
            {
                activity.PerformPause();
            }

            _stack.RemoveAt(index);
            if (wasTop && resumeBelow && _stack.Count > 0)
            {
                var below = _stack[^1];
                if (activity.ResultTo == below && activity.RequestCode >= 0)
                {
                    below.PerformActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
                }

                if (!below.IsStarted)
                {
                    below.PerformRestart();
                }

                below.PerformResume();
            }

            if (activity.IsStarted)
            {
                activity.PerformStop();
            }

            foreach (var dialog in _dialogs.Where(d => d.OwnerActivity == activity).ToArray())
            {
                dialog.Dismiss();
            }

            activity.PerformDestroy();
            RaiseChanged();
        }

        private static void RaiseChanged() => Changed?.Invoke(null, EventArgs.Empty);
    }
}
