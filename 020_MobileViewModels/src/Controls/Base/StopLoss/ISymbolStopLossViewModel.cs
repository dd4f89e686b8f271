/*
 * Extends the stop-loss contract for a single symbol by combining symbol protection, pips values
 * and trigger-method selection. It adds an optional entry-price trigger method and guaranteed
 * stop-loss settings, with state exposed through thread-safe value sources.
 */
using Common.Domain.Protection.StopLoss;
using Common.Domain.Symbols;
using Common.Domain.Trading.Protection;

using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.ValueSources.Threading;
using Common.ViewModels.Protection.StopLoss;

namespace Mobile.ViewModels.Controls.Base.StopLoss
{
    public interface ISymbolStopLossViewModel
        : ISymbolProtectionViewModel,
          IPipsValueProvider,
          IStopLossViewModel,
          ISelectedTriggerMethodProvider
    {
        ISymbol Symbol { get; }
        
        OrderTriggerMethod? EntryPriceTriggerMethod { get; set; }

        bool IsGuaranteedStopLoss { get; set; }

        bool IsOrderTriggerMethodEnabled { get; }

        IThreadSafeValueSourceViewModel<StopLossState> StopLossStateViewModel { get; }

        IThreadSafeValueSourceViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }

        /// <summary>
        /// Declared with new, so it hides IStopLossViewModel.SelectedTriggerMethod when the object
        /// is accessed through this interface. One implementing property of the same type can serve
        /// both declarations.
        /// </summary>
        new IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod { get; set; }
    }
}
