/*
 * Validator type that adds no members to IAbstractValidator.
 */
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Base.MarketRange
{
    public interface ISymbolMarketRangeViewModelValidator : IAbstractValidator
    {
    }
}
