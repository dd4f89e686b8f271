/*
 * Adds no members; it names the trading account view-model validator.
 */
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Accounts
{
    public interface ITradingAccountViewModelValidator : IAbstractValidator
    {
    }
}
