/*
 * Declares only some of Android's window manager flags.
 */
namespace Android.Views
{
    [Flags]
    public enum WindowManagerFlags
    {
        AllowLockWhileScreenOn = 1,
        DimBehind = 2,
        NotFocusable = 8,
        NotTouchable = 16,
        NotTouchModal = 32,
        KeepScreenOn = 128,
        LayoutInScreen = 256,
        LayoutNoLimits = 512,
        Fullscreen = 1024,
        ForceNotFullscreen = 2048,
        Secure = 8192,
        TranslucentStatus = 67108864,
        TranslucentNavigation = 134217728,
        DrawsSystemBarBackgrounds = -2147483648,
    }
}
