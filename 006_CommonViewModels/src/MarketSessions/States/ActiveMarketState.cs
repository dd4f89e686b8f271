/*
 * Represents the state where at least one session is open, reporting those sessions' names and a
 * zero time till active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.MarketSessions.States
{
    internal class ActiveMarketState : IMarketState
    {
        private IEnumerable<IMarketSession> MarketSessions { get; }

        public ActiveMarketState(IEnumerable<IMarketSession> marketSessions)
        {
            MarketSessions = marketSessions;
            // Uses the singular label for one session and the plural for two or more. The factory
            // passes a filtered query, so each enumeration reruns that filter with the same time.
            Prefix = MarketSessions.Count() < 2 ? MobileStrings.StatusBar_TradingSession + ": " : MobileStrings.StatusBar_TradingSessions + ": ";
        }
        public string Prefix { get; }

        public string GetSessionNames()
        {
            return string.Join(", ", MarketSessions.Select(session => session.Name));
        }

        public bool IsActive { get { return true; } }

        public TimeSpan GetTimeTillActive()
        {
            return TimeSpan.Zero;
        }
    }
}
