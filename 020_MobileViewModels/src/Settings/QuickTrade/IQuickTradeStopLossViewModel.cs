/*
 * Joins IProtectionViewModel and the stop loss view model interface without adding any members.
 */
using Mobile.ViewModels.Controls.Base;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    public interface IQuickTradeStopLossViewModel : IProtectionViewModel, Mobile.ViewModels.Controls.Base.StopLoss.IStopLossViewModel
    {
    }
}
