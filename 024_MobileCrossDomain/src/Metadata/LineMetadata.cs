using System;
using Core.Framework.Extension.Chart;
using dorlaTor.API;
using Mobile.CrossDomain.NewChartApi;

namespace Mobile.CrossDomain.Metadata
{
    /// <summary>
    /// One output line of an indicator: its name (Type), the property it is written to and how it
    /// is drawn.
    /// </summary>
    [Serializable]
    public class LineMetadata
    {
        public string Type { get; set; }

        public ColorData Color { get; set; }

        public LineStyle Style { get; set; }

        public float Thickness { get; set; }

        public string TargetProperty { get; set; }

        public PlotType PlotType { get; set; }

        public bool IsUsedInAutoScale { get; set; }
    }
}
