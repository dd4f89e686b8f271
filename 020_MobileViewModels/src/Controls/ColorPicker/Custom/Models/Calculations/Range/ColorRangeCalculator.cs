/*
 * Interpolates linearly between two ARGB colours and, in the other direction, finds where a
 * channel value lies between two end values. Both methods use checked arithmetic, so results that
 * do not fit throw OverflowException instead of wrapping.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.System;
using System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range
{
    [Export(InstanceKind.Single, typeof(IColorRangeCalculator))]
    public class ColorRangeCalculator : IColorRangeCalculator
    {
        public Color CalculateColor(in Color fromColor, in Color toColor, double position)
        {
            // Adds the scaled delta and truncates toward zero. For red to yellow at 0.5, green is
            // 0 + 0.5 × 255 = 127.5, stored as 127, giving (255, 127, 0). A position outside 0 to
            // 1 can leave the byte range and throw.
            byte CalculateTarget(byte startValue, int delta)
            {
                return checked((byte) (startValue + position * delta));
            }

            // Compile with checked to avoid overflows
            checked
            {
                var deltaA = toColor.A - fromColor.A;
                var deltaR = toColor.R - fromColor.R;
                var deltaG = toColor.G - fromColor.G;
                var deltaB = toColor.B - fromColor.B;

                return Color.FromArgb(
                    CalculateTarget(fromColor.A, deltaA),
                    CalculateTarget(fromColor.R, deltaR),
                    CalculateTarget(fromColor.G, deltaG),
                    CalculateTarget(fromColor.B, deltaB));
            }
        }

        public double CalculateRangePosition(byte startValue, byte endValue, byte targetValue)
        {
            // Equal ends leave no span to divide by, so 0 is returned instead of dividing by zero.
            if (startValue == endValue)
            {
                return 0;
            }

            // Compile with checked to avoid overflows
            checked
            {
                // Fraction of the way from start to end: start 255, end 0 and target 51 give (51 −
                // 255) / (0 − 255) = 0.8. Targets outside the two ends give values below 0 or
                // above 1.
                return (targetValue - startValue) / (double) (endValue - startValue);
            }
        }

        Color IColorRangeCalculator.CalculateColor(in Color fromColor, in Color toColor, double position)
        {
            return CalculateColor(in fromColor, in toColor, position);
        }
    }
}
