using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    /// <summary>The app's process-wide object. The host creates it through ActivityThread.StartApplication, as Android does.</summary>
    [Register("android/app/Application")]
    public class Application : ContextWrapper
    {
        private static readonly SynchronizationContext _synchronizationContext = new SyncContext();
        private readonly List<IActivityLifecycleCallbacks> _callbacks = new List<IActivityLifecycleCallbacks>();

        public Application()
            : base((Context)null)
        {
            // Unlike Xamarin's Application, constructing one also records its assembly as the one
            // resources are read from, unless an assembly is already set.
            ResourceTable.AppAssembly ??= GetType().Assembly;
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            ResourceTable.AppAssembly ??= GetType().Assembly;
        }

        /// <summary>The application context (the Application object once the host has created it).</summary>
        public static Context Context => ActivityThread.CurrentApplication ?? throw new Java.Lang.IllegalStateException("No Application has been created yet (ActivityThread.StartApplication).");

        /// <summary>Posts to the main looper; the same context is installed on the main thread by Looper.PrepareMainLooper.</summary>
        public static SynchronizationContext SynchronizationContext => _synchronizationContext;

        public override Context ApplicationContext => this;

        /// <summary>
        /// Declares only the seven original callbacks; Android 10 added pre and post variants with
        /// default bodies, which this interface does not declare.
        /// </summary>
        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);

            void OnActivityStarted(Activity activity);

            void OnActivityResumed(Activity activity);

            void OnActivityPaused(Activity activity);

            void OnActivityStopped(Activity activity);

            void OnActivitySaveInstanceState(Activity activity, Bundle outState);

            void OnActivityDestroyed(Activity activity);
        }

        public virtual void OnCreate()
        {
        }

        public virtual void OnTerminate()
        {
        }

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public virtual void OnLowMemory()
        {
        }

        public virtual void OnTrimMemory(TrimMemory level)
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (_callbacks)
            {
                _callbacks.Add(callback);
            }
        }

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (_callbacks)
            {
                _callbacks.Remove(callback);
            }
        }

        internal void DispatchActivityLifecycle(Action<IActivityLifecycleCallbacks> call)
        {
            IActivityLifecycleCallbacks[] callbacks;
            lock (_callbacks)
            {
                callbacks = _callbacks.ToArray();
            }

            foreach (var callback in callbacks)
            {
                call(callback);
            }
        }
    }
}
