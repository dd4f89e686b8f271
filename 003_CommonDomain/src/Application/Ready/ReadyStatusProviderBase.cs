using System;
using Common.Domain.Application.Events;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Application.Ready
{
    /// <summary>
    /// Holds a ready flag that subclasses set; every real change raises IsReadyChanged, the
    /// listener event and then Ready or NotReady.
    /// </summary>
    public abstract class ReadyStatusProviderBase : IReadyStatusProviderExtended
    {
        protected readonly ThreadKind ThreadKind;
        private readonly Event<IIsReadyChangedListener> _isReadyChangedEvent;
        private bool _isReady;

        protected ReadyStatusProviderBase(ThreadKind threadKind = default)
        {
            ThreadKind = threadKind;
            _isReadyChangedEvent = new Event<IIsReadyChangedListener>(threadKind);
        }

        public bool IsReady
        {
            get
            {
                IsReadyWasRead = true;
                return _isReady;
            }
            protected set
            {
                ThreadAssert.AlwaysThreadIs(ThreadKind);
                if (_isReady == value)
                {
                    return;
                }

                _isReady = value;
                OnBeforeIsReadyChangedRaised();
                RaiseIsReadyChanged();
            }
        }

        /// <summary>
        /// Set by the first read of IsReady, so a subclass can refuse access to a value before its
        /// readiness was checked.
        /// </summary>
        protected bool IsReadyWasRead { get; private set; }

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

        private void RaiseIsReadyChanged()
        {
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
    }
}
