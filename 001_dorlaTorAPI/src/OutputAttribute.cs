/*
 * An attribute that names an output line and holds its drawing settings. By default it is a solid
 * line plot one unit thick, colored with Colors.Green, and LineColor stays null until set. Color
 * is marked obsolete and points users to LineColor.
 */
using System;
using System.ComponentModel;
using Core.Framework.Extension.Chart;

namespace dorlaTor.API
{
    public sealed class OutputAttribute : Attribute
    {
        public OutputAttribute(string lineName)
        {
            LineStyle = LineStyle.Solid;
            Thickness = 1;
            Color = Colors.Green;
            Name = lineName;
            PlotType = PlotType.Line;
        }

        public LineStyle LineStyle { get; set; }

        public string Name { get; private set; }

        [Obsolete("Use LineColor instead.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [HideFromApiReference]
        [HideFromIntellisence]
        public Colors Color { get; set; }

        public string LineColor { get; set; }

        public float Thickness { get; set; }

        public bool IsHistogram { get; set; }

        public PlotType PlotType { get; set; }
    }
}
