/*
 * Provides the Android application Context.
 */
using Android.Content;

namespace MvvmCross.Platform.Droid
{
    public interface IMvxAndroidGlobals
    {
        Context ApplicationContext { get; }
    }
}
