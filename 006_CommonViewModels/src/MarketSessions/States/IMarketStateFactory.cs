/*
 * Builds a market state from sessions and an optional server UTC time.
 */
using System;
using System.Collections.Generic;

namespace Common.ViewModels.MarketSessions.States
{
    internal interface IMarketStateFactory
    {
        IMarketState Create(IEnumerable<IMarketSession> marketSessions, DateTime? serverUtc);
    }
}
