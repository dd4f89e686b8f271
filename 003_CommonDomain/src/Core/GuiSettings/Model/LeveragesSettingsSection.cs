namespace Core.GuiSettings.Model
{
    /// <summary>
    /// The leverages a new account may be opened with.
    /// </summary>
    public class LeveragesSettingsSection : ISettingsSection
    {
        public int[] AllowedLeverages { get; set; }
    }
}
