/*
 * Splash screen activity that is told when initialization has completed.
 */
namespace MvvmCross.Droid.Views
{
    public interface IMvxAndroidSplashScreenActivity
    {
        void InitializationComplete();
    }
}
