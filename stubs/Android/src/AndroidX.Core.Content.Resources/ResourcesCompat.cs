/*
 * Forwards each call to the platform methods, skipping AndroidX's API-level checks.
 */
using Android.Content.Res;
using Android.Graphics.Drawables;

namespace AndroidX.Core.Content.Resources
{
    /// <summary>Reads resources with a theme.</summary>
    public sealed class ResourcesCompat : Java.Lang.Object
    {
        public static Drawable GetDrawable(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetDrawable(id, theme);

        public static int GetColor(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetColor(id, theme);

        public static Android.Graphics.Typeface GetFont(Android.Content.Context context, int id) => context.Resources.GetFont(id);
    }
}
