/*
 * Creates a context for a class type with an id, starting from a numeric id and a cancellation
 * token. CreateAsync returns the context directly, while TryCreateAsync wraps it in an
 * OptionalResult.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Base;

public interface IRepositoryContextFactory<T>
	where T : class, IId
{
	Task<IContext<T>> CreateAsync(long initialValueId, IPublicCancellationToken cancellationToken);
	Task<OptionalResult<IContext<T>>> TryCreateAsync(long initialValueId, IPublicCancellationToken cancellationToken);
}
