namespace Core.GuiSettings.Model.FundsManagement
{
    /// <summary>
    /// Deposits and withdrawals on demo accounts: in the application or on the broker's web pages.
    /// </summary>
    public class DemoDepositWithdrawal
    {
        public bool AllowDemoDepositWithdrawalFromApplication { get; set; }
        public bool OpenWebPage { get; set; }
        public string DepositUrl { get; set; }
        public string WithdrawalUrl { get; set; }
    }
}
