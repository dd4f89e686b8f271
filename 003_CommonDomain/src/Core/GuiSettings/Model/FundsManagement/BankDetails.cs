namespace Core.GuiSettings.Model.FundsManagement
{
    /// <summary>
    /// One bank a deposit can be wired to, with a requisite per currency.
    /// </summary>
    public class BankDetails
    {
        public bool Enabled { get; set; }
        public string Name { get; set; }
        public BankRequisite[] Requisites { get; set; } = new BankRequisite[0];
    }
}
