using Android.OS.Strictmode;
using Java.Util.Concurrent;

namespace Android.OS
{
    /// <summary>Keeps the policies set; nothing on this device breaks them, so no listener is ever called.</summary>
    public static class StrictMode
    {
        public static ThreadPolicy CurrentThreadPolicy { get; private set; } = ThreadPolicy.Lax;

        public static VmPolicy CurrentVmPolicy { get; private set; } = VmPolicy.Lax;

        public static ThreadPolicy GetThreadPolicy() => CurrentThreadPolicy;

        public static VmPolicy GetVmPolicy() => CurrentVmPolicy;

        public static void SetThreadPolicy(ThreadPolicy policy) => CurrentThreadPolicy = policy;

        public static void SetVmPolicy(VmPolicy policy) => CurrentVmPolicy = policy;

        public interface IOnThreadViolationListener : Android.Runtime.IJavaObject
        {
            void OnThreadViolation(Violation v);
        }

        public interface IOnVmViolationListener : Android.Runtime.IJavaObject
        {
            void OnVmViolation(Violation v);
        }

        public sealed class ThreadPolicy : Java.Lang.Object
        {
            public static readonly ThreadPolicy Lax = new ThreadPolicy(false, null, null);

            private ThreadPolicy(bool detect, IExecutor executor, IOnThreadViolationListener listener)
            {
                Detects = detect;
                Executor = executor;
                Listener = listener;
            }

            public bool Detects { get; }

            public IExecutor Executor { get; }

            public IOnThreadViolationListener Listener { get; }

            public sealed class Builder : Java.Lang.Object
            {
                private bool _detect;
                private IExecutor _executor;
                private IOnThreadViolationListener _listener;

                public Builder DetectAll()
                {
                    _detect = true;
                    return this;
                }

                public Builder PermitAll()
                {
                    _detect = false;
                    return this;
                }

                /// <summary>
                /// Disk permits and penalties change nothing here, while in Android each one clears
                /// a detection or adds a penalty, such as a crash for PenaltyDeath.
                /// </summary>
                public Builder PermitDiskReads() => this;

                public Builder PermitDiskWrites() => this;

                public Builder PenaltyLog() => this;

                public Builder PenaltyFlashScreen() => this;

                public Builder PenaltyDeath() => this;

                public Builder PenaltyListener(IExecutor executor, IOnThreadViolationListener listener)
                {
                    _executor = executor;
                    _listener = listener;
                    return this;
                }

                public ThreadPolicy Build() => new ThreadPolicy(_detect, _executor, _listener);
            }
        }

        public sealed class VmPolicy : Java.Lang.Object
        {
            public static readonly VmPolicy Lax = new VmPolicy(new Dictionary<Java.Lang.Class, int>(), null, null);

            private VmPolicy(Dictionary<Java.Lang.Class, int> limits, IExecutor executor, IOnVmViolationListener listener)
            {
                ClassInstanceLimits = limits;
                Executor = executor;
                Listener = listener;
            }

            public IReadOnlyDictionary<Java.Lang.Class, int> ClassInstanceLimits { get; }

            public IExecutor Executor { get; }

            public IOnVmViolationListener Listener { get; }

            public sealed class Builder : Java.Lang.Object
            {
                private readonly Dictionary<Java.Lang.Class, int> _limits = new Dictionary<Java.Lang.Class, int>();
                private IExecutor _executor;
                private IOnVmViolationListener _listener;

                /// <summary>
                /// These record nothing here, while Android's builder turns on the named checks and
                /// the logging.
                /// </summary>
                public Builder DetectAll() => this;

                public Builder DetectActivityLeaks() => this;

                public Builder PenaltyLog() => this;

                public Builder SetClassInstanceLimit(Java.Lang.Class klass, int instanceLimit)
                {
                    _limits[klass] = instanceLimit;
                    return this;
                }

                public Builder PenaltyListener(IExecutor executor, IOnVmViolationListener listener)
                {
                    _executor = executor;
                    _listener = listener;
                    return this;
                }

                public VmPolicy Build() => new VmPolicy(new Dictionary<Java.Lang.Class, int>(_limits), _executor, _listener);
            }
        }
    }
}
