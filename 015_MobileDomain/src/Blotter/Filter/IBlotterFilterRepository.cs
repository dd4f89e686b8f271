/*
 * Holds the current blotter filter and reports readiness and loading, with
 * IsFilterInitializedChanged paired with IsFilterInitialized. UpdateFilterAsync takes a whole
 * replacement filter and reports its outcome as a bool, while Refresh takes no arguments and
 * returns nothing.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Blotter.Filter
{
	public interface IBlotterFilterRepository : IReadyStatusProviderExtended, ILoadingStatusProvider
	{
		bool IsFilterInitialized { get; }
		event Action IsFilterInitializedChanged;

		IBlotterFilter Filter { get; }
		Task<bool> UpdateFilterAsync(IBlotterFilter filter, IPublicCancellationToken cancellationToken);
		void Refresh();
	}
}
