/*
 * Exposes the selected order trigger method and a change event that passes no value, so
 * subscribers must read SelectedTriggerMethod again when it fires.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.Protections
{
    using System;
    using Common.Domain.Trading.Protection;

    public interface ISelectedTriggerMethodProvider
    {
        OrderTriggerMethod SelectedTriggerMethod { get; }
        event Action OrderTriggerMethodChanged;
    }
}
