/*
 * Loads a follower's per-symbol, per-day trade statistics for a date range, and the follower's
 * initial balance. Both calls are asynchronous and take a required follower and cancellation
 * token.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Infrastructure.Server.Statistic;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Repositories.Copy.Followers.Statistic
{
	using Mobile.Domain.Copy.Followers;

	/// <summary>
	/// The statistics task is annotated to never yield null. The initial balance is a nullable
	/// decimal, so a follower can have no known balance.
	/// </summary>
	public interface IFollowerStatisticLoader
    {
		/// <exception cref="OperationCanceledException" />
		/// <exception cref="dorlaTor.API.NonTerminalServerErrorException" />
		[NotNull]
        [ItemNotNull]
        Task<IEnumerable<ISymbolDayStatistic>> LoadTradeStatisticAsync(
            [NotNull] IFollower follower, 
            DateTime from, 
            DateTime to,
            [NotNull] IPublicCancellationToken cancellationToken);

		/// <exception cref="OperationCanceledException" />
		/// <exception cref="dorlaTor.API.NonTerminalServerErrorException" />
		[ItemNotNull]
        Task<decimal?> LoadInitialBalanceAsync([NotNull] IFollower follower, [NotNull] IPublicCancellationToken cancellationToken);
    }
}
