/*
 * Builds an aggregated statistic for one symbol over a period from stored daily statistics and the
 * starting balance, and signals when that statistic may have changed. It depends on three sources:
 * the daily statistic repository, the light deal repository and the starting balance provider.
 * Queries return null, and change notifications are suppressed, unless all three report ready. New
 * deals and any ready-status change of the three sources raise StatisticChanged; Dispose removes
 * these handlers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Deals;
using Common.Domain.Statistic;
using Common.Domain.Time;
using Common.Domain.Trading.Deals;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Statistic
{
    [Export(InstanceKind.Single, typeof(ISymbolDayStatisticAggregator))]
    public class SymbolDayStatisticAggregator : ISymbolDayStatisticAggregator
    {
	    private readonly ILightDealRepository _lightDealRepository;
	    private readonly IStartingBalanceProvider _startingBalanceProvider;
		private readonly ISymbolDayStatisticCalculator _symbolDayStatisticCalculator;
        private readonly ISymbolDayStatisticRepository _symbolDayStatisticRepository;

        public SymbolDayStatisticAggregator(ISymbolDayStatisticRepository symbolDayStatisticRepository, 
			ISymbolDayStatisticCalculator symbolDayStatisticCalculator,
			ILightDealRepository lightDealRepository,
			IStartingBalanceProvider startingBalanceProvider)
        {
			_symbolDayStatisticRepository = symbolDayStatisticRepository;
			_symbolDayStatisticCalculator = symbolDayStatisticCalculator;
	        _lightDealRepository = lightDealRepository;
	        _startingBalanceProvider = startingBalanceProvider;
	        // Each added batch of deals is treated as a statistic change; the batch contents are
	        // not inspected.
	        _lightDealRepository.Items.ItemsAdded += OnDealsAdded;
	        // Ready changes in any source re-raise the event, so listeners learn when all three
	        // become ready together.
	        _lightDealRepository.IsReadyChanged += RaiseStatisticChanged;
	        _startingBalanceProvider.IsReadyChanged += RaiseStatisticChanged;
	        _symbolDayStatisticRepository.IsReadyChanged += RaiseStatisticChanged;
        }

		public async Task<IAggregatedSymbolDayStatistic> GetAggregatedStatisticAsync(IPeriod period, long symbolId, IPublicCancellationToken cancellationToken)
        {
            // Returns null rather than throwing when a dependency is not ready, so callers must
            // handle null.
            if (!IsDependenciesReady())
                return null;

            var statistics = await _symbolDayStatisticRepository.GetStatisticAsync(period, symbolId, cancellationToken);

            // A null result from the repository is passed on as null, not as an empty aggregate.
            if (statistics == null)
                return null;

			// The starting balance is read at call time and handed to the calculator with the
			// daily rows and the period.
			return _symbolDayStatisticCalculator.GetCalculateStatistics(statistics, _startingBalanceProvider.StartingBalance, period);
        }

		public event Action StatisticChanged;

	    private void OnDealsAdded(IReadOnlyCollection<IFrontendClosingLightDeal> newItems)
	    {
			RaiseStatisticChanged();
	    }

	    private void RaiseStatisticChanged()
	    {
		    // Skipping the event while any source is not ready avoids telling listeners to query
		    // when the query would only return null.
		    if (!IsDependenciesReady())
			    return;

		    StatisticChanged.Raise();
	    }

	    private bool IsDependenciesReady()
	    {
		    return _symbolDayStatisticRepository.IsReady
		           && _lightDealRepository.IsReady
		           && _startingBalanceProvider.IsReady;
	    }

	    /// <summary>
	    /// Unsubscribes from all four events registered in the constructor so the sources no longer
	    /// hold this instance.
	    /// </summary>
	    public void Dispose()
	    {
		    _lightDealRepository.Items.ItemsAdded -= OnDealsAdded;
		    _lightDealRepository.IsReadyChanged -= RaiseStatisticChanged;
		    _startingBalanceProvider.IsReadyChanged -= RaiseStatisticChanged;
		    _symbolDayStatisticRepository.IsReadyChanged -= RaiseStatisticChanged;
	    }
    }
}
