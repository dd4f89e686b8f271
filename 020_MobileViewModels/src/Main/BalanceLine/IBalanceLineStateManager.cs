/*
 * Tracks which balance line page is current, moves to the next or previous page, and exposes the
 * available pages, with a separate change event for the current page and for the list.
 */
using System;

namespace Mobile.ViewModels.Main.BalanceLine
{
    public interface IBalanceLineStateManager
    {
        void NextPage();

        void PreviousPage();

        BalanceLineState State { get; }
        
        event Action Changed;

        BalanceLineState[] States { get; }
        
        event Action StatesChanged;
    }
}
