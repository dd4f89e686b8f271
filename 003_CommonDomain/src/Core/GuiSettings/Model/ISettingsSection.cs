namespace Core.GuiSettings.Model
{
    /// <summary>
    /// One section of the broker's GUI settings; sections are looked up by their type.
    /// </summary>
    public interface ISettingsSection
    {
    }
}
