using System;
using System.Linq;
using Common.Domain.Application.Events;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Application.Ready
{
    /// <summary>
    /// Ready while all the wrapped providers are ready; raises its own events when that changes.
    /// </summary>
    public abstract class ReadyStatusWrapper : IReadyStatusProviderExtended, IDisposable
    {
        private readonly IReadyStatusProviderBase[] _providers;
        private readonly Event<IIsReadyChangedListener> _isReadyChangedEvent = new Event<IIsReadyChangedListener>();
        private bool _isReady;

        protected ReadyStatusWrapper(params IReadyStatusProviderBase[] providers)
        {
            _providers = providers;
            foreach (var provider in _providers)
            {
                provider.IsReadyChanged += OnProviderIsReadyChanged;
            }

            _isReady = CalculateIsReady();
        }

        public bool IsReady => _isReady;

        public IEvent<IIsReadyChangedListener> IsReadyChangedEvent => _isReadyChangedEvent;

        public event Action IsReadyChanged;

        public event Action Ready;

        public event Action NotReady;

        /// <summary>
        /// Runs after the flag changed and before anyone is told.
        /// </summary>
        protected virtual void OnBeforeIsReadyChangedRaised()
        {
        }

        private bool CalculateIsReady()
        {
            return _providers.All(provider => provider.IsReady);
        }

        private void OnProviderIsReadyChanged()
        {
            var isReady = CalculateIsReady();
            if (_isReady == isReady)
            {
                return;
            }

            _isReady = isReady;
            OnBeforeIsReadyChangedRaised();
            IsReadyChanged.Raise();
            _isReadyChangedEvent.ForEachListener(listener => listener.OnIsReadyChanged(this));
            if (_isReady)
            {
                Ready.Raise();
            }
            else
            {
                NotReady.Raise();
            }
        }

        public virtual void Dispose()
        {
            foreach (var provider in _providers)
            {
                provider.IsReadyChanged -= OnProviderIsReadyChanged;
            }
        }
    }
}
