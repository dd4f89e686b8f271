/*
 * Formats doubles with the invariant culture, and converts int or long volumes to a Size through
 * Size.FromVolume.
 */
using Common.Domain.Sizes;
using System.Globalization;

namespace Common.Domain.Extensions
{
	public static class NumericExtensions
	{
		public static string Format(this double value, int digits)
		{
            // A digits value of -1 means default invariant formatting. Any other value uses
            // F-format, so 1.5 with 3 digits gives "1.500".
            if (digits == -1)
            {
                return value.ToString(CultureInfo.InvariantCulture);
            }

			return value.ToString("F" + digits, CultureInfo.InvariantCulture);
		}

        public static Size FromVolumeToSize(this int volume, decimal lotSize)
        {
            return Size.FromVolume(volume, lotSize);
        }

        public static Size FromVolumeToSize(this long volume, decimal lotSize)
        {
            return Size.FromVolume(volume, lotSize);
        }
    }
}
