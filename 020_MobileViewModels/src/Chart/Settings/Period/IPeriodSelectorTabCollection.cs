/*
 * Disposable holder of the tab view models available in the period selector.
 */
using System;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Chart.Settings.Period
{
	public interface IPeriodSelectorTabCollection : IDisposable
	{
		ITabViewModel[] AvailableTabs { get; }
	}
}
