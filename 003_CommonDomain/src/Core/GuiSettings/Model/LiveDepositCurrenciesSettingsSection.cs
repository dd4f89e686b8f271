namespace Core.GuiSettings.Model
{
    /// <summary>
    /// Deposit currencies for live accounts.
    /// </summary>
    public class LiveDepositCurrenciesSettingsSection : DepositCurrenciesSettingsSection
    {
    }
}
