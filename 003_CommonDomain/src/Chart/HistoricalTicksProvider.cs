/*
 * Loads at least a requested number of historical ticks by asking a TCP tick provider for
 * ever-wider time windows that reach back from a moving end date. GetTickData stores the task,
 * opens a one-hour window and subscribes to a provider made by the factory. Each loaded batch is
 * prepended to the collected list, the end date moves to just before the batch's earliest tick,
 * and the remaining count shrinks. The next window is then 2, 4, 8… hours long, until enough ticks
 * arrive or the window would reach two weeks. At that point Loaded fires with all ticks gathered
 * and the last window start. StopLoading only unsubscribes, and _multiplier and _tickDataList are
 * not reset between loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Chart.ChartSource;
using Common.Domain.Symbols;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;
using Core.Container.Attributes;
using Core.Container;

namespace Common.Domain.Chart
{
	[Export(InstanceKind.PerDependency, typeof(IHistoricalTicksProvider))]
	public class HistoricalTicksProvider : IHistoricalTicksProvider
	{
		private readonly IFactory<IGetTickDataViaTcpProvider> _getTickDataViaTcpProviderFactory;
		private readonly List<ITickData> _tickDataList;
		/// <summary>
		/// Upper limit on the window length: the widening stops once 2^n hours reaches 336 hours.
		/// </summary>
		private readonly TimeSpan _twoWeeksTimeSpan = TimeSpan.FromDays(14);
		private DateTime _earliestDateTimeFromTcp;
		private IGetTickDataViaTcpProvider _getTickDataViaTcpProvider;
		private LoadTickDataTask _loadTask;
		/// <summary>
		/// Exponent for the next window length. It starts at 1 and increases after each batch, so
		/// the windows run 2, 4, …, 256 hours, and at 512 hours loading ends after at most nine
		/// requests.
		/// </summary>
		private int _multiplier = 1;
		private DateTime _startDateTime;

		public HistoricalTicksProvider(IFactory<IGetTickDataViaTcpProvider> getTickDataViaTcpProviderFactory)
		{
			_getTickDataViaTcpProviderFactory = getTickDataViaTcpProviderFactory;
			_tickDataList = new List<ITickData>();
		}

		public event Action<IHistoricalTicksProvider, ITickData[], DateTime> Loaded;

		public void StopLoading()
		{
			if (_getTickDataViaTcpProvider != null)
			{
				_getTickDataViaTcpProvider.Loaded -= OnTcpProviderTickDataLoaded;
			}
		}

		/// <summary>
		/// LoadTickDataTask is a struct, so the caller's copy is never changed. Only the stored
		/// _loadTask is counted down and moved back.
		/// </summary>
		public void GetTickData(LoadTickDataTask task)
		{
			task.TicksMinimumQuantity = Math.Abs(task.TicksMinimumQuantity);
			_loadTask = task;
			_earliestDateTimeFromTcp = _loadTask.EndDateTime;
			_startDateTime = _loadTask.EndDateTime.AddHours(-1);
			LoadViaTcp();
		}

		private void LoadViaTcp()
		{
			_getTickDataViaTcpProvider = _getTickDataViaTcpProviderFactory.Create();
			_getTickDataViaTcpProvider.Loaded += OnTcpProviderTickDataLoaded;
			_getTickDataViaTcpProvider.GetTickData(_startDateTime, _loadTask.EndDateTime, _loadTask.Symbol, _loadTask.QuoteType);
		}

		private void OnTcpProviderTickDataLoaded(IGetTickDataViaTcpProvider tickDataProvider, ITickData[] tickData)
		{
			// The count can go negative when a batch brings more ticks than are still needed. Any
			// value of zero or below ends the loading.
			_loadTask.TicksMinimumQuantity -= tickData.Length;
			TickDataProcessing(tickData);
			const double startValue = 2;
			var multiplierValue = Math.Pow(startValue, _multiplier++);
			// Both conditions must hold to continue. For example, after the eighth batch the
			// window is 256 hours (under 336), so another request is made; after the ninth batch
			// the value is 512, so Loaded is raised.
			if (_loadTask.TicksMinimumQuantity > 0 && _twoWeeksTimeSpan > TimeSpan.FromHours(multiplierValue))
			{
				// The window is measured from the end date that TickDataProcessing has just moved
				// back, not from the task's original end.
				_startDateTime = _loadTask.EndDateTime.AddHours(-multiplierValue);
				_getTickDataViaTcpProvider.GetTickData(_startDateTime, _loadTask.EndDateTime, _loadTask.Symbol, _loadTask.QuoteType);
			}
			else
			{
				Loaded.Raise(this, _tickDataList.ToArray(), _startDateTime);
			}
		}

		private void TickDataProcessing(ITickData[] tickData)
		{
			if (tickData.Any())
			{
				// One millisecond before the earliest tick received, so the next window ends
				// before ticks already collected.
				_loadTask.EndDateTime = tickData.Min(data => data.DateTime).AddMilliseconds(-1);
				_earliestDateTimeFromTcp = _loadTask.EndDateTime;
				AddHistoricalData(tickData);
			}
			else
			{
				// An empty batch still moves the end date back to the window start, so the next
				// request covers older time.
				_loadTask.EndDateTime = _startDateTime;
			}
		}

		private void AddHistoricalData(IEnumerable<ITickData> tickData)
		{
			// Batches arrive from newer to older, so inserting at the front keeps the list in time
			// order.
			_tickDataList.InsertRange(0, tickData);
		}

		/// <summary>
		/// True when the earliest collected point lies more than four days after the current window
		/// start.
		/// </summary>
		private bool NoDataFromTcpOverFourDays()
		{
			var differenceTimeSpan = _earliestDateTimeFromTcp - _startDateTime;
			return differenceTimeSpan.TotalDays > 4;
		}
	}

	/// <summary>
	/// Mutable value type: copying it, as in assigning it to a field, gives an independent copy.
	/// </summary>
	public struct LoadTickDataTask
	{
		public LoadTickDataTask(long ticksQuantity, DateTime endDateTime, ISymbol symbol, QuoteType quoteType)
		{
			TicksMinimumQuantity = ticksQuantity;
			EndDateTime = endDateTime;
			Symbol = symbol;
			QuoteType = quoteType;
		}

		public long TicksMinimumQuantity { get; set; }

		public DateTime EndDateTime { get; set; }

		public ISymbol Symbol { get; set; }

		public QuoteType QuoteType { get; set; }
	}
}
