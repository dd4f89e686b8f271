namespace Common.Domain.Repositories.FundsManagement
{
    using Core.GuiSettings.Model.FundsManagement;

    /// <summary>
    /// A bank requisite together with the bank it belongs to and the note to put on the transfer.
    /// </summary>
    public class FullBankRequisite
    {
        public FullBankRequisite(int id, string bankName, string transferNotes, BankRequisite bankRequisite)
        {
            this.Id = id;
            this.BankName = bankName;
            this.TransferNotes = transferNotes;
            this.BankRequisite = bankRequisite;
        }

        public int Id { get; }

        public string BankName { get; }

        public string TransferNotes { get; }

        public BankRequisite BankRequisite { get; }
    }
}
