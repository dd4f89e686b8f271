/*
 * Queues incoming push payloads on the main thread and drains the queue in order once
 * StartProcessing has resolved a translator, filter and listener from the container. Each payload
 * is filtered, translated into a push and handed to the listener. Payloads enqueued before
 * StartProcessing stay queued, because draining is skipped while the listener is unset, and they
 * are processed when StartProcessing runs.
 */
using System.Collections.Generic;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Infrastructure.Extensions;
using Mobile.Infrastructure.Pushes.Messages.Notifications;

namespace Mobile.Infrastructure.Pushes.Messages
{
    public class PushProcessingService : IPushProcessingService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PushProcessingService));
        private readonly Queue<IPushData> _queue = new Queue<IPushData>();
        private IPushFilter _filter;
        private IPushListener _listener;
        private IPushTranslator _translator;

        public void StartProcessing(IComponentContext mainContainer)
        {
            ThreadAssert.IsMain();

            _translator = mainContainer.Resolve<IPushTranslator>();
            _filter = mainContainer.Resolve<IPushFilter>();
            _listener = mainContainer.Resolve<IPushListener>();

            TryToProcessAllPushes();
        }

        public void Enqueue(IPushData pushData)
        {
            ThreadAssert.IsMain();

            _queue.Enqueue(pushData);
            TryToProcessAllPushes();
        }

        private void TryToProcessAllPushes()
        {
            // The listener is set only by StartProcessing, so this guard keeps early pushes
            // waiting in the queue.
            if (_listener == null)
            {
                return;
            }

            while (_queue.Count > 0)
            {
                var pushData = _queue.Dequeue();
                // Each payload is dequeued before translation, so a failing payload is logged and
                // dropped without blocking the rest of the queue.
                try
                {
                    TranslatePush(pushData);
                }
                catch (System.Exception e)
                {
                    _logger.Warn("Push translation error. " + pushData.FormatForLog() + " " + e);
                }
            }
        }

        private void TranslatePush(IPushData pushData)
        {
            if (!_filter.Matches(pushData))
            {
                _logger.Info("Push doesn't match filter. " + pushData.FormatForLog());
                return;
            }

            _logger.Info("Start push translation. " + pushData.FormatForLog());
            var push = _translator.Translate(pushData);
            // A null result means the translator did not recognize the payload; it is logged and
            // not delivered.
            if (push == null)
            {
                _logger.Warn(
                    "Push translation error. The event type is empty or not recognized. Push must provide `event_type` or `category`.");
                return;
            }

            _logger.Info("Push translated. " + push.FormatForLog());
            _listener.OnPushReceived(push);
        }
    }
}
