using System;
using dorlaTor.API;

namespace Mobile.CrossDomain.Symbols
{
    public static class Volumes
    {
        /// <summary>
        /// Rounds the volume to a whole number of steps in the given direction, then keeps it
        /// within [min, max]; e.g. 1250 with step 1000 gives 1000 to nearest and 2000 up.
        /// </summary>
        public static double NormalizeVolume(double volume, double min, double max, double step, RoundingMode roundingMode)
        {
            if (step > 0)
            {
                // Rounded first, so 2.9999999999 steps from a float error count as 3.
                var steps = Math.Round(volume / step, 8);
                switch (roundingMode)
                {
                    case RoundingMode.Down:
                        steps = Math.Floor(steps);
                        break;
                    case RoundingMode.Up:
                        steps = Math.Ceiling(steps);
                        break;
                    default:
                        steps = Math.Round(steps, MidpointRounding.AwayFromZero);
                        break;
                }

                volume = Math.Round(steps * step, 8);
            }

            if (volume < min)
            {
                return min;
            }

            return volume > max ? max : volume;
        }
    }
}
