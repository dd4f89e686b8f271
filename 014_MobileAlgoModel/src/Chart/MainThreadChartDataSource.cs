/*
 * Keeps a main-thread data manager filled from one chart source token, which the repository
 * creates for a symbol and frame period. Load swaps tokens and clears the manager. When the token
 * is already loaded or idle, Load copies its whole history at once; otherwise the token's
 * InitialLoaded event triggers that copy later. After that, the token's events drive incremental
 * work: older history pages and live updates become commands passed to the token, and loading and
 * error changes are re-raised as this object's events. Only one token is held at a time, and its
 * handlers are detached before it is disposed.
 */
using System;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.Repositories;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Chart {
	public class MainThreadChartDataSource : IMainThreadChartDataSource
	{
		private readonly IDataManagerChartSourceCommandFactory _chartSourceCommandFactory;
		private readonly IChartSourceRepository _chartSourceRepository;
		[CanBeNull]
		private IChartSourceToken _chartSourceToken;

		public MainThreadChartDataSource(IMainThreadDataManager dataManager, IChartSourceRepository chartSourceRepository,
			IDataManagerChartSourceCommandFactory chartSourceCommandFactory)
		{
			_chartSourceRepository = chartSourceRepository;
			_chartSourceCommandFactory = chartSourceCommandFactory;

			DataManager = dataManager;
		}

		public void Load(string symbolName, ChartFramePeriod chartFramePeriod)
		{
			if (_chartSourceToken != null)
			{
				// A repeated request for the same symbol (case-insensitive) and period keeps the
				// current token and data untouched.
				if (_chartSourceToken.SymbolName.Equals(symbolName, StringComparison.OrdinalIgnoreCase) &&
					_chartSourceToken.FramePeriod == chartFramePeriod)
				{
					return;
				}

				// Detaching first stops the old token's later events from writing into the manager
				// that now serves the new symbol.
				DisposeToken(_chartSourceToken);
			}

			_chartSourceToken = CreateToken(symbolName, chartFramePeriod);

			// Cleared before the reload below, which rejects a manager that still has records or
			// is marked history-loaded.
			DataManager.ClearData();
			DataManager.ChartFramePeriod = chartFramePeriod;

			// Otherwise the copy waits for the token's InitialLoaded event.
			if (_chartSourceToken.IsInitialLoaded || !_chartSourceToken.IsLoading)
			{
				ReloadAllDataIntoDataManager();
			}

			IsLoadingChanged.Raise();
		}

		public void ReloadAsync()
		{
			if (_chartSourceToken == null)
			{
				return;
			}

			_chartSourceRepository.ReloadAsync(_chartSourceToken.SymbolName);
		}

		public void LoadHistoryAsync()
		{
			// Older history is requested only after the initial history has been applied to the
			// manager; before that, this call does nothing.
			if (DataManager.IsHistoryLoaded)
			{
				_chartSourceToken?.LoadHistoryAsync();
			}
		}

		public IMainThreadDataManager DataManager { get; }
		public event Action Reloaded;
		public event Action IsLoadingChanged;
		public event Action ErrorHandled;

		public bool IsLoading => _chartSourceToken != null && _chartSourceToken.IsLoading;

		public bool HasMoreHistory => _chartSourceToken != null && _chartSourceToken.HasMoreHistory;

		public IChartSourceError Error => _chartSourceToken?.Error;

		private void ReloadAllDataIntoDataManager()
		{
			if (_chartSourceToken == null)
			{
				throw new InvalidOperationException();
			}

			// Prevents a full history copy from landing on top of existing records, which would
			// duplicate them.
			if (DataManager.RecordCount > 0 || DataManager.IsHistoryLoaded)
			{
				throw new InvalidOperationException("DataManager should be prepared before reload.");
			}

			// The history command takes the token's full record count. RaiseHistoryLoaded then
			// marks the manager as history-loaded, which LoadHistoryAsync requires.
			_chartSourceToken.InvokeCommand(_chartSourceCommandFactory.CreateHistoryCommand(DataManager, _chartSourceToken.Count));
			DataManager.RaiseHistoryLoaded();

			Reloaded.Raise();
		}

		private void OnChartSourceTokenInitialLoaded()
		{
			ReloadAllDataIntoDataManager();
		}

		private void OnChartSourceTokenLiveDataUpdated(int liveDataCount, bool isNewBar)
		{
			if (_chartSourceToken == null)
			{
				throw new InvalidOperationException();
			}

			// The live command copies only the trailing liveDataCount records of the token's data.
			_chartSourceToken.InvokeCommand(_chartSourceCommandFactory.CreateLiveCommand(DataManager, liveDataCount));
		}

		private void OnChartSourceTokenHistoryLoaded(int historyDataCount)
		{
			if (_chartSourceToken == null)
			{
				throw new InvalidOperationException();
			}

			// Older pages go through a history command sized to just the newly loaded records;
			// RaiseHistoryLoaded is not called again here.
			_chartSourceToken.InvokeCommand(_chartSourceCommandFactory.CreateHistoryCommand(DataManager, historyDataCount));
		}

		private void OnChartSourceTokenIsLoadingChanged()
		{
			if (_chartSourceToken == null)
			{
				throw new InvalidOperationException();
			}

			// When the token starts loading before it ever completed an initial load, the manager
			// is emptied. The later InitialLoaded copy then passes the reload guard.
			if (_chartSourceToken.IsLoading && !_chartSourceToken.IsInitialLoaded)
			{
				DataManager.ClearData();
			}

			IsLoadingChanged.Raise();
		}

		private void OnChartSourceTokenErrorHandled()
		{
			ErrorHandled.Raise();
		}

		[NotNull]
		private IChartSourceToken CreateToken(string symbolName, ChartFramePeriod framePeriod)
		{
			var chartSourceToken = _chartSourceRepository.CreateToken(symbolName, framePeriod);
			chartSourceToken.ErrorHandled += OnChartSourceTokenErrorHandled;
			chartSourceToken.IsLoadingChanged += OnChartSourceTokenIsLoadingChanged;
			chartSourceToken.InitialLoaded += OnChartSourceTokenInitialLoaded;
			chartSourceToken.HistoryLoaded += OnChartSourceTokenHistoryLoaded;
			chartSourceToken.LiveDataUpdated += OnChartSourceTokenLiveDataUpdated;
			return chartSourceToken;
		}

		private void DisposeToken([NotNull] IChartSourceToken chartSourceToken)
		{
			chartSourceToken.ErrorHandled -= OnChartSourceTokenErrorHandled;
			chartSourceToken.IsLoadingChanged -= OnChartSourceTokenIsLoadingChanged;
			chartSourceToken.InitialLoaded -= OnChartSourceTokenInitialLoaded;
			chartSourceToken.HistoryLoaded -= OnChartSourceTokenHistoryLoaded;
			chartSourceToken.LiveDataUpdated -= OnChartSourceTokenLiveDataUpdated;
			
			chartSourceToken.Dispose();
		}

		/// <summary>
		/// Releases only the token; the data manager is left to whoever supplied it.
		/// </summary>
		public void Dispose()
		{
			if (_chartSourceToken == null)
			{
				return;
			}
			
			DisposeToken(_chartSourceToken);
		}
	}
}
