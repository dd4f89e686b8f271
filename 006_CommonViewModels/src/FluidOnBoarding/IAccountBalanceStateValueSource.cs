using Common.Domain.ValueSources;

namespace Common.ViewModels.FluidOnBoarding
{
    /// <summary>
    /// Balance state of the current account, from its equity in USD.
    /// </summary>
    public interface IAccountBalanceStateValueSource : IValueSourcePerDependency<AccountBalanceState>
    {
    }
}
