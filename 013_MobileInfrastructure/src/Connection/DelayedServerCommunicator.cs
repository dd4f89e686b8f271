/*
 * Wraps a server communicator with an extra readiness gate that Initialize opens, so IsReady is
 * true only when both the gate and the inner communicator are ready. Requests and callback
 * registrations pass straight through. SendRequest first asserts the main thread, runs the
 * test-tools request check and asserts readiness. Initialize and every inner readiness change
 * raise Ready or NotReady, then IsReadyChanged, then the listener event.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Infrastructure.Connection.Managers;
using Common.Infrastructure.Connection.TestInstrumentation;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Infrastructure.Connection {
	[Export(InstanceKind.Single, typeof(IDelayedServerCommunicator))]
	public class DelayedServerCommunicator : IDelayedServerCommunicator {
		private readonly IServerCommunicator _serverCommunicator;
		private readonly Event<IIsReadyChangedListener> _isReadyChangedEvent = new Event<IIsReadyChangedListener>();
		
		public DelayedServerCommunicator(IServerCommunicator serverCommunicator) {
			_serverCommunicator = serverCommunicator;
			_serverCommunicator.IsReadyChanged += ServerCommunicatorOnIsReadyChanged;
		}
		public IServerRequest SendRequest(object request) {
			ThreadAssert.IsMain();
			TestToolsRequestValidator.VerifyCServerRequest(request);
			this.AssertIsReady(request);
			return _serverCommunicator.SendRequest(request);
		}
		public bool IsReady => _isReady && _serverCommunicator.IsReady;
		public event Action IsReadyChanged;
		public IEvent<IIsReadyChangedListener> IsReadyChangedEvent => _isReadyChangedEvent;
		public event Action Ready;
		public event Action NotReady;
		public IDisposable RegisterCallback<TEvent>(Action<TEvent, string> handler) {
			return _serverCommunicator.RegisterCallback(handler);
		}
		public void UnregisterCallback<TEvent>(Action<TEvent, string> handler) {
			_serverCommunicator.UnregisterCallback(handler);
		}


		/// <summary>
		/// Stays false until Initialize runs, and nothing in this class sets it back to false.
		/// </summary>
		private bool _isReady;
		
		public void Initialize() {
			_isReady = true;
			RaiseIsReadyChanged();
		}

		private void ServerCommunicatorOnIsReadyChanged() {
			RaiseIsReadyChanged();
		}

		private void RaiseIsReadyChanged() {
			if (IsReady) {
				Ready.Raise();
			} else {
				NotReady.Raise();
			}

			IsReadyChanged.Raise();
			// Listeners receive this wrapper, so they read the combined IsReady and not the inner
			// communicator's value.
			_isReadyChangedEvent.ForEachListener(l => l.OnIsReadyChanged(this));
		}

		public void Dispose() {
			_serverCommunicator.IsReadyChanged -= ServerCommunicatorOnIsReadyChanged;
		}
	}
}
