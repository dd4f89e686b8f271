using System;

namespace Common.ViewModels.MarketSessions
{
    /// <summary>
    /// Provides the current session name and prefix, whether the market is active, and the time
    /// until it opens.
    /// </summary>
    public interface IMarketSessionInfoService
    {
        /// <summary>
        /// Actually both active and not-active states are market sessions.
        ///
        /// This event is fired only when market session is changed.
        ///  
        /// It does not fire when market session is the same (but state is changed), for example -
        /// 1. Active market session -> non-active market session -> fires MarketSessionChanged.
        /// 2. Non-active market session -> Active market session -> fires MarketSessionChanged.
        /// 3. Active market session A -> Active market session B -> fires MarketSessionChanged.
        /// 4. Non-active market session A-> Non-active market session B -> fires MarketSessionChanged.
        /// 5. Non-active market session -> Non-active market session -> does NOT fires MarketSessionChanged.
        /// 6. Active market session -> Active market session -> does NOT fires MarketSessionChanged.
        /// </summary>
        event Action MarketSessionChanged;

        string GetCurrentMarketSessionPrefix();

        string GetCurrentMarketSessionName();

        bool IsMarketActive { get; }

        TimeSpan MarketStartsIn { get; }

        /// <summary>
        /// Fires on state changes even when the session stays the same, which MarketSessionChanged
        /// does not.
        /// </summary>
        event Action StateChanged;
    }
}
