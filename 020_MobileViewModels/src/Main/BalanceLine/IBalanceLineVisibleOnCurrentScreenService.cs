using System;

namespace Mobile.ViewModels.Main.BalanceLine
{
    /// <summary>
    /// Read-only counterpart of IBalanceLineVisibilityService for the current screen.
    /// </summary>
    public interface IBalanceLineVisibleOnCurrentScreenService
    {
        bool IsVisible { get; }
        
        event Action IsVisibleChanged;
    }
}
