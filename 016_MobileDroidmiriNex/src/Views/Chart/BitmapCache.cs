/*
 * Decoded bitmaps are kept in a static dictionary keyed by resource id, so each resource is
 * decoded or rasterized once and the same Bitmap is returned on every later call. Vector drawables
 * are drawn onto a new ARGB_8888 bitmap, and other resources are decoded by BitmapFactory. Both
 * getters share the dictionary, so an id cached by one is returned as-is by the other.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics.Drawable;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public static class BitmapCache
    {
        /// <summary>
        /// Entries are only ever added, never removed.
        /// </summary>
        private static readonly Dictionary<int, Bitmap> _cache = new Dictionary<int, Bitmap>();

        public static Bitmap GetByVectorResourceId(Context context, int resourceId)
        {
            if (_cache.TryGetValue(resourceId, out var vectorBitmap))
                return vectorBitmap;
            
            vectorBitmap = GetBitmapFromVector(context, resourceId);
            _cache.Add(resourceId, vectorBitmap);
            return vectorBitmap;
        }
        
        public static Bitmap GetByResourceId(int resourceId)
        {
            if (_cache.TryGetValue(resourceId, out var bitmap))
                return bitmap;
            
            bitmap = GetBitmap(resourceId);
            _cache.Add(resourceId, bitmap);
            return bitmap;
        }

        private static Bitmap GetBitmap(int resourceId) => BitmapFactory.DecodeResource(ApplicationContext.Instance.Resources, resourceId);

        private static Bitmap GetBitmapFromVector(Context context, int resourceId)
        {
            var drawable = ContextCompat.GetDrawable(context, resourceId);

            if ((int)Android.OS.Build.VERSION.SdkInt < (int)Android.OS.BuildVersionCodes.Lollipop)
            {
                drawable = DrawableCompat.Wrap(drawable).Mutate();
            }

            // The bitmap takes the drawable's intrinsic pixel size, and the bounds cover the whole
            // canvas, so a 24x24 drawable fills a 24x24 bitmap exactly.
            var bitmap = Bitmap.CreateBitmap(drawable.IntrinsicWidth, drawable.IntrinsicHeight, Bitmap.Config.Argb8888);
            var canvas = new Canvas(bitmap);
            drawable.SetBounds(0, 0, canvas.Width, canvas.Height);
            drawable.Draw(canvas);

            return bitmap;
        }
    }
}
