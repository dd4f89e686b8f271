using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Throwable")]
    public class Throwable : System.Exception, IJavaObject
    {
        /// <summary>
        /// Handles here are counters from half of long.MaxValue, not JNI references to a Java
        /// object as in Xamarin.
        /// </summary>
        private static long _lastHandle = long.MaxValue / 2;

        public Throwable()
        {
            Handle = new IntPtr(Interlocked.Increment(ref _lastHandle));
        }

        public Throwable(string message)
            : base(message)
        {
            Handle = new IntPtr(Interlocked.Increment(ref _lastHandle));
        }

        public Throwable(string message, System.Exception innerException)
            : base(message, innerException)
        {
            Handle = new IntPtr(Interlocked.Increment(ref _lastHandle));
        }

        public Throwable(IntPtr handle, JniHandleOwnership transfer)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }

        public string LocalizedMessage => Message;

        public Throwable Cause => InnerException as Throwable;

        public static Throwable FromException(System.Exception e)
            => e as Throwable ?? new Throwable(e?.Message, e);

        public void Dispose()
        {
            Handle = IntPtr.Zero;
        }

        public override string ToString() => $"{GetType().FullName}: {Message}";
    }
}
