/*
 * Gives one consumer a view of a shared chart source origin in which history loaded by the origin
 * stays hidden until this token asks for it. History that arrives without a request is added to
 * _availableHistoryCount. Count and every index conversion are shifted by that amount, so the
 * hidden bars sit before index 0. LoadHistoryAsync then either releases the hidden bars on the
 * main thread dispatcher or forwards the request to the origin. Dispose must be called to detach
 * the three origin handlers and revoke the token.
 */
using System;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.TrendBars;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Infrastructure.Server.ChartSource
{
	[Export(InstanceKind.PerDependency, typeof(IChartSourceToken))]
	public class ChartSourceToken : IChartSourceToken
	{
		private readonly IChartSourceOrigin _chartSourceOrigin;
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		/// <summary>
		/// Number of oldest origin bars this token has not yet exposed; it drops to zero each time
		/// history is released or the origin reloads.
		/// </summary>
		private int _availableHistoryCount;
		private bool _isHistoryRequested;

		public ChartSourceToken(IChartSourceOrigin chartSourceOrigin, IMainThreadDispatcher mainThreadDispatcher)
		{
			_chartSourceOrigin = chartSourceOrigin;
			_mainThreadDispatcher = mainThreadDispatcher;

			_isHistoryRequested = false;
			_availableHistoryCount = 0;

			_chartSourceOrigin.InitialLoaded += OnChartSourceOriginInitialLoaded;
			_chartSourceOrigin.HistoryLoaded += OnChartSourceOriginHistoryLoaded;
			_chartSourceOrigin.IsLoadingChanged += OnChartSourceOriginIsLoadingChanged;
		}

		/// <summary>
		/// With 500 origin bars and 100 held back, Count is 400.
		/// </summary>
		public int Count => _chartSourceOrigin.Count - _availableHistoryCount;
		public bool IsInitialLoaded => _chartSourceOrigin.IsInitialLoaded;
		public bool IsLoading => _chartSourceOrigin.IsLoading || _isHistoryRequested;
		public bool HasMoreHistory => _chartSourceOrigin.HasMoreHistory || _availableHistoryCount > 0;
		public IChartSourceError Error => _chartSourceOrigin.Error;
		public string SymbolName => _chartSourceOrigin.SymbolName;
		public ChartFramePeriod FramePeriod => _chartSourceOrigin.FramePeriod;

		public void LoadHistoryAsync()
		{
			// Requests before the initial load, after an error or with nothing left to load are
			// ignored silently.
			if (!IsInitialLoaded || !HasMoreHistory || Error != null)
				return;

			_isHistoryRequested = true;

			// When bars are already held back there is nothing to fetch. IsLoading is reported as
			// true first, and the release and the second IsLoadingChanged are queued so listeners
			// see loading start before it ends.
			if (_availableHistoryCount > 0)
			{
				IsLoadingChanged.Raise();
				_mainThreadDispatcher.ExecuteAsync(() =>
				{
					TryRaiseHistoryLoaded();
					IsLoadingChanged.Raise();
				});
			}
			else
			{
				_chartSourceOrigin.LoadHistoryAsync();
			}
		}

		public event Action ErrorHandled
		{
			add => _chartSourceOrigin.ErrorHandled += value;
			remove => _chartSourceOrigin.ErrorHandled -= value;
		}

		public event Action IsLoadingChanged;

		public void InvokeCommand(IChartSourceCommand command)
		{
			// Command offsets arrive relative to this token's index 0 and are moved past the
			// hidden bars before reaching the origin.
			command.Offset += _availableHistoryCount;
			_chartSourceOrigin.InvokeCommand(command);
		}

		public DateTimeKey GetOpenTimeByIndex(int index)
		{
			// Index 0 maps to origin index 100 when 100 bars are hidden.
			return _chartSourceOrigin.GetOpenTimeByIndex(index + _availableHistoryCount);
		}

		public int GetIndexByOpenTime(DateTimeKey openTime, bool estimate)
		{
			var result = _chartSourceOrigin.GetIndexByOpenTime(openTime, estimate) - _availableHistoryCount;
			// Times that fall among the hidden bars give a negative result, which is reported as
			// -1, the same as not found.
			return result < 0 ? -1 : result;
		}

		public event Action InitialLoaded;
		public event Action<int> HistoryLoaded;

		public event Action<int, bool> LiveDataUpdated
		{
			add => _chartSourceOrigin.LiveDataUpdated += value;
			remove => _chartSourceOrigin.LiveDataUpdated -= value;
		}

		private void OnChartSourceOriginIsLoadingChanged()
		{
			// If the origin has run out of history, a pending request can never be answered by
			// HistoryLoaded, so the flag is cleared to keep IsLoading from staying true.
			if (_isHistoryRequested && !_chartSourceOrigin.HasMoreHistory)
				_isHistoryRequested = false;

			IsLoadingChanged.Raise();
		}

		private void OnChartSourceOriginInitialLoaded()
		{
			// A fresh initial load makes earlier held-back counts and requests meaningless.
			_isHistoryRequested = false;
			_availableHistoryCount = 0;

			InitialLoaded.Raise();
		}

		private void OnChartSourceOriginHistoryLoaded(int historyCount)
		{
			// Unrequested history is accumulated, not raised, so several origin loads can be
			// released at once later.
			_availableHistoryCount += historyCount;
			TryRaiseHistoryLoaded();
		}

		private void TryRaiseHistoryLoaded()
		{
			if (!_isHistoryRequested)
				return;

			// The count is copied before the state is reset, so handlers that call
			// LoadHistoryAsync again see a clean state.
			var historyCount = _availableHistoryCount;

			_isHistoryRequested = false;
			_availableHistoryCount = 0;

			HistoryLoaded.Raise(historyCount);
		}

		public void Dispose()
		{
			_chartSourceOrigin.InitialLoaded -= OnChartSourceOriginInitialLoaded;
			_chartSourceOrigin.HistoryLoaded -= OnChartSourceOriginHistoryLoaded;
			_chartSourceOrigin.IsLoadingChanged -= OnChartSourceOriginIsLoadingChanged;
			_chartSourceOrigin.RevokeToken(this);
		}
	}
}
