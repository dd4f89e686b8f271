namespace Core.GuiSettings.Model.Links
{
    /// <summary>
    /// The links section; nothing of it is read yet.
    /// </summary>
    public class LinksSettingsSection : ISettingsSection
    {
    }
}
