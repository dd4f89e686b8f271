/*
 * No wrapper is ever made; each method acts on the drawable itself.
 */
using Android.Content.Res;
using Android.Graphics;

namespace AndroidX.Core.Graphics.Drawable
{
    /// <summary>Drawable helpers: Wrap hands back the drawable itself, tints go to the drawable.</summary>
    public class DrawableCompat : Java.Lang.Object
    {
        public static Android.Graphics.Drawables.Drawable Wrap(Android.Graphics.Drawables.Drawable drawable) => drawable;

        public static Android.Graphics.Drawables.Drawable Unwrap(Android.Graphics.Drawables.Drawable drawable) => drawable;

        public static void SetTint(Android.Graphics.Drawables.Drawable drawable, int tint) => drawable.SetTint(tint);

        public static void SetTintList(Android.Graphics.Drawables.Drawable drawable, ColorStateList tint) => drawable.SetTintList(tint);
    }
}
