/*
 * Adds no members to IAbstractValidator; it differs from the others only by name.
 */
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Settings.QuickTrade.Validation
{
    public interface IQuickTradeTakeProfitViewModelValidator : IAbstractValidator
    {
    }
}
