using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    /// <summary>The root of every Java peer. A handle is a plain number given to each live object; disposing clears it.</summary>
    [Register("java/lang/Object")]
    public class Object : IJavaObject
    {
        private static long _lastHandle;

        public Object()
        {
            Handle = NewHandle();
        }

        /// <summary>
        /// transfer is ignored, and the handle is only a number.
        /// </summary>
        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            Handle = handle == IntPtr.Zero ? NewHandle() : handle;
        }

        public IntPtr Handle { get; private set; }

        public JniObjectReference PeerReference => new JniObjectReference(Handle);

        public bool IsDisposed => Handle == IntPtr.Zero;

        public Class Class => Class.FromType(GetType());

        public void Dispose()
        {
            if (Handle == IntPtr.Zero)
            {
                return;
            }

            Dispose(true);
            Handle = IntPtr.Zero;
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public virtual bool Equals(Object obj) => ReferenceEquals(this, obj);

        public virtual string JavaToString() => ToString();

        /// <summary>
        /// Always gives null, while Xamarin.Android returns the managed peer for the handle.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer)
            where T : class, IJavaObject
            => null;

        public static implicit operator Object(string value) => value == null ? null : new String(value);

        public static implicit operator Object(bool value) => new Boolean(value);

        public static implicit operator Object(int value) => new Integer(value);

        public static implicit operator Object(long value) => new Long(value);

        public static implicit operator Object(float value) => new Float(value);

        public static implicit operator Object(double value) => new Double(value);

        public static explicit operator string(Object value) => value?.ToString();

        public static explicit operator bool(Object value) => ((Boolean)value).Value;

        public static explicit operator int(Object value) => ((Integer)value).Value;

        public static explicit operator long(Object value) => ((Long)value).Value;

        public static explicit operator float(Object value) => ((Float)value).Value;

        public static explicit operator double(Object value) => ((Double)value).Value;

        private static IntPtr NewHandle() => new IntPtr(Interlocked.Increment(ref _lastHandle));
    }
}
