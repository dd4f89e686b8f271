/*
 * Validates the market range of the order being created. The same rule is registered for Value and
 * IsEnabled, so toggling the range re-validates the value. A disabled range is always valid;
 * otherwise the spot quote supplies the price and digits to the base checks.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Base.MarketRange
{
    [Export(InstanceKind.PerLifetimeScope, typeof(ISymbolMarketRangeViewModelValidator))]
    public class SymbolMarketRangeViewModelValidator : SlippageInPipsValidatorBase<ICreateOrderMarketRangeViewModel>, ISymbolMarketRangeViewModelValidator
    {
        public SymbolMarketRangeViewModelValidator(IPointSizeValidator pointSizeValidator)
            : base(pointSizeValidator)
        {
            AddRule(nameof(ICreateOrderMarketRangeViewModel.Value), ValidateValue);
            AddRule(nameof(ICreateOrderMarketRangeViewModel.IsEnabled), ValidateValue);
        }

        private string ValidateValue(ICreateOrderMarketRangeViewModel viewModel)
        {
            if (!viewModel.IsEnabled)
            {
                return null;
            }

            var rangeInPips = viewModel.Value;
            var quote = viewModel.SpotPrice;
            // A missing quote makes price and digits null; the base then returns after the
            // negative check and never uses the null digits.
            var price = quote?.Value;
            var digits = quote?.DigitsInfo;

            return SlippageInPipsIsValid(rangeInPips, price, digits);
        }
    }
}
