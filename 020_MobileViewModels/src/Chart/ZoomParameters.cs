/*
 * Holds the horizontal sizes for one zoom level: bar width, gap between bars and wick width, plus
 * the per-bar total of bar and gap.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Chart
{
    public class ZoomParameters : IZoomParameters
    {
        public ZoomParameters(
            double barWidthPixels,
            double distanceBetweenBarsPixels,
            double wickWidthPixels)
        {
            BarWidthPixels = barWidthPixels;
            DistanceBetweenBarsPixels = distanceBetweenBarsPixels;
            WickWidthPixels = wickWidthPixels;
            // Precomputed sum used as the pixel step per index. For example, 8 + 2 gives 10.
            TotalBarWidthPixels = BarWidthPixels + DistanceBetweenBarsPixels;
        }

        public double BarWidthPixels { get; }

        public double DistanceBetweenBarsPixels { get; }

        public double WickWidthPixels { get; }

        public double TotalBarWidthPixels { get; }

        /// <summary>
        /// TotalBarWidthPixels is left out because it is derived from the first two values.
        /// </summary>
        protected bool Equals(ZoomParameters other)
        {
            return BarWidthPixels.Equals(other.BarWidthPixels)
                   && DistanceBetweenBarsPixels.Equals(other.DistanceBetweenBarsPixels)
                   && WickWidthPixels.Equals(other.WickWidthPixels);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires an exact type match, so an instance of a derived type never equals a plain
            // ZoomParameters with the same values.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ZoomParameters)obj);
        }

        /// <summary>
        /// Combines the same three values that Equals compares, so equal objects get equal hash
        /// codes.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCode.Combine(BarWidthPixels, DistanceBetweenBarsPixels, WickWidthPixels);
        }
    }
}
