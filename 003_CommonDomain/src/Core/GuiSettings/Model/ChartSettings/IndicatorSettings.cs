namespace Core.GuiSettings.Model.ChartSettings
{
    /// <summary>
    /// An indicator on a preset chart; an indicator without a name or a guid makes the settings
    /// invalid.
    /// </summary>
    public class IndicatorSettings
    {
        public string Name { get; set; }
        public string Guid { get; set; }
    }
}
