/*
 * Free margin page exposing formatted free margin, margin used, margin level and stop-out level
 * strings, plus a settable culture value.
 */
using System;

namespace Mobile.ViewModels.Main.BalanceLine
{
    public interface IFreeMarginPageViewModel : IBalanceLinePageViewModel, IDisposable
    {
        string FreeMargin { get; }

        string MarginUsed { get; }

        string MarginLevel { get; }

        string MarginStopoutLevel { get; }
        
        int CurrentCulture { get; set; }
    }
}
