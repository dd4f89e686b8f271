using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Application.Ready
{
    /// <summary>
    /// Ready while all the wrapped providers are ready; raises its own events when that changes.
    /// A subclass may add a provider later (AddReadyDependency) or set the flag itself; a set flag
    /// holds until a wrapped provider changes.
    /// </summary>
    public class ReadyStatusWrapper : IReadyStatusProviderExtended, IDisposable
    {
        private readonly List<IReadyStatusProviderBase> _providers;
        private readonly Event<IIsReadyChangedListener> _isReadyChangedEvent = new Event<IIsReadyChangedListener>();
        private bool _isReady;

        public ReadyStatusWrapper(params IReadyStatusProviderBase[] providers)
        {
            _providers = providers.ToList();
            foreach (var provider in _providers)
            {
                provider.IsReadyChanged += OnProviderIsReadyChanged;
            }

            _isReady = CalculateIsReady();
        }

        public bool IsReady
        {
            get => _isReady;
            protected set => SetIsReady(value);
        }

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

        /// <summary>
        /// Wraps one more provider: from now on the wrapper is ready only while it is ready too.
        /// </summary>
        protected void AddReadyDependency(IReadyStatusProviderBase provider)
        {
            _providers.Add(provider);
            provider.IsReadyChanged += OnProviderIsReadyChanged;
            SetIsReady(CalculateIsReady());
        }

        private void OnProviderIsReadyChanged()
        {
            SetIsReady(CalculateIsReady());
        }

        private void SetIsReady(bool isReady)
        {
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
