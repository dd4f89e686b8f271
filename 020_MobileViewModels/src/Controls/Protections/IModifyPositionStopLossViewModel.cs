/*
 * Stop-loss editor for an open position, built on the shared price editor. It adds guaranteed and
 * trailing flags, stop-loss and guaranteed stop-loss states as thread-safe value sources, and a
 * trigger method picked from the TriggerMethods options. A read-only IsOrderTriggerMethodEnabled
 * flag sits beside the trigger method.
 */
using Common.Domain.Trading.Protection;
using Common.ViewModels.Protection.StopLoss;

using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionStopLossViewModel : IModifyPositionProtectionViewModel
    {
        bool IsGuaranteedStopLoss { get; set; }

        bool IsTrailingStopLoss { get; set; }

        bool IsOrderTriggerMethodEnabled { get; }

        IThreadSafeValueSourceViewModel<Common.Domain.Protection.StopLoss.StopLossState> StopLossStateViewModel { get; }

        IThreadSafeValueSourceViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get;  }

        IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod { get; set; }

        System.Collections.Generic.IEnumerable<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods { get; }
    }
}
