/*
 * Holds followers as repository items, with lookup by id and readiness status.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;

namespace Mobile.Domain.Copy.Followers
{
	public interface IFollowerRepository : IItemByIdProvider<IFollower>, IReadyStatusProviderExtended
	{
		IRepositoryItems<IFollower> Followers { get; }
	}
}
