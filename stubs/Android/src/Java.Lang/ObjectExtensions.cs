using Android.Runtime;

namespace Java.Lang
{
    public static class ObjectExtensions
    {
        public static TResult JavaCast<TResult>(IJavaObject instance)
            where TResult : class
            => instance.JavaCast<TResult>();
    }
}
