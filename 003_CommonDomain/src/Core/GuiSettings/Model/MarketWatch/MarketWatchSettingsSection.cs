namespace Core.GuiSettings.Model.MarketWatch
{
    /// <summary>
    /// The market watch section; nothing of it is read yet.
    /// </summary>
    public class MarketWatchSettingsSection : ISettingsSection
    {
    }
}
