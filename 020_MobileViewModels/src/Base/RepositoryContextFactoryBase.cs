/*
 * Waits for the repository to be ready, finds the item with the requested id, and wraps it in a
 * context created through the container. CreateAsync returns null when the id is absent.
 * TryCreateAsync reports the same case as an OptionalResult failure.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.Domain.Repositories;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Base
{
	public abstract class RepositoryContextFactoryBase<T, TRepository> where T : class, IId where TRepository : IFrontendRepository<T>
	{
		private readonly IComponentContext _componentContext;
		private readonly TRepository _repository;

		protected RepositoryContextFactoryBase(IComponentContext componentContext, TRepository repository)
		{
			_componentContext = componentContext;
			_repository = repository;
		}

		public async Task<Domain.Context.IContext<T>> CreateAsync(long initialValueId, IPublicCancellationToken cancellationToken)
		{
			// Items is searched only after ReadyAsync completes.
			await _repository.ReadyAsync(cancellationToken);
			// Returns the first match, so if two items share an id the earlier one wins; a missing
			// id gives null.
			var item = _repository.Items.FirstOrDefault(i => i.Id == initialValueId);
			return item == null ? null : _componentContext.CreateContext(item);
		}

		public async Task<OptionalResult<Domain.Context.IContext<T>>> TryCreateAsync(long initialValueId, IPublicCancellationToken cancellationToken)
		{
			await _repository.ReadyAsync(cancellationToken);
			var item = _repository.Items.FirstOrDefault(i => i.Id == initialValueId);
			// Same lookup as CreateAsync. A missing item becomes a failure result instead of null.
			return item == null ? OptionalResult.CreateFailure<Domain.Context.IContext<T>>() : OptionalResult.CreateSuccess(_componentContext.CreateContext(item));
		}
	}
}
