/*
 * Card view model that exposes a USD currency code and the main details view model. It raises
 * changes and is disposable.
 */
using Common.ViewModels.Threading;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
	public interface IStrategyProviderDetailsCardViewModel : IViewModelWithRaisePropertyChanged, IDisposable
	{
		string UsdCurrencyCode { get; }
		IStrategyProviderMainDetailsViewModel MainDetailsViewModel { get; }
	}
}
