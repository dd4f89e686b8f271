/*
 * Color area model holding a scale, main and current colors, and both positions. It changes
 * through SetPosition or SetColor and has a CurrentColorChanged event.
 */
using System;

using Core.Framework.Extension.Chart;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models
{
    public interface IColorArea
    {
        IColorScale ColorScale { get; }

        Color MainColor { get; }

        Color CurrentColor { get; }

        Point ColorAreaPosition { get; }

        double ColorScalePosition { get; }

        void SetPosition(double colorScalePosition, in Point colorAreaPosition);

        void SetColor(in Color color);

        /// <summary>
        /// Handlers receive no arguments, so they read CurrentColor from the model.
        /// </summary>
        event Action CurrentColorChanged;
    }
}
