using Android.Runtime;

namespace Android.OS
{
    /// <summary>
    /// None of Android's IBinder members, such as Transact, exist here.
    /// </summary>
    public interface IBinder : IJavaObject
    {
    }
}
