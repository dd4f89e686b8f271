/*
 * Disposable holder of a settable strategy provider, with an Updated event.
 */
using Mobile.Domain.Copy.StrategyProviders;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
	public interface IStrategyContext : IDisposable
	{
		IStrategyProvider Value { get; set; }

		event Action Updated;
	}
}
