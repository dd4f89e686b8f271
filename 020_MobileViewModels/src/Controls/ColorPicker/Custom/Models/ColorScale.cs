/*
 * Holds the ordered ranges of a colour scale; their list order sets where each range sits between
 * 0 and 1.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models
{
    public class ColorScale : IColorScale
    {
        public ColorScale(IReadOnlyList<ColorRange> colorRanges)
        {
            ColorRanges = colorRanges;
        }

        public IReadOnlyList<ColorRange> ColorRanges { get; }
    }
}
