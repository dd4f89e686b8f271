using Common.Domain.Account;
using Common.Domain.ValueSources;

namespace Common.ViewModels.Account
{
    /// <summary>
    /// Environment type of the current trading account; null until the account is ready.
    /// </summary>
    public interface IAccountEnvironmentValueSource : IValueSource<EnvironmentType?>
    {
    }
}
