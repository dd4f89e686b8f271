namespace Core.GuiSettings.Model
{
    /// <summary>
    /// The jurisdiction the broker's settings are made for.
    /// </summary>
    public class JurisdictionSection : ISettingsSection
    {
        public int Id { get; set; }
    }
}
