/*
 * Adds to IBlotterItemViewModel the get-only texts of a withdrawal entry, plus its numeric
 * transaction id and environment type.
 */
using Common.Domain.Account;

namespace Mobile.ViewModels.Blotter.Items.Withdrawal
{
    public interface IWithdrawalItemViewModel : IBlotterItemViewModel
    {
        string Title { get; }
        string Account { get; }
        string Description { get; }
        long TransactionId { get; }
        string Balance { get; }
        string Note { get; }
        EnvironmentType EnvironmentType { get; }
    }
}
