namespace Core.GuiSettings.Model
{
    /// <summary>
    /// How the broker's support is reached.
    /// </summary>
    public class ContactInformation : ISettingsSection
    {
        public string ContactEmail { get; set; }
    }
}
