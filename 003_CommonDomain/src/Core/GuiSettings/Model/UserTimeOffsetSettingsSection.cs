namespace Core.GuiSettings.Model
{
    /// <summary>
    /// The user time offset section; nothing of it is read yet.
    /// </summary>
    public class UserTimeOffsetSettingsSection : ISettingsSection
    {
    }
}
