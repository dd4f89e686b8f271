/*
 * Saves persisted state on a schedule once market data is flowing. The first spot quote received
 * while the system is ready starts a main-thread timer with a 500 ms interval. The timer's first
 * tick saves and stretches the interval to one minute, so the first save comes about half a second
 * after quotes begin and later saves come every minute. When the system becomes not ready the
 * timer stops, and the next quote received while ready restarts the cycle.
 */
using System;
using Common.Domain.Persistence;
using Common.Infrastructure.Server.Symbol.Quotes;
using Common.Domain.Application.Ready;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Common.Domain.Symbols.Quotes;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(PersistenceAutomaticSaveService))]
    public class PersistenceAutomaticSaveService : IDisposable
    {
        private readonly IPersistenceService _persistenceService;
        private readonly ISpotQuoteReceiveClient _spotQuoteReceiveClient;
        private readonly ISystemReadyMonitor _systemReadyMonitor;
        private readonly IPowerConsumingMainThreadTimer _timer;

        public PersistenceAutomaticSaveService(ISystemReadyMonitor systemReadyMonitor, ISpotQuoteReceiveClient spotQuoteClient, IPowerConsumingMainThreadTimerFactory timerFactory, IPersistenceService persistenceService)
        {
            // Construction must happen on the main thread, matching the main-thread timer it
            // creates.
            ThreadAssert.IsMain();

            _systemReadyMonitor = systemReadyMonitor;
            _spotQuoteReceiveClient = spotQuoteClient;
            _persistenceService = persistenceService;
            _timer = timerFactory.Create(ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);

            _spotQuoteReceiveClient.QuoteReceived += OnQuotesReceived;
            _timer.Tick += OnTick;
            _systemReadyMonitor.NotReady += OnSystemReadyMonitorNotReady;
        }
        
        private void OnSystemReadyMonitorNotReady()
        {
            _timer.Stop();
        }

        private void OnQuotesReceived(ISpotQuote spotQuote)
        {
            // Quotes that arrive while the timer runs are ignored, so the frequent quote stream
            // does not reset the schedule.
            if (_timer.IsStarted)
            {
                return;
            }

            if (_systemReadyMonitor.IsReady)
            {
                StartTimer();
            }
        }

        private void StartTimer()
        {
            _timer.Interval = 500.Milliseconds();
            _timer.Start();
        }

        private void OnTick()
        {
            // Setting the interval on every tick changes it only on the first tick after a start,
            // from 500 ms to one minute.
            _timer.Interval = 1.Minute();
            _persistenceService.SaveAsync();
        }

        public void Dispose()
        {
            _timer.Tick -= OnTick;
            _spotQuoteReceiveClient.QuoteReceived -= OnQuotesReceived;
            _systemReadyMonitor.NotReady -= OnSystemReadyMonitorNotReady;
            _timer.Dispose();
        }
    }
}
