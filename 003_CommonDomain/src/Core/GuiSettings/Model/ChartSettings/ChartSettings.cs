using System.Collections.Generic;

namespace Core.GuiSettings.Model.ChartSettings
{
    /// <summary>
    /// The settings of one preset chart.
    /// </summary>
    public class ChartSettings
    {
        public List<IndicatorSettings> Indicators { get; set; } = new List<IndicatorSettings>();
    }
}
