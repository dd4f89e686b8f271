namespace Core.GuiSettings.Model.ApplicationLayout
{
    /// <summary>
    /// The application layout section; nothing of it is read yet.
    /// </summary>
    public class ApplicationLayoutSettingsSection : ISettingsSection
    {
    }
}
