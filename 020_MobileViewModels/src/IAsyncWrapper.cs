/*
 * An order-tab view model that also exposes an Initialization task callers can await.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;

namespace Mobile.ViewModels;

public interface IAsyncWrapper<out TViewModel> : ICreateOrderTabViewModel
    where TViewModel : ICreateOrderTabViewModel
{
    Task Initialization { get; }
}
