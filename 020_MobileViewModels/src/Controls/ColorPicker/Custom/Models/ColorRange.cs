/*
 * Describes one segment of a colour scale by its start and end colours and by the strongest and
 * second-strongest channel along it, which scale lookups match against a sorted channel ranking.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models
{
    public readonly struct ColorRange
    {
        public Color StartColor { get; }

        public Color EndColor { get; }

        public ColorPart MajorPart { get; }

        public ColorPart MiddlePart { get; }

        public ColorRange(Color startColor, Color endColor, ColorPart majorPart, ColorPart middlePart)
        {
            StartColor = startColor;
            EndColor = endColor;
            MajorPart = majorPart;
            MiddlePart = middlePart;
        }
    }
}
