namespace Core.GuiSettings.Model.FundsManagement
{
    /// <summary>
    /// The bank account to wire a deposit in one currency to.
    /// </summary>
    public class BankRequisite
    {
        public string Currency { get; set; }
    }
}
