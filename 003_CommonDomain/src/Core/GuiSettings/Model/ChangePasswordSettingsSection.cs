namespace Core.GuiSettings.Model
{
    /// <summary>
    /// The change password section; nothing of it is read yet.
    /// </summary>
    public class ChangePasswordSettingsSection : ISettingsSection
    {
    }
}
