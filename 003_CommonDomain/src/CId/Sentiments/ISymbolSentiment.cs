/*
 * Holds buy and sell percentages for one symbol, along with HasData, IsObsolete and an Updated
 * event.
 */
using System;

namespace Common.Domain.CId.Sentiments
{
    public interface ISymbolSentiment
    {
        event Action Updated;

        bool HasData { get; }

        decimal SellPercentage { get; }

        decimal BuyPercentage { get; }
        
        bool IsObsolete { get; }
    }
}
