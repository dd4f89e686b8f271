/*
 * Creates a market depth part for a symbol and a quote type, so each side of a row is built from
 * its own quote type.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
    public interface IMarketDepthItemPartViewModelFactory
    {
        IMarketDepthItemPartViewModel Create(ISymbol symbol, MarketDepthQuoteType quoteType);
    }
}
