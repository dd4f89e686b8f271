/*
 * Disposable provider of the array of tab view models for the details page.
 */
using Mobile.ViewModels.Tabs;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details
{
	public interface IStrategyProviderDetailsTabsProvider : IDisposable
	{
		ITabViewModel[] Tabs { get; }
	}
}
