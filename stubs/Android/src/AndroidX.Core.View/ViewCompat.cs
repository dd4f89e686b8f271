/*
 * StopNestedScroll does nothing here, whereas AndroidX stops the view's nested scroll.
 */
namespace AndroidX.Core.View
{
    /// <summary>View helpers that older platforms lacked.</summary>
    public class ViewCompat : Java.Lang.Object
    {
        public static void StopNestedScroll(Android.Views.View view)
        {
        }

        public static void SetElevation(Android.Views.View view, float elevation) => view.Elevation = elevation;

        public static bool IsAttachedToWindow(Android.Views.View view) => view.IsAttachedToWindow;

        public static int GenerateViewId() => Android.Views.View.GenerateViewId();

        public static void SetLayoutDirection(Android.Views.View view, Android.Views.LayoutDirection layoutDirection) => view.LayoutDirection = layoutDirection;
    }

    /// <summary>Gravity values that follow the layout direction.</summary>
    public class GravityCompat : Java.Lang.Object
    {
        public const int RelativeLayoutDirection = 8388608;
        public const int Start = 8388611;
        public const int End = 8388613;
    }
}
