namespace Core.GuiSettings.Model.FundsManagement
{
    /// <summary>
    /// How deposits and withdrawals are made; a part the broker does not offer stays null.
    /// </summary>
    public class FundsManagementSettingsSection : ISettingsSection
    {
        public DepositWireTransfer DepositWireTransfer { get; set; }
        public RequestWithdrawal RequestWithdrawal { get; set; }
        public DemoDepositWithdrawal DemoDepositWithdrawal { get; set; }
    }
}
