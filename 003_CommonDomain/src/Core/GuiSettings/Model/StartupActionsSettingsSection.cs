namespace Core.GuiSettings.Model
{
    /// <summary>
    /// The startup actions section; nothing of it is read yet.
    /// </summary>
    public class StartupActionsSettingsSection : ISettingsSection
    {
    }
}
