/*
 * Turns server execution events into domain objects and publishes them through Received, holding
 * them back while the source is suspended. Subclasses decide which proto object an event carries.
 * Each event is translated asynchronously. The result is raised at once if the source is active,
 * or queued if it is suspended. Activate replays the queue in arrival order. Losing server
 * readiness suspends the source and discards the queue.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Repositories
{
    public abstract class ProtoExecutionEventPumpSource<TProtoObject, TDomainObject> : IFrontendPumpSource<TDomainObject> 
        where TProtoObject : class
    {
        private readonly List<TDomainObject> _pendingDomainObjects = new List<TDomainObject>();
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IAsyncMultiTranslator<TProtoObject, TDomainObject> _translator;
        /// <summary>
        /// The source starts suspended, so events that arrive before the first Activate are queued,
        /// not raised.
        /// </summary>
        private bool _isSuspended = true;

        protected ProtoExecutionEventPumpSource(IAsyncMultiTranslator<TProtoObject, TDomainObject> translator, IServerCommunicator serverCommunicator)
        {
            _translator = translator;
            _serverCommunicator = serverCommunicator;

            _serverCommunicator.RegisterCallback<ProtoExecutionEvent>(OnProtoExecutionEvent);

            _serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;
        }

        #region IFrontendPumpSource<TDomainObject> Members

        public event Action<TDomainObject> Received;

        /// <summary>
        /// Calling this while already active does nothing, so queued items are never replayed
        /// twice.
        /// </summary>
        public void Activate()
        {
            if (!_isSuspended)
            {
                return;
            }
 
            // Queued items are raised while still suspended. An item translated during this loop
            // is appended to the same list, which List enumeration does not allow.
            foreach (var domainObject in _pendingDomainObjects)
            {
                RaiseReceived(domainObject);
            }

            _isSuspended = false;
            _pendingDomainObjects.Clear();
        }

        public void Suspend()
        {
            // The queue is kept, and items translated from now on are added to it until Activate.
            _isSuspended = true;
        }

        #endregion

        private void OnServerCommunicatorIsReadyChanged()
        {
            if (!_serverCommunicator.IsReady)
            {
                _isSuspended = true;
                // Queued items are dropped because they belong to a connection that is gone.
                _pendingDomainObjects.Clear();
            }
        }

        private void OnProtoExecutionEvent(ProtoExecutionEvent protoExecutionEvent, string cmdId)
        {
            var protoObject = ExtractProtoObject(protoExecutionEvent);

            // A null from ExtractProtoObject means the event carries nothing for this source, and
            // it is ignored.
            if (protoObject == null)
            {
                return;
            }

            // Only successful translations are published. Failed ones are dropped silently.
            _translator.ToDomain(protoObject).OnSuccess(OnItemTranslatedFromExecutionEvent);
        }

        private void OnItemTranslatedFromExecutionEvent(TranslatedItemResult<TDomainObject> result)
        {
            var domainObject = result.Item;

            // The suspension state is checked when translation finishes, not when the event
            // arrived.
            if (!_isSuspended)
            {
                RaiseReceived(domainObject);
                return;
            }

            _pendingDomainObjects.Add(domainObject);
        }

        /// <summary>
        /// Returns the proto object this source handles, or null to skip the event.
        /// </summary>
        protected abstract TProtoObject ExtractProtoObject(ProtoExecutionEvent protoExecutionEvent);

        private void RaiseReceived(TDomainObject domainObject)
        {
            Received.Raise(domainObject);
        }

        public void Dispose()
        {
            _serverCommunicator.UnregisterCallback<ProtoExecutionEvent>(OnProtoExecutionEvent);

            _serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;
        }
    }
}
