/*
 * Contract for the take profit input when modifying an order. It combines the take profit, pips
 * value, trigger method and change tracking roles, and adds a thread-safe nullable estimated
 * distance.
 */
using Common.ViewModels.ChangesTracking;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    public interface IModifyOrderTakeProfitViewModel : ISymbolTakeProfitViewModel, IPipsValueProvider, ISelectedTriggerMethodProvider, IHasChangesProvider
    {
        IThreadSafeValueSourceViewModel<decimal?> EstimatedDistanceViewModel { get; }
    }
}
