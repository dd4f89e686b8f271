/*
 * Adds one rule to the stop-limit tab's validation, on LimitRange. The rule runs the base class's
 * slippage-in-pips check against the tab's entry price and the current symbol's digits info.
 */
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit
{
    [Export(InstanceKind.PerDependency, typeof(INewStopLimitPendingOrderTabViewModelValidator))]
    public class NewStopLimitPendingOrderTabViewModelValidator : SlippageInPipsValidatorBase<INewStopLimitPendingOrderTabViewModel>, INewStopLimitPendingOrderTabViewModelValidator
    {
        private readonly ISymbolContext _symbolContext;
        
        public NewStopLimitPendingOrderTabViewModelValidator(ISymbolContext symbolContext, IPointSizeValidator pointSizeValidator)
            : base(pointSizeValidator)
        {            
            _symbolContext = symbolContext;
            // Ties the rule to the LimitRange property name, which is the property whose change
            // notification the tab raises.
            AddRule(nameof(INewStopLimitPendingOrderTabViewModel.LimitRange), LimitRangeIsValid);
        }

        private string LimitRangeIsValid(INewStopLimitPendingOrderTabViewModel viewModel)
        {
            // Reads the symbol from the context each time the rule runs, so the check uses the
            // symbol that is current at that moment and not the one present at construction.
            return SlippageInPipsIsValid(viewModel.LimitRange, viewModel.EntryPriceViewModel.Price, _symbolContext.Value.DigitsInfo);
        }       
    }
}
