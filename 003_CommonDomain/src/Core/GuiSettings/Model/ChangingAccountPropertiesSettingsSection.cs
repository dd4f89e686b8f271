namespace Core.GuiSettings.Model
{
    /// <summary>
    /// The changing account properties section; nothing of it is read yet.
    /// </summary>
    public class ChangingAccountPropertiesSettingsSection : ISettingsSection
    {
    }
}
