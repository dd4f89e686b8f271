/*
 * Checks two view-model pieces against faked collaborators: the colour area must publish the
 * position computed by its calculator before it raises its change event, and the profile
 * provider's annual-income list must carry the expected band titles. Each fake picks its return
 * value from the name of the member called.
 */
using System.Linq;
using Client.Tests.Support;
using Core.Framework.Extension.Chart;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Kyc.Properties;
using Xunit;

namespace Client.Tests.MobileViewModels.Controls
{
    /// <summary>
    /// The custom colour picker's area and the profile's answer lists.
    /// </summary>
    public class ColorPickerAndListTests
    {
        /// <summary>
        /// Shows that the area's properties are already updated when CurrentColorChanged runs, so a
        /// handler that reads them gets the new values.
        /// </summary>
        [Fact]
        public void ColorArea_SetColor_ListenersReadTheNewPositions()
        {
            var red = Color.FromRgb(255, 0, 0);
            // Position queries get red, scale 0.5 and point (0.25, 0.75); every other calculator
            // call gets blue main and current colours, which the assertion does not expect.
            var calculator = Fake<IColorAreaCalculator>.Create((method, _) => method.Name == nameof(IColorAreaCalculator.CalculatePositionFromColor)
                ? new ColorAndScalePosition(red, 0.5, new Point(0.25, 0.75))
                : new MainAndCurrentColors(Color.FromRgb(0, 0, 255), Color.FromRgb(0, 0, 255)));
            // The factory hands out the same fake calculator whatever it is asked for, so the area
            // can only use the answers set up above.
            var area = new ColorArea(null, Fake<IColorAreaCalculatorFactory>.Create((_, _) => calculator.Instance).Instance);
            (Color Main, double Scale, Point Position) seen = default;
            // The tuple is copied inside the handler, so a later change to the area cannot alter
            // what was seen at the moment of the event.
            area.CurrentColorChanged += () => seen = (area.MainColor, area.ColorScalePosition, area.ColorAreaPosition);

            area.SetColor(Color.FromRgb(200, 10, 10));

            Assert.Equal((red, 0.5, new Point(0.25, 0.75)), seen);
        }

        [Fact]
        public void AnnualIncomes_CoverEveryBandUpToAbove500K()
        {
            // Skip(1) leaves the first option out of the comparison, so only the five band titles
            // after it are checked, in order.
            var incomes = new KycProfileListValuesProvider(null, new ListOptionViewModelsFactory()).GetAnnualIncomes();

            Assert.Equal(new[] { "UP TO 20K", "20K - 50K", "50K - 100K", "100K - 500K", "500K AND ABOVE" },
                incomes.Skip(1).Select(option => option.Title));
        }
    }
}
