/*
 * Converts between diu and pixels through one shared multiplier held in static fields. Initialize
 * must run before any conversion, and CleanUp resets the state, after which conversions throw
 * NotInitializedException until Initialize runs again.
 */
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using static Core.Framework.Extension.Extensions.CastExtensions;

namespace Mobile.ViewModels.Extensions
{
    public static class ScaleExtensions
    {
        private static double _diuToPixelsMultiplier;
        private static double _pixelsToDiuMultiplier;
        private static bool _initialized;

        /// <param name="diuToPixelsMultiplier">Diu to pixels multiplier.</param>
        public static void Initialize(double diuToPixelsMultiplier)
        {
            _diuToPixelsMultiplier = diuToPixelsMultiplier;
            // The reciprocal is computed once so that ToDiu multiplies instead of dividing.
            // Example: with a multiplier of 2, 10 diu becomes 20 pixels and 20 pixels becomes 10
            // diu.
            _pixelsToDiuMultiplier = 1 / diuToPixelsMultiplier;
            _initialized = true;
        }

        public static void CleanUp()
        {
            // _initialized is cleared along with the multipliers, so conversions throw instead of
            // silently returning zero.
            _diuToPixelsMultiplier = 0;
            _pixelsToDiuMultiplier = 0;
            _initialized = false;
        }

        public static double ToPixels(this double diu)
        {
            ThrowExceptionIfNotInitialized();

            return diu * _diuToPixelsMultiplier;
        }

        private static void ThrowExceptionIfNotInitialized()
        {
            if (!_initialized)
            {
                throw new NotInitializedException(
                    $"{nameof(ScaleExtensions)} are not initialized");
            }
        }

        public static double ToPixels(this int diu)
        {
            ThrowExceptionIfNotInitialized();

            return ToPixels(diu.ToDouble());
        }

        /// <summary>
        /// This needs no check of its own, because the double overload it calls throws when the
        /// class is not initialized.
        /// </summary>
        public static float ToPixelsFloat(this int diu)
        {
            return ToPixels(diu.ToDouble()).ToFloat();
        }

        public static double ToPixels(this float diu)
        {
            ThrowExceptionIfNotInitialized();

            return ToPixels(diu.ToDouble());
        }

        public static double ToDiu(this double pixels)
        {
            ThrowExceptionIfNotInitialized();

            return pixels * _pixelsToDiuMultiplier;
        }

        public static double ToDiu(this float pixels)
        {
            return ToDiu(pixels.ToDouble());
        }
    }
}
