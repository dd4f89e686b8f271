/*
 * Forwards straight to platform calls, skipping AndroidX's fallbacks for older platforms.
 */
using Android.Content;
using Android.Graphics.Drawables;

namespace AndroidX.Core.Content
{
    /// <summary>Reads a colour or drawable through the context's resources.</summary>
    public class ContextCompat : Java.Lang.Object
    {
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id, context.Theme);

        public static Drawable GetDrawable(Context context, int id) => context.GetDrawable(id);

        public static Android.Content.Res.ColorStateList GetColorStateList(Context context, int id) => context.Resources.GetColorStateList(id, context.Theme);

        public static int CheckSelfPermission(Context context, string permission) => (int)context.CheckSelfPermission(permission);
    }
}
