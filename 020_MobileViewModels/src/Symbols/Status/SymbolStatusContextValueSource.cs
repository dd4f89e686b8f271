/*
 * Supplies the status of whichever symbol the symbol context currently holds, and returns an
 * UnknownSymbolStatus while the server communicator is not ready. It keeps one inner
 * per-dependency value source, built by the status factory for the current symbol. Each time the
 * context's symbol changes, the old inner source is unsubscribed and disposed and a new one is
 * built. A symbol change, a readiness change and an invalidation of the inner source each end in
 * this source's own Invalidate, so readers get a value recomputed by CalculateValue. Dispose
 * detaches from the context and the communicator and releases the inner source.
 */
using Common.Domain.Connection;
using Common.Domain.Symbols;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;
using System;

namespace Mobile.ViewModels.Symbols.Status
{
    public class SymbolStatusContextValueSource : ValueSource<ISymbolStatus>, ISymbolStatusValueSource, ISymbolStatusContextValueSource
    {
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolStatusValueSourceFactory _symbolStatusValueSourceFactory;
        private readonly IServerCommunicator _serverCommunicator;
        /// <summary>
        /// Replaced on every symbol change; it carries a subscription to
        /// InnerValueSourceInvalidated that has to be removed before the reference is overwritten,
        /// or a stale source would keep invalidating this one.
        /// </summary>
        private IValueSourcePerDependency<ISymbolStatus> _innerValueSource;

        public SymbolStatusContextValueSource(
            ISymbolContext symbolContext,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IServerCommunicator serverCommunicator)
            : base(ThreadKind.Main)
        {
            _symbolContext = symbolContext;
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _serverCommunicator = serverCommunicator;

            // Both subscriptions are made before the first inner source exists and are removed
            // only in Dispose.
            _symbolContext.ValueChanged += OnSymbolChanged;
            _serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;

            // Building the inner source here means _innerValueSource is set before CalculateValue
            // can read it; on this first call the field is still null, so the teardown step
            // returns at once.
            RecreateInnerValueSource();
        }

        #region Event handlers

        private void OnServerCommunicatorIsReadyChanged()
        {
            // Readiness does not depend on the symbol, so the inner source is kept and only the
            // choice between unknown and the inner value changes.
            Invalidate();
        }

        private void OnSymbolChanged()
        {
            // The rebuild comes first so that the value recomputed after Invalidate is read from
            // the new symbol's source, not the old one.
            RecreateInnerValueSource();
            Invalidate();
        }

        private void RecreateInnerValueSource()
        {
            // The old source is detached before it is disposed, so no invalidation from it reaches
            // this instance during or after disposal.
            UnsubscribeAndDisposeIfPossible(_innerValueSource);

            var symbol = _symbolContext.Value;

            _innerValueSource = _symbolStatusValueSourceFactory.CreateValueSource(symbol);
            _innerValueSource.Invalidated += InnerValueSourceInvalidated;
        }

        private void InnerValueSourceInvalidated()
        {
            Invalidate();
        }

        #endregion

        #region Overrided methods

        protected override ISymbolStatus CalculateValue()
        {
            // Readiness is checked on every recomputation, and a fresh UnknownSymbolStatus is
            // returned each time it fails; the inner source is not read at all in that case.
            if (!_serverCommunicator.IsReady)
            {
                return new UnknownSymbolStatus();
            }

            return _innerValueSource.Value;
        }

        /// <summary>
        /// Tolerates null because the first call, from the constructor, happens before any inner
        /// source exists.
        /// </summary>
        private void UnsubscribeAndDisposeIfPossible(IValueSourcePerDependency<ISymbolStatus> innerValueSource)
        {
            if (innerValueSource == null)
                return;

            innerValueSource.Invalidated -= InnerValueSourceInvalidated;

            innerValueSource.Dispose();
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// Detaches from both long-lived event sources first, then releases the inner source
        /// through the same null-tolerant path used on symbol changes.
        /// </summary>
        public void Dispose()
        {
            _symbolContext.ValueChanged -= OnSymbolChanged;

            _serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;

            UnsubscribeAndDisposeIfPossible(_innerValueSource);
        }

        #endregion
    }

    /// <summary>
    /// Adds no members to ISymbolStatusValueSource; it only gives this implementation a distinct
    /// type to be requested by.
    /// </summary>
    public interface ISymbolStatusContextValueSource : ISymbolStatusValueSource
    {
    }
}
