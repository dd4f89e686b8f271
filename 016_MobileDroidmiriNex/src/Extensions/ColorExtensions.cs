/*
 * Conversions between the shared Color type and Android colors, resource-id lookup through the
 * application context, and alpha adjustment by opacity percentage.
 */
#nullable enable

using Android.App;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;
using Color = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ColorExtensions
    {
        /// <summary>
        /// The Android color is built from the packed Hex int, and ToPclColor goes back by passing
        /// the Android color's packed int to FromHex.
        /// </summary>
        public static Android.Graphics.Color ToAndroidColor(this Color color)
            => new Android.Graphics.Color(color.Hex);

        public static Color ToPclColor(this Android.Graphics.Color androidColor)
            => Color.FromHex((int)androidColor);

        /// <summary>
        /// The color is resolved against Application.Context through ContextCompat, so this needs
        /// the application context to be available and the id to be a color resource.
        /// </summary>
        public static Android.Graphics.Color ColorFromResourceId(this int resourceId)
        {
            var context = Application.Context;
            var androidColor = ContextCompat.GetColor(context, resourceId);
            return new Android.Graphics.Color(androidColor);
        }

        public static Android.Graphics.Color AddHalfTransparency(this Android.Graphics.Color color)
            => AddTransparency(color, 50);

        /// <summary>
        /// Android.Graphics.Color is a struct, so the alpha is set on a copy and the caller's color
        /// is left unchanged.
        /// </summary>
        public static Android.Graphics.Color AddTransparency(this Android.Graphics.Color originalColor, byte opacityPercent)
        {
            var color = originalColor;
            color.A = opacityPercent.ToAlpha();
            return color;
        }

        /// <summary>
        /// The percentage is scaled to 0..255 with integer division, e.g. 50 gives 255*50/100 = 127
        /// and 100 gives 255.
        /// </summary>
        private static byte ToAlpha(this byte opacityPercent)
            => (byte)(255 * opacityPercent / 100);
    }
}
