/*
 * Provides a follower's trader account either as a property or asynchronously with cancellation,
 * reports readiness, and is disposable.
 */
using System;
using System.Threading.Tasks;
using Common.Domain;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Copy.Followers
{
	public interface IFollowerAccountProvider : IReadyStatusProvider, IDisposable
	{
		ICIdTraderAccount Account { get; }
		Task<ICIdTraderAccount> GetAsync(IPublicCancellationToken cancellationToken);
	}
}
