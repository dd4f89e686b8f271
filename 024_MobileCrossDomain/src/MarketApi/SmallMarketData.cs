/*
 * Serves bars, ticks and market depth by symbol and time frame, and falls back to a default symbol
 * when none is given. A source missing from storage triggers a history load through the chart
 * source controller, whose message handling creates the source in storage. The synchronous path
 * then reads storage, and the asynchronous path hands the source to the callback through the
 * main-thread dispatcher. The legacy MarketData members are explicit, marked obsolete, and forward
 * to the current methods.
 */
using dorlaTor.API;
using dorlaTor.API.Internals;
using Mobile.CrossDomain.MarketApi.MarketDepth;
using Mobile.CrossDomain.SymbolsApi;
using System;
using JetBrains.Annotations;

namespace Mobile.CrossDomain.MarketApi
{
    public class SmallMarketData : ISmallMarketData, MarketData
    {
        private readonly IAlgoMainThreadDispatcher _algoMainThreadDispatcher;
        private readonly ISmallSymbolsProvider _smallSymbolsProvider;

        /// <summary>
        /// The symbol used by every overload that takes no symbol name.
        /// </summary>
        private readonly string _defaultSymbolName;
        private readonly ISmallChartSourceController _smallChartSourceController;
        private readonly ISmallMarketDepthStorage _smallMarketDepthStorage;
        private readonly ISmallMarketDepthController _smallMarketDepthController;
        private readonly ISmallChartSourceStorage _smallChartSourceStorage;

        public SmallMarketData(string defaultSymbolName, ISmallChartSourceStorage smallChartSourceStorage,
            ISmallChartSourceController smallChartSourceController, ISmallMarketDepthStorage smallMarketDepthStorage,
            ISmallMarketDepthController smallMarketDepthController,
            IAlgoMainThreadDispatcher algoMainThreadDispatcher, ISmallSymbolsProvider smallSymbolsProvider)
        {
            _defaultSymbolName = defaultSymbolName;
            _smallChartSourceStorage = smallChartSourceStorage;
            _smallChartSourceController = smallChartSourceController;
            _smallMarketDepthStorage = smallMarketDepthStorage;
            _smallMarketDepthController = smallMarketDepthController;
            _algoMainThreadDispatcher = algoMainThreadDispatcher;
            _smallSymbolsProvider = smallSymbolsProvider;
        }

        public Bars GetBars(TimeFrame timeFrame)
        {
            return GetBars(timeFrame, _defaultSymbolName);
        }

        public Bars GetBars(TimeFrame timeFrame, string symbolName)
        {
            return GetInternal<Bars>(symbolName, timeFrame);
        }

        public void GetBarsAsync(TimeFrame timeFrame, Action<Bars> callback)
        {
            GetBarsAsync(timeFrame, _defaultSymbolName, callback);
        }

        public void GetBarsAsync(TimeFrame timeFrame, string symbolName, Action<Bars> callback)
        {
            GetInternalAsync(symbolName, timeFrame, callback);
        }

        public Ticks GetTicks()
        {
            return GetTicks(_defaultSymbolName);
        }

        public Ticks GetTicks(string symbolName)
        {
            return GetInternal<Ticks>(symbolName, TimeFrame.Tick);
        }

        public void GetTicksAsync(Action<Ticks> callback)
        {
            GetTicksAsync(_defaultSymbolName, callback);
        }

        public void GetTicksAsync(string symbolName, Action<Ticks> callback)
        {
            GetInternalAsync(symbolName, TimeFrame.Tick, callback);
        }

        public dorlaTor.API.MarketDepth GetMarketDepth(string symbolName)
        {
            if (string.IsNullOrWhiteSpace(symbolName))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", "symbolName");
            }
            // Depth not yet in storage is requested through the controller before storage is read.
            if (!_smallMarketDepthStorage.Contains(symbolName))
            {
                _smallMarketDepthController.Load(symbolName);
            }
            return _smallMarketDepthStorage.Get(symbolName);
        }

        private T GetInternal<T>([NotNull] string symbolName, [NotNull] TimeFrame timeFrame)
        {
            if (string.IsNullOrWhiteSpace(symbolName))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", "symbolName");
            }
            if (timeFrame == null)
            {
                throw new ArgumentNullException("timeFrame");
            }
            // A missing source is loaded synchronously. The controller routes the response through
            // GetOrCreate, and that is what puts the source into storage.
            if (!_smallChartSourceStorage.Contains(symbolName, timeFrame))
            {
                _smallChartSourceController.LoadHistory(symbolName, timeFrame);
            }
            // Get returns null if no source was stored by then, and so does this method. The cast
            // relies on storage creating a ticks source for Tick and a bars source for every other
            // time frame.
            return (T)(object)_smallChartSourceStorage.Get(symbolName, timeFrame);
        }

        private void GetInternalAsync<T>([NotNull] string symbolName, [NotNull] TimeFrame timeFrame,
            [CanBeNull] Action<T> callback)
        {
            if (string.IsNullOrWhiteSpace(symbolName))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", "symbolName");
            }
            if (timeFrame == null)
            {
                throw new ArgumentNullException("timeFrame");
            }
            if (!_smallChartSourceStorage.Contains(symbolName, timeFrame))
            {
                // The controller invokes this once the loaded or reloaded message is handled. The
                // caller's callback is then posted through the main-thread dispatcher rather than
                // run directly inside message handling.
                _smallChartSourceController.LoadHistoryAsync(symbolName, timeFrame, delegate(ISmallChartSource source, int count)
                {
                    _algoMainThreadDispatcher.BeginInvokeOnMainThread("GetBarsAsync", delegate
                    {
                        callback?.Invoke((T) (object) source);
                    });
                });
                // Returning here keeps the load path from also reaching the direct path below, so
                // the callback runs once.
                return;
            }
            // A cached source with no callback needs no work. Otherwise the source is read now and
            // handed over later on the main thread.
            if (callback != null)
            {
                var source = _smallChartSourceStorage.Get(symbolName, timeFrame);
                _algoMainThreadDispatcher.BeginInvokeOnMainThread("GetBarsAsync", delegate
                {
                    callback((T) (object) source);
                });
            }
        }

        [Obsolete]
        dorlaTor.API.MarketDepth MarketData.GetMarketDepth(string symbolName)
        {
            return GetMarketDepth(symbolName);
        }

        [Obsolete]
        dorlaTor.API.MarketDepth MarketData.GetMarketDepth(dorlaTor.API.Internals.Symbol symbol)
        {
            return GetMarketDepth(symbol.Name);
        }

        [Obsolete]
        MarketSeries MarketData.GetSeries(TimeFrame timeFrame)
        {
            // The bars object must also implement MarketSeries, or this cast throws
            // InvalidCastException.
            return (MarketSeries)GetBars(timeFrame, _defaultSymbolName);
        }

        [Obsolete]
        MarketSeries MarketData.GetSeries(string symbolName, TimeFrame timeFrame)
        {
            return (MarketSeries)GetBars(timeFrame, symbolName);
        }

        [Obsolete]
        MarketSeries MarketData.GetSeries(dorlaTor.API.Internals.Symbol symbol, TimeFrame timeFrame)
        {
            return (MarketSeries)GetBars(timeFrame, symbol.Name);
        }

        [Obsolete]
        dorlaTor.API.Internals.Symbol MarketData.GetSymbol(string symbolCode)
        {
            // The provider's result is cast to ISmallSymbols, and the lookup receives the names of
            // this interface and this member.
            return ((ISmallSymbols)_smallSymbolsProvider.GetSymbols()).GetSymbol(symbolCode, "MarketData", "GetSymbol");
        }
    }
}
