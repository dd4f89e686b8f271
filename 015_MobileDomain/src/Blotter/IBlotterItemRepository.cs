/*
 * Blotter item store with loading and ready status. HasUpdates and HasMoreHistory are observable
 * flags paired with RequestUpdates and RequestMoreHistory, and Refresh is offered alongside them.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.ValueSources;

using Mobile.Domain.Blotter.Events;

namespace Mobile.Domain.Blotter
{
	public interface IBlotterItemRepository : ILoadingStatusProvider, IReadyStatusProvider
	{
		IRepositoryItems<IBlotterItem> Items { get; }
		
		IValueSource<bool> HasUpdates { get; }
		
		IValueSource<bool> HasMoreHistory { get; }
		
		void RequestUpdates();
		
		void RequestMoreHistory();
		
		void Refresh();
	}
}
