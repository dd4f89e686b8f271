/*
 * Loads a strategy provider's day statistics for a date range and its initial balance. It also
 * subscribes to and unsubscribes from the provider's execution events by id. Every call is
 * asynchronous and takes a required cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Infrastructure.Server.Statistic;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders.Statistic
{
	using Mobile.Domain.Copy.StrategyProviders;

	public interface IStrategyProviderStatisticLoader
    {
	    /// <exception cref="System.OperationCanceledException">
		///		Произошло истечение тайм-аута, который может должен был быть наложен на прикладном уровне.
	    /// </exception>
	    /// <exception cref="dorlaTor.API.NonTerminalServerErrorException" >
		///		Ошибка на серверной стороне.
	    /// </exception>
		[NotNull]
        [ItemNotNull]
        Task<IEnumerable<ISymbolDayStatistic>> LoadTradeStatisticAsync(
            [NotNull]IStrategyProvider strategyProvider, 
            DateTime from, 
            DateTime to,
            [NotNull] IPublicCancellationToken cancellationToken);

	    /// <summary>
	    /// The balance is a nullable decimal, so the result can lack a value even though the task
	    /// completes.
	    /// </summary>
	    [ItemNotNull]
	    Task<decimal?> LoadInitialBalanceAsync([NotNull] IStrategyProvider strategyProvider, [NotNull] IPublicCancellationToken cancellationToken);

	    /// <summary>
	    /// Subscription and unsubscription take the numeric provider id rather than the provider
	    /// object used by the loading methods.
	    /// </summary>
	    [NotNull]
	    Task SubscribeToExecutionEventsAsync(long strategyProviderId, [NotNull] IPublicCancellationToken cancellationToken);

	    [NotNull]
	    Task UnsubscribeFromExecutionEventsAsync(long strategyProviderId, [NotNull] IPublicCancellationToken cancellationToken);
    }
}
