/*
 * Converts between the stored ColorMemento and Color channel by channel, alpha included, so a
 * round trip keeps all four values unchanged.
 */
using Common.Domain.Persistence;
using Core.Framework.Extension.System;

namespace Common.Domain.Extensions
{
    public static class ColorMementoExtensions
    {
        public static Color ToPclColor(this ColorMemento colorMemento)
        {
            return Color.FromArgb(colorMemento.Alpha, colorMemento.Red, colorMemento.Green, colorMemento.Blue);
        }

        public static ColorMemento ToColorMemento(this Color color)
        {
            return new ColorMemento
            {
                Alpha = color.A,
                Red = color.R,
                Green = color.G,
                Blue = color.B
            };
        }
    }
}
