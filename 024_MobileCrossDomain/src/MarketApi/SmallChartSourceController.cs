/*
 * Routes chart data messages from the message exchanger to chart sources and completes pending
 * history requests. The constructor subscribes to reloaded, history-loaded and live-update
 * messages, and Dispose removes those subscriptions. Initialize must supply the storage before any
 * message can be routed: GetByDataMessage returns null without it, and the message is then
 * ignored. A history request queues a callback wrapper keyed by symbol and frame period, then
 * sends a load message. When a matching loaded or reloaded message arrives, the source's data is
 * updated first, then every matching wrapper is removed and invoked, and then the source raises
 * its own event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.CrossDomain.ChartFrame;
using Mobile.CrossDomain.Messages.MarketApi;
using dorlaTor.API;
using JetBrains.Annotations;
using Mobile.CrossDomain.Extensions;
using Mobile.CrossDomain.Dispatchers;

namespace Mobile.CrossDomain.MarketApi
{
    /// <summary>
    /// A pending request: the symbol and frame period it waits for, and the callback to run once
    /// with the source and the loaded item count.
    /// </summary>
    internal class SmallChartSourceCallbackWrapper
    {
        public SmallChartSourceCallbackWrapper(string symbolName, ChartFramePeriodValue framePeriod, [NotNull] Action<ISmallChartSource, int> callback)
        {
            SymbolName = symbolName;
            FramePeriod = framePeriod;
            Callback = callback;
        }

        public string SymbolName { get; }
        public ChartFramePeriodValue FramePeriod { get; }
        
        [NotNull]
        public Action<ISmallChartSource, int> Callback { get; }
    }

    public class SmallChartSourceController : ISmallChartSourceController, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SmallChartSourceController));

        /// <summary>
        /// Pending callbacks, removed as they fire; live updates never complete them.
        /// </summary>
        private readonly List<SmallChartSourceCallbackWrapper> _callbacks;
        private readonly IMessageExchanger _messageExchanger;
        private ISmallChartSourceStorage _storage;

        public SmallChartSourceController(IMessageExchanger messageExchanger)
        {
            _messageExchanger = messageExchanger;
            _callbacks = new List<SmallChartSourceCallbackWrapper>();

            _messageExchanger.Subscribe<ReloadedChartSourceDataMessage>(OnReloadedData);
            _messageExchanger.Subscribe<LoadedHistoryChartSourceDataMessage>(OnLoadedHistoryData);
            _messageExchanger.Subscribe<UpdatedLiveChartSourceDataMessage>(OnUpdatedLiveData);
        }

        public void Initialize(ISmallChartSourceStorage smallChartSourceStorage)
        {
            _storage = smallChartSourceStorage;
        }

        public int LoadHistory(string symbolName, TimeFrame timeFrame)
        {
            var framePeriod = ChartFramePeriodValue.Create(timeFrame.ToFrontendFramePeriod());
            var loadedCount = 0;

            // The count is captured by this callback, which InvokeCallbacks runs when a matching
            // loaded or reloaded message is handled.
            _callbacks.Add(new SmallChartSourceCallbackWrapper(symbolName, framePeriod, delegate(ISmallChartSource _, int count)
            {
                loadedCount = count;
            }));

            // The response filter accepts only history-bearing data messages for the same symbol,
            // ignoring case, and the same frame period. The returned count is whatever the
            // callback has stored by the time this call returns, and it stays 0 if no matching
            // message has been handled by then.
            _messageExchanger.SendMessageWithResponse(new LoadChartSourceHistoryMessage
            {
                SymbolName = symbolName,
                FramePeriod = framePeriod
            }, (ChartSourceDataMessage message) => message.ContainsHistory && message.SymbolName.Equals(symbolName, StringComparison.OrdinalIgnoreCase) && message.FramePeriod.Equals(framePeriod));
            return loadedCount;
        }

        public void LoadHistoryAsync(string symbolName, TimeFrame timeFrame, Action<ISmallChartSource, int> callback)
        {
            var framePeriod = ChartFramePeriodValue.Create(timeFrame.ToFrontendFramePeriod());
            // A null callback queues nothing, so the request is sent with no pending completion.
            if (callback != null)
            {
                _callbacks.Add(new SmallChartSourceCallbackWrapper(symbolName, framePeriod, callback));
            }
            _messageExchanger.SendMessage(new LoadChartSourceHistoryMessage
            {
                SymbolName = symbolName,
                FramePeriod = framePeriod
            });
        }

        private void OnUpdatedLiveData(UpdatedLiveChartSourceDataMessage message)
        {
            GetByDataMessage(message)?.HandleLiveUpdate(message.Data);
        }

        private void OnLoadedHistoryData(LoadedHistoryChartSourceDataMessage message)
        {
            var smallChartSource = GetByDataMessage(message);
            if (smallChartSource == null)
            {
                return;
            }
            // The count is taken from the message before the data is applied; a null payload
            // counts as 0.
            var count = message.Data?.Count ?? 0;
            smallChartSource.HandleHistoryLoad(message.Data);
            InvokeCallbacks(message, smallChartSource, count);
            smallChartSource.RaiseHistoryLoaded(count);
        }

        private void OnReloadedData(ReloadedChartSourceDataMessage message)
        {
            var smallChartSource = GetByDataMessage(message);
            if (smallChartSource == null)
            {
                return;
            }

            int count = message.Data?.Count ?? 0;
            smallChartSource.HandleReload(message.Data);
            InvokeCallbacks(message, smallChartSource, count);
            smallChartSource.RaiseReloaded(count);
        }

        private void InvokeCallbacks(ChartSourceDataMessage message, ISmallChartSource smallChartSource, int loadedCount)
        {
            // The matches are snapshotted with ToArray so that removing entries inside the loop
            // does not disturb enumeration. Every matching wrapper fires once, not just the first.
            SmallChartSourceCallbackWrapper[] array = _callbacks.Where(delegate(SmallChartSourceCallbackWrapper c)
            {
                try
                {
                    return c.SymbolName.Equals(message.SymbolName, StringComparison.OrdinalIgnoreCase) && c.FramePeriod.Equals(message.FramePeriod);
                }
                catch (NullReferenceException)
                {
                    // Logs which of the wrapper, the message and their fields are null, then
                    // rethrows so the exception still reaches the caller.
                    _logger.Info("CTXM-5523 Exception. c == null: " + (c == null) + "message == null" + (message == null) + "c.SymbolName == "+c?.SymbolName+"; "+ $"c.FramePeriod == {c?.FramePeriod}" + "message.SymbolName == " + message?.SymbolName + $"message.FramePeriod == {message?.FramePeriod}");
                    throw;
                }

            }).ToArray();
            foreach (SmallChartSourceCallbackWrapper item in array)
            {
                _callbacks.Remove(item);
                item.Callback(smallChartSource, loadedCount);
            }
        }

        private ISmallChartSource GetByDataMessage(ChartSourceDataMessage message)
        {
            // Creates the chart source on demand, so a message for an unknown symbol and time
            // frame adds a new source to the storage.
            return _storage?.GetOrCreate(message.SymbolName, message.FramePeriod.ToChartFramePeriod().ToApiTimeFrame());
        }

        public void Dispose()
        {
            _messageExchanger.Unsubscribe<ReloadedChartSourceDataMessage>(OnReloadedData);
            _messageExchanger.Unsubscribe<LoadedHistoryChartSourceDataMessage>(OnLoadedHistoryData);
            _messageExchanger.Unsubscribe<UpdatedLiveChartSourceDataMessage>(OnUpdatedLiveData);
        }
    }
}
