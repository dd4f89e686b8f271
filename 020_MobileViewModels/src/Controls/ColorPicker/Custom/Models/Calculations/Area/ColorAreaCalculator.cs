/*
 * Converts between picker positions and colors for one color scale. CalculateColorsFromPosition
 * takes the main color at the scale position, mixes white with it by the area's X, and mixes that
 * result with black by Y. CalculatePositionFromColor works back from a color part by part: the
 * Major part fixes Y, the Minor part fixes X, and the Middle part places the color within the
 * starting scale range. The interface members forward to the public methods.
 */
using Core.Framework.Extension.Chart;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area
{
	public class ColorAreaCalculator : IColorAreaCalculator
	{
        private readonly IColorRangeCalculator _colorRangeCalculator;
        private readonly IColorPartsCalculator _colorPartsCalculator;
        private readonly IColorScaleCalculator _colorScaleCalculator;

        /// <summary>
        /// These initializers can use White and Black even though they are declared below, because
        /// constants are resolved at compile time.
        /// </summary>
        private readonly Color _whiteColor = Color.FromRgb(White, White, White);
        private readonly Color _blackColor = Color.FromRgb(Black, Black, Black);

        private const byte Black = 0;
        private const byte White = 255;

		public ColorAreaCalculator(
            IColorScale colorScale,
            IColorScaleCalculatorFactory colorScaleCalculatorFactory,
            IColorRangeCalculator colorRangeCalculator,
            IColorPartsCalculator colorPartsCalculator)
		{
            _colorRangeCalculator = colorRangeCalculator;
            _colorPartsCalculator = colorPartsCalculator;

            // Each calculator builds its own scale calculator for the given scale; the range and
            // parts calculators come shared from the factory.
            _colorScaleCalculator = colorScaleCalculatorFactory.Create(colorScale);
        }

        public MainAndCurrentColors CalculateColorsFromPosition(
            double colorScalePosition, 
            in Point colorAreaPosition)
        {
            var mainColor = _colorScaleCalculator.CalculateMainColor(colorScalePosition);
            // X is the position between white and the main color, and Y is the position between
            // that mix and black.
            var whiteMixedColor = _colorRangeCalculator.CalculateColor(_whiteColor, mainColor, colorAreaPosition.X);
            var finalColor = _colorRangeCalculator.CalculateColor(whiteMixedColor, _blackColor, colorAreaPosition.Y);

            return new MainAndCurrentColors(mainColor, finalColor);
        }

        public ColorAndScalePosition CalculatePositionFromColor(in Color color)
        {
            var sortedParts = _colorPartsCalculator.SortColorParts(color);
            // Chooses the scale range to start from for this part ordering; its start color
            // anchors the Major measurement.
            var scalePositionRange = _colorScaleCalculator.GetStartingScalePositionFor(sortedParts);
            var startColor = scalePositionRange.ColorRange.StartColor;

            var majorCurrent = _colorPartsCalculator.GetColorPart(startColor, sortedParts.Major);
            var majorTarget = _colorPartsCalculator.GetColorPart(color, sortedParts.Major);

            // Y is where the target's Major part lies between the start color's Major part and
            // zero. It is reused below for both the middle-line color and the white-black line
            // color.
            var majorColorPartPosition = _colorRangeCalculator.CalculateRangePosition(majorCurrent, 0, majorTarget);

            var whiteBlackMiddleLineColor = _colorRangeCalculator.CalculateColor(startColor, _blackColor, majorColorPartPosition);
            var whiteBlackLineColor = _colorRangeCalculator.CalculateColor(_whiteColor, _blackColor, majorColorPartPosition);
            var minorCurrent = _colorPartsCalculator.GetColorPart(color, sortedParts.Minor);
            var minorTarget = _colorPartsCalculator.GetColorPart(whiteBlackLineColor, sortedParts.Minor);
            // X is where the target's Minor part lies, measured from the white-black line's Minor
            // part at that Y down to zero.
            var minorColorPartPosition = _colorRangeCalculator.CalculateRangePosition(minorTarget, 0, minorCurrent);

            // Rebuilds what X and Y alone give at the range start and at the range end, so the
            // Middle part can be compared between the two.
            var whiteBlackFinalColor = _colorRangeCalculator.CalculateColor(whiteBlackLineColor, whiteBlackMiddleLineColor, minorColorPartPosition);
            var blackColoredColorBar = _colorRangeCalculator.CalculateColor(scalePositionRange.ColorRange.EndColor, _blackColor, majorColorPartPosition);
            var finalMajorColorBar = _colorRangeCalculator.CalculateColor(whiteBlackLineColor, blackColoredColorBar, minorColorPartPosition);

            var alreadySetMiddleColor = _colorPartsCalculator.GetColorPart(whiteBlackFinalColor, sortedParts.Middle);
            var currentMiddleColor = _colorPartsCalculator.GetColorPart(finalMajorColorBar, sortedParts.Middle);
            var targetMiddleColor = _colorPartsCalculator.GetColorPart(color, sortedParts.Middle);

            // The Middle part's position between those two colors is a fraction of the range,
            // which becomes an absolute scale position counted from the range's start.
            var finalScaleColor = _colorRangeCalculator.CalculateRangePosition(alreadySetMiddleColor, currentMiddleColor, targetMiddleColor);
            var finalScalePosition = _colorScaleCalculator.CalculateAbsoluteScalePosition(scalePositionRange.Position, finalScaleColor);

            // The main color is recomputed from the final scale position rather than taken from
            // the input color.
            return new ColorAndScalePosition(
                _colorScaleCalculator.CalculateMainColor(finalScalePosition),
                finalScalePosition,
                new Point(minorColorPartPosition, majorColorPartPosition));
        }

        #region IColorAreaCalculator

        MainAndCurrentColors IColorAreaCalculator.CalculateColorsFromPosition(double colorScalePosition, in Point colorAreaPosition)
        {
            return CalculateColorsFromPosition(colorScalePosition, colorAreaPosition);
        }

        ColorAndScalePosition IColorAreaCalculator.CalculatePositionFromColor(in Color color)
        {
            return CalculatePositionFromColor(color);
        }

        #endregion
    }
}
