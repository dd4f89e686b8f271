using Core.Framework.Extension.System;

namespace Core.Framework.Extension.Extensions {
    public static class ColorExtensions {
        /// <summary>
        /// The same colour with its alpha replaced, e.g. 77 for about 30% opacity.
        /// </summary>
        public static Color WithAlpha(this Color color, byte alpha) {
            return Color.FromArgb(alpha, color.R, color.G, color.B);
        }
    }
}
