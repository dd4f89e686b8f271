namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions.Filter
{
    public interface IPartnerTransactionFilter
    {
    }
}
