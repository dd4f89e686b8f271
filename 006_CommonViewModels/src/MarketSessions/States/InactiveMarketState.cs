/*
 * Represents the state where no session is open at the given server time. It shows the inactive
 * label and measures how long until the soonest session opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.MarketSessions.States
{
    internal sealed class InactiveMarketState : IMarketState
    {
        private IEnumerable<IMarketSession> MarketSessions { get; }

        private readonly DateTime _serverUtc;

        public InactiveMarketState(IEnumerable<IMarketSession> marketSessions, DateTime serverUtc)
        {
            MarketSessions = marketSessions;
            _serverUtc = serverUtc;
        }

        public bool IsActive
        {
            get { return false; }
        }

        public TimeSpan GetTimeTillActive()
        {
            // Takes the minimum wait over all sessions. Min throws on an empty sequence, so at
            // least one session is needed.
            return MarketSessions.Min(s => s.TimeTillActive(_serverUtc));
        }

        public string Prefix
        {
            get { return MobileStrings.StatusBar_TradingSession + ":"; }
        }

        public string GetSessionNames()
        {
            return MobileStrings.StatusBar_MarketIsInactive;
        }
    }
}
