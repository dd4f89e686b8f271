using System;

namespace Mobile.ViewModels.Main.BalanceLine
{
    public interface IBalanceLineVisibilityService
    {
        /// <summary>
        /// Settable, unlike IBalanceLineVisibleOnCurrentScreenService, which only reports its
        /// value.
        /// </summary>
        bool IsVisible { get; set; }
        
        event Action IsVisibleChanged;
    }
}
