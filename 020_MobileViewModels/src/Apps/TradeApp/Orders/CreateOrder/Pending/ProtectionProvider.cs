/*
 * Computes a protection price, such as a stop loss or take profit, by shifting the current entry
 * price by the protection's pip value. The direction of the shift depends on the trade side. The
 * symbol, the trade side and the entry price are read from their contexts at call time.
 */
using Common.Domain;
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Controls.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    [Export(InstanceKind.PerDependency, typeof(IProtectionProvider))]
    public class ProtectionProvider : IProtectionProvider
    {
        private readonly IEntryPriceViewModel _entryPriceViewModel;
        private readonly ISymbolContext _symbolContext;
        private readonly IContext<TradeSide> _tradeSizeContext;

        public ProtectionProvider(IEntryPriceViewModel entryPriceViewModel, IContext<TradeSide> tradeSizeContext,
            ISymbolContext symbolContext)
        {
            _entryPriceViewModel = entryPriceViewModel;
            _tradeSizeContext = tradeSizeContext;
            _symbolContext = symbolContext;
        }

        private ISymbol Symbol
        {
            get { return _symbolContext.Value; }
        }

        private TradeSide TradeSide
        {
            get { return _tradeSizeContext.Value; }
        }

        public decimal? CalculateProtectionPrice(IProtectionViewModel protectionViewModel)
        {
            // Returns no price when there is no entry price yet or when the protection is switched
            // off.
            if (!_entryPriceViewModel.Price.HasValue ||
                !protectionViewModel.IsEnabled)
            {
                return null;
            }

            // Converts the raw entry price into a quote that carries the symbol's digits info,
            // which AddPips then works on.
            var price = _entryPriceViewModel.Price.Value.ToQuote(Symbol.DigitsInfo);
            // Buy adds the pips and any other side subtracts them. For example, a pip value of 20
            // becomes AddPips(20) for Buy and AddPips(-20) for Sell.
            return GetProtectionPrice(protectionViewModel.PipsValue, price, TradeSide == TradeSide.Buy);
        }

        private static decimal GetProtectionPrice(decimal pips, Quote price, bool addPips)
        {
            return price.AddPips(addPips
                                     ? pips
                                     : -pips).Value;
        }
    }
}
