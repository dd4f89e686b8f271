/*
 * Declares a disposable protection on a trade: symbol, side, type, size, entry price and nullable
 * protection price, with removal, modification and an Updated event.
 */
using System;
using Common.Domain;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;

namespace Mobile.Domain.Protection
{
    public interface IProtection : IDisposable
    {
        string Title { get; }
        ISymbol Symbol { get; }
        TradeSide TradeSide { get; }
        ProtectionType ProtectionType { get; }
        Size Size { get; }
        decimal EntryPrice { get; }
        decimal? ProtectionPrice { get; }
        bool IsRemovable { get; }
        void RemoveProtection();
        /// <summary>
        /// Takes a nullable double while ProtectionPrice is a decimal, so callers convert between
        /// the two; it returns an ITradeCommand rather than applying a result directly.
        /// </summary>
        ITradeCommand ModifyProtection(double? newProtectionPrice);
        event Action Updated;
    }
}
