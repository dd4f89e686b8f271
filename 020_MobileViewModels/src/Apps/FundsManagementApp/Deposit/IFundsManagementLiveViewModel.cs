/*
 * Live funds-management tab contract whose only member of its own is a thread-safe value source
 * for a URL string.
 */
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public interface IFundsManagementLiveViewModel : ITabViewModel, IAnalyticIdProvider
    {
        IThreadSafeValueSourceViewModel<string> FundsManagementUrlViewModel { get; }
    }
}
