/*
 * Turns log traffic into two local events. Log batches and clear requests that arrive through the
 * message dispatcher are raised again as LogAdded and LogCleared, and callers can also add a
 * single entry directly. Subscriptions are made in the constructor and removed in Dispose, so each
 * instance stays attached to the dispatcher until it is disposed.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Common.Domain.Time;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.FromSmallDomain.Log;
using dorlaTor.API.Internals;

namespace Mobile.AlgoModel.Controllers
{
    [Export(InstanceKind.PerDependency, typeof(IBigLogController))]
    public class BigLogController : IBigLogController, IDisposable
    {
        private readonly IMessageDispatcher _messageDispatcher;
        private readonly IObsoleteTimeService _timeService;

        public event System.Action<IEnumerable<LogItem>> LogAdded;
        public event System.Action LogCleared;

        public BigLogController(IMessageDispatcher messageDispatcher, IObsoleteTimeService timeService)
        {
            _messageDispatcher = messageDispatcher;
            _timeService = timeService;
            // The method group binds to the private single-parameter overload, because the public
            // InvokeLogAdded takes two parameters.
            _messageDispatcher.Subscribe<LogItemsMessage>(InvokeLogAdded);
            _messageDispatcher.Subscribe<ClearLogMessage>(InvokeLogCleared);
        }

        public void InvokeLogAdded(LogMessageType messageType, string message)
        {
            // Wraps one entry, stamped with the current server UTC time, in a one-element sequence
            // so that LogAdded handlers get it in the same shape as a dispatched batch.
            LogAdded.Raise(new LogItem(messageType, _timeService.ServerUtcNow, message).AsArray());
        }

        private void InvokeLogAdded(LogItemsMessage logItemsMessage)
        {
            LogAdded.Raise(logItemsMessage.Items);
        }

        private void InvokeLogCleared(ClearLogMessage clearLogMessage)
        {
            LogCleared.Raise();
        }

        public void Dispose()
        {
            _messageDispatcher.Unsubscribe<LogItemsMessage>(InvokeLogAdded);
            _messageDispatcher.Unsubscribe<ClearLogMessage>(InvokeLogCleared);
        }
    }
}
