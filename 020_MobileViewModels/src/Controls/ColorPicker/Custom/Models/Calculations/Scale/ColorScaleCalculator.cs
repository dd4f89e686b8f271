/*
 * Maps a position from 0 to 1 on a colour scale to a colour, and maps ranges and in-range
 * positions back to scale positions. The scale's ranges split 0 to 1 into equal parts in list
 * order. CalculateMainColor finds the part that holds a position and interpolates inside it
 * through the range calculator. GetStartingScalePositionFor finds where the range for a channel
 * ranking begins. CalculateAbsoluteScalePosition turns a position inside a range back into a scale
 * position.
 */
using Core.Framework.Extension.System;
using System;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale
{
    public class ColorScaleCalculator : IColorScaleCalculator
    {
        private readonly IColorScale _scale;
        private readonly IColorRangeCalculator _colorRangeCalculator;

        public ColorScaleCalculator(IColorScale scale, IColorRangeCalculator colorRangeCalculator)
        {
            _scale = scale;
            _colorRangeCalculator = colorRangeCalculator;
        }

        public Color CalculateMainColor(double colorScalePosition)
        {
            var list = _scale.ColorRanges;
            // 0-1 range with 6 ranges is from 0.0 to 0.16666666, meaning 6 ranges. If the input is 1, then we would get 6, which is out of bounds so we cap it at 5
            var rangeIndex = colorScalePosition < 1
                ? (int) Math.Truncate(list.Count * colorScalePosition)
                : list.Count - 1 ;

            var colorRange = list[rangeIndex];
            var rangeStartPosition = rangeIndex / (double) list.Count;
            // Rescales to 0 to 1 inside the chosen range: with start 1/6, (0.25 − 1/6) × 6 = 0.5.
            // At 1, the capped index 5 gives (1 − 5/6) × 6 = 1, the end colour of the last range.
            var rangePosition = (colorScalePosition - rangeStartPosition) * list.Count;

            return _colorRangeCalculator.CalculateColor(colorRange.StartColor, colorRange.EndColor, rangePosition);
        }

        public PositionColorRange GetStartingScalePositionFor(in SortedColorParts sortedColorParts)
        {
            var index = 0;
            foreach (var colorRange in _scale.ColorRanges)
            {
                // Only the major and middle channels are compared, and the first matching range in
                // list order wins. Its index over the count is where it starts: a match at index 2
                // of 6 starts at 2 / 6 ≈ 0.333.
                if (colorRange.MajorPart == sortedColorParts.Major &&
                    colorRange.MiddlePart == sortedColorParts.Middle)
                {
                    return new PositionColorRange( index / (double) _scale.ColorRanges.Count, colorRange);
                }

                index++;
            }
            
            // Reached only when no range has this major and middle pair.
            throw new InvalidOperationException(
                $"Could not find matching range for combination: {sortedColorParts.Major}, {sortedColorParts.Middle}, {sortedColorParts.Minor}");
        }

        public double CalculateAbsoluteScalePosition(double rangeStartPosition, double relativePositionWithingRange)
        {
            // Inverse of the rescaling in CalculateMainColor: the middle of the third of six
            // ranges is 2/6 + 0.5/6 ≈ 0.417.
            return rangeStartPosition + relativePositionWithingRange / _scale.ColorRanges.Count;
        }

        PositionColorRange IColorScaleCalculator.GetStartingScalePositionFor(in SortedColorParts sortedColorParts)
        {
            return GetStartingScalePositionFor(in sortedColorParts);
        }
    }
}
