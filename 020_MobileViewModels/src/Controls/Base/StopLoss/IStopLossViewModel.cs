/*
 * Stop-loss view model contract: a trailing flag and a trigger method selected from the
 * TriggerMethods options, each option wrapping an OrderTriggerMethod value.
 */
using System.Collections.Generic;
using Common.Domain.Trading.Protection;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Controls.Base.StopLoss
{
    public interface IStopLossViewModel : IProtectionViewModel
    {
        bool IsTrailingStopLoss { get; set; }

        IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod { get; set; }

        IEnumerable<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods { get; }
    }
}
