/*
 * Holds the Android Context passed to Initialize in a static property; Instance stays null until
 * then.
 */
using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure
{
    public static class ApplicationContext
    {
        public static Context Instance { get; private set; }

        public static void Initialize(Context applicationContext)
        {
            Instance = applicationContext;
        }
    }
}
