/*
 * Validates a pending order's entry price against the symbol's live quotes and returns a localized
 * message, or null when the price passes. The private constructor registers the single Price rule,
 * and the public constructor chains to it. The public constructor then stores the symbol and trade
 * side contexts and re-raises rule changes on every quote change, so the check is re-run against
 * the latest Bid and Ask.
 */
using Common.Domain.Extensions;
using Common.ViewModels.Orders.Price;
using Common.ViewModels.Validation;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation
{
    [Export(InstanceKind.PerDependency, typeof(IEntryPriceViewModelValidator))]
    public sealed class EntryPriceViewModelValidator : MobileValidatorBase<EntryPriceViewModel>,
        IEntryPriceViewModelValidator
    {
        readonly IContext<Common.Domain.Symbols.ISymbol> _symbolContext;
        readonly IContext<Common.Domain.TradeSide> _tradeSideContext;

        public EntryPriceViewModelValidator(ISymbolContext symbolContext,
            IContext<Common.Domain.TradeSide> tradeSideContext,
            ILifetimeScope lifetimeScope): this()
        {
            // The created instance is not stored; creating it is the only effect of this line.
            lifetimeScope.Create<ISpotQuotesAutoSubscriberPerLifetimeScope>();

            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;

            symbolContext.QuotesChanged += OnQuotesChanged;
            // Runs after both contexts are assigned, so the rule is re-evaluated with the symbol
            // and side in place.
            RaiseRulesChanged();
        }

        EntryPriceViewModelValidator()
        {
            AddRule(nameof(EntryPriceViewModel.Price), ValidatePrice);
        }

        Common.Domain.TradeSide TradeSide => _tradeSideContext.Value;
        Common.Domain.Symbols.ISymbol Symbol => _symbolContext.Value;
        /// <summary>
        /// These are null when no symbol is set; string.Format then renders the missing quote as
        /// empty text in the messages below.
        /// </summary>
        Common.Domain.Symbols.Quotes.Quote? Bid => Symbol?.Bid;
        Common.Domain.Symbols.Quotes.Quote? Ask => Symbol?.Ask;

        /// <summary>
        /// Returns null for an empty price or for a price that passes. A price that fails the
        /// symbol's price check gets the generic message before any quote comparison. Otherwise the
        /// message depends on side and order type: a buy reports the Ask, and a sell reports the
        /// Bid.
        /// </summary>
        string ValidatePrice(EntryPriceViewModel viewModel)
        {
            if (!viewModel.Price.HasValue)
                return null;

            var price = viewModel.Price.Value;
            if (!SymbolPriceValidator.IsValidPrice(price, Symbol))
                return MobileStrings.PleaseEnterAValidPrice;

            // The side and the pending order type are combined into one trade command, and the
            // helper judges the price against both quotes.
            if (TradeOperationHelper.IsEntryPriceValidForSpot(TradeSide.ToTradeCommand(viewModel.PendingOrderType), Bid, Ask, price))
                return null;

            if (TradeSide == Common.Domain.TradeSide.Buy)
            {
                return string.Format(viewModel.PendingOrderType == Common.Domain.Trade.PendingOrderType.Limit
                    ? MobileStrings.OrdersWindow_TheEntryPriceForABuyLimitOrderMustBeSmallerThanTheAskPrice
                    : MobileStrings.OrdersWindow_TheEntryPriceForABuyStopOrderMustBeLargerThanTheAskPrice, Ask);
            }

            return string.Format(viewModel.PendingOrderType == Common.Domain.Trade.PendingOrderType.Limit
                ? MobileStrings.OrdersWindow_TheEntryPriceForASellLimitOrderMustBeLargerThanTheBidPrice
                : MobileStrings.OrdersWindow_TheEntryPriceForASellStopOrderMustBeSmallerThanTheBidPrice, Bid);
        }

        void OnQuotesChanged(Common.Domain.Symbols.QuoteType quoteType)
        {
            RaiseRulesChanged();
        }
    }
}
