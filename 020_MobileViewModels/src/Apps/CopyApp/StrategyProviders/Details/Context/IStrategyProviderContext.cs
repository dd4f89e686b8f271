/*
 * Disposable holder of a strategy provider. It has separate events for the provider being changed
 * and for the provider being updated.
 */
using Mobile.Domain.Copy.StrategyProviders;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context
{
	public interface IStrategyProviderContext : IDisposable
	{
		IStrategyProvider StrategyProvider { get; }

		event Action StrategyProviderChanged;
		event Action StrategyProviderUpdated;
	}
}
