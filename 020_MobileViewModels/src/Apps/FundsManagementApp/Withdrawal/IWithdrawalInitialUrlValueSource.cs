/*
 * Supplies the withdrawal screen's starting address as a string; declares no members.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    public interface IWithdrawalInitialUrlValueSource : IValueSourcePerDependency<string>
    {
    }
}
