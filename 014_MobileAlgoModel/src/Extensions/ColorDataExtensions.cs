/*
 * Converts chart colour data into the framework Color type by copying its alpha, red, green and
 * blue components.
 */
using Core.Framework.Extension.System;
using Mobile.CrossDomain.NewChartApi;

namespace Mobile.AlgoModel.Extensions {
    public static class ColorDataExtensions {
        public static Color ToPclColor(this ColorData colorData) {
            // A null ColorData yields a default-constructed Color rather than an exception.
            if (colorData == null) {
                return new Color();
            }
            return Color.FromArgb(colorData.A, colorData.R, colorData.G, colorData.B);
        }
    }
}
