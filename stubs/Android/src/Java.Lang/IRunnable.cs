using Android.Runtime;

namespace Java.Lang
{
    public interface IRunnable : IJavaObject
    {
        void Run();
    }
}
