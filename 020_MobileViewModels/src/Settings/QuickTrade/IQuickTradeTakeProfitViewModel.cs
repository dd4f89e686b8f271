/*
 * Only IProtectionViewModel, without the stop loss interface that its sibling also takes.
 */
using Mobile.ViewModels.Controls.Base;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    public interface IQuickTradeTakeProfitViewModel : IProtectionViewModel
    {
    }
}
