namespace Core.GuiSettings.Model
{
    /// <summary>
    /// The additional trade watch tab section; nothing of it is read yet.
    /// </summary>
    public class AdditionalTabInTradeWatchSettingsSection : ISettingsSection
    {
    }
}
