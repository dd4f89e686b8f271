/*
 * Keeps a single stopwatch timing at a time. Start records the symbol name and starts a new
 * stopwatch, replacing any timing already running. Stop freezes the elapsed milliseconds, drops
 * the stopwatch and then raises MeasureStopped with the name and time on the main thread at low
 * priority.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
	[Export(InstanceKind.Single, typeof(ISymbolOverviewMeasureService))]
	public class SymbolOverviewMeasureService : ISymbolOverviewMeasureService
	{
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private Stopwatch _stopwatch;
		private string _symbolName;

		public SymbolOverviewMeasureService(IMainThreadDispatcher mainThreadDispatcher)
		{
			_mainThreadDispatcher = mainThreadDispatcher;
		}

		public long ElapsedMilliseconds { get; private set; }

		public event Action<string, long> MeasureStopped;

		public void Start(string symbolName)
		{
			_symbolName = symbolName;

			_stopwatch = new Stopwatch();

			_stopwatch.Start();

			IsStarted = true;
		}

		public void Stop()
		{
			// A stop without a start, or a repeated stop, returns here and leaves
			// ElapsedMilliseconds at its previous value.
			if (_stopwatch == null)
			{
				return;
			}

			_stopwatch.Stop();

			ElapsedMilliseconds = _stopwatch.ElapsedMilliseconds;

			// Clearing the stopwatch makes later Stop calls no-ops until Start runs again.
			_stopwatch = null;

			IsStarted = false;

			// MeasureStopped is raised later through the dispatcher, not on the thread that called
			// Stop.
			_mainThreadDispatcher.ExecuteAsync(() => MeasureStopped.Raise(_symbolName, ElapsedMilliseconds), DispatcherPriority.Low, CancellationToken.None);
		}

		public bool IsStarted { get; private set; }
	}
}
