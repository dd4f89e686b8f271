/*
 * Supplies the deposit screen's starting address as a string; declares no members.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public interface IDepositsInitialUrlValueSource : IValueSourcePerDependency<string>
    {
    }
}
