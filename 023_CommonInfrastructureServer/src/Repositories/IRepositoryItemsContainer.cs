/*
 * Holds items that carry ids and combines loading status, ready status and disposal. It adds a
 * Refresh call, a lookup by id and a per-item Received event, and the out type parameter allows
 * covariance.
 */
using System;
using Common.Domain;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;

namespace Common.Infrastructure.Server.Repositories
{
	public interface IRepositoryItemsContainer<out TDomainObject>: Domain.Repositories.ILoadingStatusProvider, IReadyStatusProvider, IDisposable
		where TDomainObject: IDomainObjectWithId
	{
		IRepositoryItems<TDomainObject> Items { get; }

		void Refresh();

		TDomainObject TryGetItemById(long itemId);

		event Action<TDomainObject> Received;
	}
}
