/*
 * Cycles through a set of symbols, asking for one refresh at a time through the RefreshSymbolModel
 * event. A pass starts when the restart timer fires: the current set is copied into a queue and
 * the head symbol is raised. The consumer must call TryMoveNext once that refresh finishes.
 * TryMoveNext dequeues the finished head and raises the next symbol, and an exhausted queue starts
 * the restart timer for another pass. On a slow connection, TryMoveNext waits on a second timer
 * and tries again.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Connection;
using Common.Domain.Timers;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    [Export(InstanceKind.PerDependency, typeof(IRefreshMarketDepthLoop))]
    public class RefreshMarketDepthLoop : IRefreshMarketDepthLoop
    {
        private readonly IActiveStateMainThreadTimer _loopRestartTimer;
        /// <summary>
        /// The set decides membership. The queue holds one pass's order and may still contain
        /// symbols removed since then, which are skipped when reached.
        /// </summary>
        private readonly HashSet<ISymbol> _refreshedSymbols = new HashSet<ISymbol>();
        private readonly Queue<ISymbol> _refreshedSymbolsQueue = new Queue<ISymbol>();
        private readonly IMarketDataConnectionSpeedMonitor _marketDataConnectionSpeedMonitor;
        private readonly IActiveStateMainThreadTimer _slowConnectionDelayTimer;

        public RefreshMarketDepthLoop(IMarketDataConnectionSpeedMonitor marketDataConnectionSpeedMonitor, IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory,
            IRefreshMarketDepthDelayProvider refreshMarketDepthDelayProvider)
        {
            _marketDataConnectionSpeedMonitor = marketDataConnectionSpeedMonitor;
            _loopRestartTimer = activeStateMainThreadTimerFactory.Create();
            _slowConnectionDelayTimer = activeStateMainThreadTimerFactory.Create();

            _loopRestartTimer.Interval = refreshMarketDepthDelayProvider.RestartDelay;
            _slowConnectionDelayTimer.Interval = refreshMarketDepthDelayProvider.SlowConnectionWaitDelay;

            _loopRestartTimer.Tick += OnLoopRestartTimerTick;
            _slowConnectionDelayTimer.Tick += OnSlowConnectionDelayTimerTick;
        }

        public void AddSymbol(ISymbol symbolModel)
        {
            _refreshedSymbols.Add(symbolModel);

            // A count of 1 means the set was empty and no pass is pending, so the first symbol
            // starts one after the restart delay; later symbols join the next pass.
            if (_refreshedSymbols.Count == 1)
            {
                _loopRestartTimer.Start();
            }
        }

        public void RemoveSymbol(ISymbol symbolModel)
        {
            // Removal does not touch the queue; the symbol is dropped when it reaches the head.
            _refreshedSymbols.Remove(symbolModel);
        }

        public void Clear()
        {
            _slowConnectionDelayTimer.Stop();
            _loopRestartTimer.Stop();
            _refreshedSymbols.Clear();
            _refreshedSymbolsQueue.Clear();
        }

        public event Action<ISymbol> RefreshSymbolModel;

        public void TryMoveNext()
        {
            if (_marketDataConnectionSpeedMonitor.ConnectionSpeed == ConnectionSpeed.Normal)
            {
                // The head is the symbol whose refresh just finished. It stays queued during the
                // refresh, so it is dequeued only here.
                TryDequeueTopSymbolModel();
                TryRefreshNextSymbolModel();
            }
            else
            {
                // The head is left in place, so after the wait the same steps run and no symbol is
                // skipped.
                _slowConnectionDelayTimer.Start();
            }
        }

        private void OnSlowConnectionDelayTimerTick()
        {
            _slowConnectionDelayTimer.Stop();
            TryMoveNext();
        }

        private void TryRefreshNextSymbolModel()
        {
            ISymbol symbolModel = TryGetNextSymbolModelForRefresh();
            if (symbolModel == null)
            {
                StartLoopRestartTimerIfNeeded();
            }
            else
            {
                RefreshSymbolModel.Raise(symbolModel);
            }
        }

        private void StartLoopRestartTimerIfNeeded()
        {
            // With no symbols left the loop goes idle until AddSymbol starts it again.
            if (_refreshedSymbols.Count > 0)
            {
                _loopRestartTimer.Start();
            }
        }

        private void OnLoopRestartTimerTick()
        {
            _loopRestartTimer.Stop();

            if (_refreshedSymbols.Count > 0)
            {
                RestartRefreshLoop();
            }
        }

        private void RestartRefreshLoop()
        {
            InitializeSymbolsQueue();
            TryRefreshNextSymbolModel();
        }

        private void InitializeSymbolsQueue()
        {
            foreach (ISymbol symbolModel in _refreshedSymbols)
            {
                _refreshedSymbolsQueue.Enqueue(symbolModel);
            }
        }

        private ISymbol TryGetNextSymbolModelForRefresh()
        {
            while (_refreshedSymbolsQueue.Count > 0)
            {
                // Peek rather than Dequeue, so the returned symbol stays at the head until
                // TryMoveNext removes it. Example: with queue A, B, C and B removed, once A
                // finishes A is dequeued, B is found missing from the set and dropped, and C is
                // raised.
                ISymbol symbolModel = _refreshedSymbolsQueue.Peek();

                if (_refreshedSymbols.Contains(symbolModel))
                {
                    return symbolModel;
                }
                
                _refreshedSymbolsQueue.Dequeue();
            }

            return null;
        }

        private void TryDequeueTopSymbolModel()
        {
            if (_refreshedSymbolsQueue.Count == 0)
            {
                return;
            }
            
            _refreshedSymbolsQueue.Dequeue();
        }

        public void Dispose()
        {
            _loopRestartTimer.Tick -= OnLoopRestartTimerTick;
            _slowConnectionDelayTimer.Tick -= OnSlowConnectionDelayTimerTick;

            _slowConnectionDelayTimer.Dispose();
            _loopRestartTimer.Dispose();
        }
    }
}
