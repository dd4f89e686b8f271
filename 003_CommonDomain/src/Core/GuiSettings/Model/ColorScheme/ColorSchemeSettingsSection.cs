namespace Core.GuiSettings.Model.ColorScheme
{
    /// <summary>
    /// The color scheme section; nothing of it is read yet.
    /// </summary>
    public class ColorSchemeSettingsSection : ISettingsSection
    {
    }
}
