/*
 * Disposable provider of two tab arrays, light and full, with a cancellable asynchronous
 * InitializeFullTabs step.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs;

public interface ITradeTabsProvider : IDisposable
{
	ITabViewModel[] LightTabs { get; }
	ITabViewModel[] FullTabs { get; }
	Task InitializeFullTabs(CancellationToken cancellationToken);
}
