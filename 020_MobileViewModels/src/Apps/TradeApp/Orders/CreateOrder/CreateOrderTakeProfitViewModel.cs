/*
 * Provides the take-profit input for a new order as a thin subclass of SymbolProtectionViewModel
 * that adds no behaviour of its own. Its constructor only forwards the validator, the entry-price
 * source, the symbol and size contexts, the profit-values factory, the take-profit default-pips
 * service and the estimated-price factory.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Common.ViewModels.Profit;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public class CreateOrderTakeProfitViewModel : SymbolProtectionViewModel, ICreateOrderTakeProfitViewModel
    {
        public CreateOrderTakeProfitViewModel(
            ISymbolTakeProfitViewModelValidator validator,
            IEntryPriceValueSource entryPriceValueSource,
            ITakeProfitPipsDefaultValueService takeProfitPipsDefaultValueService,
            ISymbolContext symbolContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            ISizeContext sizeContext,
            IFrontendProfitValuesFactory profitValuesFactory,
            IFactory<IEntryPriceValueSource, IPipsValueProvider, IEstimatedPriceValueSource> estimatedPriceValueSourceFactory)
            : base(validator,
                entryPriceValueSource,
                symbolContext,
                digitsInfoValueSourceFactory,
                sizeContext,
                profitValuesFactory,
                takeProfitPipsDefaultValueService,
                estimatedPriceValueSourceFactory)
        {
        }
    }
}
