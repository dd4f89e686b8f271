/*
 * Holds the state of a colour area: a position on the colour scale, a point in the area, the main
 * colour for that scale position and the resulting current colour. SetPosition computes both
 * colours from the positions. SetColor computes the positions from a colour. Both go through the
 * calculator built for this area's scale. CurrentColorChanged fires only when the current colour
 * actually changes.
 */
using System;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area;
using Core.Framework.Extension.System;
using Core.Framework.Extension.Chart;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models
{
    public class ColorArea : IColorArea
    {
        private readonly IColorAreaCalculator _colorAreaCalculator;
        private Color _currentColor;

        public ColorArea(IColorScale colorScale, IColorAreaCalculatorFactory colorAreaCalculatorFactory)
        {
            ColorScale = colorScale;
            _colorAreaCalculator = colorAreaCalculatorFactory.Create(colorScale);

            // Runs the normal position path once, so MainColor and CurrentColor hold calculated
            // values before anything reads them.
            SetPosition(0, new Point(1, 0));
        }

        public IColorScale ColorScale { get; }

        public Color CurrentColor
        {
            get => _currentColor;
            private set
            {
                // An equal colour returns early, so setting the same colour again raises no event.
                if (_currentColor == value)
                {
                    return;
                }

                _currentColor = value;
                CurrentColorChanged.Raise();
            }
        }

        public Color MainColor { get; private set; }

        public Point ColorAreaPosition { get; private set; }

        public double ColorScalePosition { get; private set; }

        public void SetPosition(double colorScalePosition, in Point colorAreaPosition)
        {
            ColorScalePosition = colorScalePosition;
            ColorAreaPosition = colorAreaPosition;

            // The positions are kept exactly as passed and only the colours come from the
            // calculator; MainColor is assigned before CurrentColor, so a change handler sees the
            // matching main colour.
            var result = _colorAreaCalculator.CalculateColorsFromPosition(colorScalePosition, colorAreaPosition);

            MainColor = result.MainColor;
            CurrentColor = result.CurrentColor;
        }

        public void SetColor(in Color color)
        {
            // The requested colour becomes CurrentColor as given, while the main colour and both
            // positions come from the calculator.
            var result = _colorAreaCalculator.CalculatePositionFromColor(color);

            MainColor = result.MainColor;
            ColorScalePosition = result.ColorScalePosition;
            ColorAreaPosition = result.ColorAreaPosition;
            // Set last, so handlers of the change event already read the new positions.
            CurrentColor = color;
        }

        public event Action? CurrentColorChanged;

        void IColorArea.SetPosition(double colorScalePosition, in Point colorAreaPosition)
        {
            SetPosition(colorScalePosition, in colorAreaPosition);
        }

        void IColorArea.SetColor(in Color color)
        {
            SetColor(in color);
        }
    }
}
