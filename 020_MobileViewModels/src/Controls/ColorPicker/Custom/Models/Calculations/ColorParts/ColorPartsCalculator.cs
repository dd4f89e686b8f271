/*
 * Ranks the red, green and blue channels of a colour from strongest to weakest, and reads a single
 * channel by name. SortColorParts wraps each channel with its value and sorts the three with a
 * descending comparer. It returns the order as major, middle and minor. On equal values, red ranks
 * above green and green above blue. The result is the shape that
 * ColorScaleCalculator.GetStartingScalePositionFor matches against.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Collections;
using Core.Framework.Extension.System;
using System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts
{
    [Export(InstanceKind.Single, typeof(IColorPartsCalculator))]
    public class ColorPartsCalculator : IColorPartsCalculator
    {
        public SortedColorParts SortColorParts(Color color)
        {
            var colorParts = new[]
            {
                new ColorPartWithValue(ColorPart.Red, color.R),
                new ColorPartWithValue(ColorPart.Green, color.G),
                new ColorPartWithValue(ColorPart.Blue, color.B)
            };

            var comparer = new RelayComparer<ColorPartWithValue>(CompareColorPartsDesc);
            // For (10, 200, 200), green and blue tie at 200 and green wins the tie, so the result
            // is Green, Blue, Red.
            Array.Sort(colorParts, comparer);

            return new SortedColorParts(colorParts[0].ColorPart, colorParts[1].ColorPart, colorParts[2].ColorPart);
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for any value other than Red, Green and Blue.
        /// </summary>
        public byte GetColorPart(in Color color, in ColorPart part)
        {
            return part switch
            {
                ColorPart.Red => color.R,
                ColorPart.Green => color.G,
                ColorPart.Blue => color.B,
                _ => throw new ArgumentOutOfRangeException(nameof(part), part, null)
            };
        }

        private static int CompareColorPartsDesc(ColorPartWithValue x, ColorPartWithValue y)
        {
            // Negating the ascending comparison sorts larger values first; the checked block
            // throws rather than wrapping if the negation overflows.
            var valueComparisonResult = checked(0 - x.Value.CompareTo(y.Value));
            if (valueComparisonResult == 0)
            {
                // If the values equal, the color part with a lower relative value wins. R > G > B, this relative value is relative only to other equal parts
                // R(eed), G(reen), B(lue). Left most letter is the highest valued light source is in the color part
                return GetColorPartRelativeValue(x.ColorPart).CompareTo(GetColorPartRelativeValue(y.ColorPart));
            }

            return valueComparisonResult;
        }

        /// <summary>
        /// Tie-break rank, where a lower number sorts earlier; a grey such as (128, 128, 128)
        /// therefore sorts as Red, Green, Blue.
        /// </summary>
        private static int GetColorPartRelativeValue(ColorPart colorPart)
        {
            return colorPart switch
            {
                ColorPart.Red => 0,
                ColorPart.Green => 1,
                ColorPart.Blue => 2,
                _ => throw new ArgumentOutOfRangeException(nameof(colorPart), colorPart, null)
            };
        }

        /// <summary>
        /// Explicit interface member that forwards to the public method, so interface callers and
        /// class callers share one implementation.
        /// </summary>
        byte IColorPartsCalculator.GetColorPart(in Color color, in ColorPart part)
        {
            return GetColorPart(in color, in part);
        }
    }
}
