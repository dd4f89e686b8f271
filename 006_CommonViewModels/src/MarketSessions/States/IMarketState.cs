/*
 * Internal market state: prefix, session names, active flag and time until active.
 */
using System;

namespace Common.ViewModels.MarketSessions.States
{
    internal interface IMarketState
    {
        string Prefix { get; }
        string GetSessionNames();
        bool IsActive { get; }
        TimeSpan GetTimeTillActive();
    }
}
