/*
 * Loads historical bid ticks and ask ticks for one symbol in parallel from two separate providers.
 * It merges them into one time-ordered ticks source, where each entry carries both a bid and an
 * ask. The promise completes only after both Loaded callbacks have run, whichever arrives first.
 * Cleanup detaches both providers and stops any loading still in progress.
 */
using System;
using System.Threading;
using Core.Container;
using Common.Domain;
using Common.Domain.Chart;
using Common.Domain.ChartSource;
using Common.Domain.Promises;
using Common.Domain.Symbols;

namespace Common.Infrastructure.Server.ChartSource.Ticks
{
	public class GetTicksHistoryPromise : Promise<ChartSourcePromiseResult>
	{
		private readonly IHistoricalTicksProvider _askProvider;
		private readonly IHistoricalTicksProvider _bidProvider;
		/// <summary>
		/// A null array means that side has not loaded yet. An empty array means it loaded with no
		/// ticks.
		/// </summary>
		private ITickData[] _asks;
		private ITickData[] _bids;

		[Obsolete("Use async await instead")]
		public GetTicksHistoryPromise(ISymbol symbolModel, DateTime endTime, int count, IFactory<IHistoricalTicksProvider> historicalTicksProviderFactory, CancellationToken cancellationToken)
			: base(cancellationToken)
		{
			_bids = null;
			_asks = null;

			_bidProvider = historicalTicksProviderFactory.Create();
			_bidProvider.Loaded += OnBidLoaded;
			_bidProvider.GetTickData(new LoadTickDataTask(count, endTime, symbolModel, QuoteType.Bid));

			_askProvider = historicalTicksProviderFactory.Create();
			_askProvider.Loaded += OnAskLoaded;
			_askProvider.GetTickData(new LoadTickDataTask(count, endTime, symbolModel, QuoteType.Ask));
		}

		private void TryCombineQuotes()
		{
			if (_bids != null && _asks != null)
			{
				// When both sides are empty, the shared empty instance is returned without any
				// merging.
				if (_bids.Length == 0 && _asks.Length == 0)
					RaiseCompleted(ChartSourcePromiseResult.CreateSuccess(Domain.ChartSource.TicksSourceData.Empty));
				else
				{
					var quotes = CombineQuotes();
					RaiseCompleted(ChartSourcePromiseResult.CreateSuccess(quotes));
				}
			}
		}

		private Domain.ChartSource.TicksSourceData CombineQuotes()
		{
			// Capacity is the sum of both lengths, the most entries a merge can produce; checked
			// makes an overflow throw.
			var combined = new Domain.ChartSource.TicksSourceData(checked(_bids.Length + _asks.Length));

			var bidIndex = 0;
			var askIndex = 0;

			// Merges in time order, pairing each tick with the latest tick of the other side. For
			// bids at t1 and t3 and asks at t2 and t3: bid t1 is skipped because no ask precedes
			// it. Ask t2 is added with bid t1. Then t3 is added once with both sides. The two
			// flags mark which side's tick the entry comes from.
			while (bidIndex < _bids.Length || askIndex < _asks.Length)
			{
				while (bidIndex < _bids.Length && (askIndex == _asks.Length || _bids[bidIndex].DateTime < _asks[askIndex].DateTime))
				{
					// A bid before the first ask has no ask price to pair with, so it is dropped.
					if (askIndex == 0)
					{
						bidIndex = checked(bidIndex + 1);
						continue;
					}

					var bid = _bids[bidIndex];
					combined.Add(bid.DateTime, (double) bid.Tick, (double) _asks[checked(askIndex - 1)].Tick, true, false);
					bidIndex = checked(bidIndex + 1);
				}

				while (askIndex < _asks.Length && (bidIndex == _bids.Length || _asks[askIndex].DateTime < _bids[bidIndex].DateTime))
				{
					// An ask before the first bid has no bid to pair with, so it is dropped.
					if (bidIndex == 0)
					{
						askIndex = checked(askIndex + 1);
						continue;
					}

					var ask = _asks[askIndex];
					combined.Add(ask.DateTime, (double) _bids[checked(bidIndex - 1)].Tick, (double) ask.Tick, false, true);
					askIndex = checked(askIndex + 1);
				}

				// Ticks with identical times on both sides produce one entry, with both flags set.
				if (bidIndex < _bids.Length && askIndex < _asks.Length && _bids[bidIndex].DateTime == _asks[askIndex].DateTime)
				{
					var bid = _bids[bidIndex];
					var ask = _asks[askIndex];
					combined.Add(bid.DateTime, (double) bid.Tick, (double) ask.Tick, true, true);

					askIndex = checked(askIndex + 1);
					bidIndex = checked(bidIndex + 1);
				}
			}

			// Frozen so the result can no longer be changed once handed to the promise result.
			combined.Freeze();
			return combined;
		}

		/// <summary>
		/// The provider and date arguments are not needed; only the ticks are kept.
		/// </summary>
		private void OnBidLoaded(IHistoricalTicksProvider provider, ITickData[] ticks, DateTime dateTime)
		{
			_bids = ticks;
			TryCombineQuotes();
		}

		private void OnAskLoaded(IHistoricalTicksProvider provider, ITickData[] ticks, DateTime dateTime)
		{
			_asks = ticks;
			TryCombineQuotes();
		}

		protected override void Cleanup()
		{
			base.Cleanup();

			_bidProvider.Loaded -= OnBidLoaded;
			_bidProvider.StopLoading();
			_askProvider.Loaded -= OnAskLoaded;
			_askProvider.StopLoading();
		}
	}
}
