namespace Core.GuiSettings.Model
{
    /// <summary>
    /// Deposit currencies for demo accounts.
    /// </summary>
    public class DemoDepositCurrenciesSettingsSection : DepositCurrenciesSettingsSection
    {
    }
}
