/*
 * Used when server time is unavailable. It is not active, has a zero time till active, and shows
 * the same prefix and inactive label as the inactive state.
 */
using System;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.MarketSessions.States
{
    internal sealed class UnknownMarketState : IMarketState
    {
        public bool IsActive
        {
            get { return false; }
        }

        public TimeSpan GetTimeTillActive()
        {
            return TimeSpan.Zero;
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
