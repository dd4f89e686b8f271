namespace Core.GuiSettings.Model.FundsManagement
{
    /// <summary>
    /// Deposit by wire transfer: up to three banks, each shown only when enabled.
    /// </summary>
    public class DepositWireTransfer
    {
        public string OpenWebPageUrl { get; set; }
        public BankDetails BankDetails1 { get; set; } = new BankDetails();
        public BankDetails BankDetails2 { get; set; } = new BankDetails();
        public BankDetails BankDetails3 { get; set; } = new BankDetails();
    }
}
