namespace Core.GuiSettings.Model
{
    /// <summary>
    /// The close action section; nothing of it is read yet.
    /// </summary>
    public class CloseActionSettingsSection : ISettingsSection
    {
    }
}
