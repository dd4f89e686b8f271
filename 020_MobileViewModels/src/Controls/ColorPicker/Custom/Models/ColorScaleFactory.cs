/*
 * Builds a hue scale of six ranges running red, yellow, green, cyan, blue, magenta and back to
 * red. Each range changes one channel while another channel stays at 255 and the third stays at 0.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models
{
    [Export(InstanceKind.Single, typeof(IColorScaleFactory))]
    public class ColorScaleFactory : IColorScaleFactory
    {
        public IColorScale Create()
        {
            // ReSharper disable BadExpressionBracesSpacing
            return new ColorScale(new[]
            {
                new ColorRange(Color.FromRgb(255,   0,   0), Color.FromRgb(255, 255,   0), ColorPart.Red,   ColorPart.Green),
                new ColorRange(Color.FromRgb(255, 255,   0), Color.FromRgb(  0, 255,   0), ColorPart.Green, ColorPart.Red),
                new ColorRange(Color.FromRgb(  0, 255,   0), Color.FromRgb(  0, 255, 255), ColorPart.Green, ColorPart.Blue),
                new ColorRange(Color.FromRgb(  0, 255, 255), Color.FromRgb(  0,   0, 255), ColorPart.Blue,  ColorPart.Green),
                new ColorRange(Color.FromRgb(  0,   0, 255), Color.FromRgb(255,   0, 255), ColorPart.Blue,  ColorPart.Red),
                new ColorRange(Color.FromRgb(255,   0, 255), Color.FromRgb(255,   0,   0), ColorPart.Red,   ColorPart.Blue)
            });
            // ReSharper restore BadExpressionBracesSpacing
        }
    }
}
