/*
 * Holds chart settings in a list that starts empty rather than null.
 */
using System.Collections.Generic;

namespace Core.GuiSettings.Model.ChartSettings
{
    public class ChartsSettingsSection : ISettingsSection
    {
        public List<ChartSettings> ChartsSettings { get; set; } = new List<ChartSettings>();
    }
}
