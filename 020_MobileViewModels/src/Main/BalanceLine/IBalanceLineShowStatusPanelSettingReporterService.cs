/*
 * Exposes the current show-status-panel setting and an event raised when it changes.
 */
using System;

namespace Mobile.ViewModels.Main.BalanceLine
{
    public interface IBalanceLineShowStatusPanelSettingReporterService
    {
        bool ShowStatusPanelSetting { get; }
        
        event Action ShowStatusPanelSettingChanged;
    } 
}
