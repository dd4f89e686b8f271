/*
 * Trading sessions page exposing a prefix, the sessions text and a time string for display, plus a
 * settable culture value.
 */
using System;

namespace Mobile.ViewModels.Main.BalanceLine
{
    public interface ITradingSessionsPageViewModel : IBalanceLinePageViewModel, IDisposable
    {
        string TradingSessionsPrefix { get; }
        
        string TradingSessions { get; } 
        
        string Time { get; } 
        
        int CurrentCulture { get; set; }
    }
}
