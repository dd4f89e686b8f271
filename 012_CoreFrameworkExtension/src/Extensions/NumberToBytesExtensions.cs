/*
 * Converts counts of megabytes or gigabytes into bytes as long values, and bytes back into
 * megabytes.
 */
namespace Core.Framework.Extension.Extensions {
    public static class NumberToBytesExtensions {
        private const long GbSize = 1073741824; //1024^3
        private const long MbSize = 1048576; //1024^2

        public static long MB(this int size) {
            // The int is widened to long before multiplying, so 3000.MB() fits.
            return size * MbSize;
        }

        public static long GB(this int size) {
            return size * GbSize;
        }

        public static long MB(this double size) {
            // The cast truncates any fractional byte.
            return (long) (size * MbSize);
        }

        public static decimal BytesToMegabytesWithPrecision(this long bytes) {
            // Rounded to one decimal place, the precision shown to the user ("2.5 MB").
            return decimal.Round((decimal) bytes / MbSize, 1);
        }
    }
}
