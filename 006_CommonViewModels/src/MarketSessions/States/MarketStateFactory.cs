/*
 * Picks the state for one moment. It returns unknown when there is no server time, active with the
 * working sessions if any work at that time, and inactive with all sessions otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.ViewModels.MarketSessions.States
{
    internal class MarketStateFactory : IMarketStateFactory
    {
        public static readonly IMarketStateFactory Instance = new MarketStateFactory();

        public IMarketState Create(IEnumerable<IMarketSession> marketSessions, DateTime? serverUtc)
        {
            if (!serverUtc.HasValue)
                return new UnknownMarketState();
            
            // A lazy query: Any evaluates it here, and the active state enumerates it again.
            var activeMarketSessions = marketSessions.Where(s => s.WorksAt(serverUtc.Value));

            if (activeMarketSessions.Any())
                return new ActiveMarketState(activeMarketSessions);

            return new InactiveMarketState(marketSessions, serverUtc.Value);
        }
    }
}
