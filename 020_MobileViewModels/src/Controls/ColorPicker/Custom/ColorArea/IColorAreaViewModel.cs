/*
 * Color picker area state: main and current colors, a settable scale position and area point, and
 * the color ranges that form the scale. ResetCurrentColor takes a color by in reference.
 */
using System;
using System.Collections.Generic;

using Mobile.ViewModels.Controls.ColorPicker.Custom.Models;

using Core.Framework.Extension.Chart;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea
{
    public interface IColorAreaViewModel : IDisposable
    {
        Color CurrentColor { get; }

        Color MainColor { get; }

        IReadOnlyList<ColorRange> ColorScale { get; }

        Point ColorAreaPosition { get; set; }

        double ColorScalePosition { get; set; }

        void ResetCurrentColor(in Color color);
    }
}
