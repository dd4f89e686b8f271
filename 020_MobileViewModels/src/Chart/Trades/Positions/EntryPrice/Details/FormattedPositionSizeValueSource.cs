/*
 * Gives the formatted size of a position by delegating to an inner source built from the
 * position's symbol and size at the time it is created. Every position update therefore disposes
 * the inner source, builds a new one and then invalidates. The inner source's own invalidations
 * are forwarded as well. Owners must dispose this source to unhook it from the position and from
 * the inner source.
 */
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
    public class FormattedPositionSizeValueSource : ValueSourcePerDependency<string>
    {
        private readonly IFormattedSizeValueSourceFactory _formattedSizeValueSourceFactory;
        private readonly IPosition _position;
        private IValueSourcePerDependency<string> _innerValueSource;

        public FormattedPositionSizeValueSource(
            IPosition position,
            IFormattedSizeValueSourceFactory formattedSizeValueSourceFactory) : base(ThreadKind.Main)
        {
            _formattedSizeValueSourceFactory = formattedSizeValueSourceFactory;
            _position = position;

            _position.Updated += OnPositionUpdated;

            _innerValueSource = CreateInnerValueSourceAndSubscribe();
        }

        private void OnInnerValueSourceInvalidated()
        {
            Invalidate();
        }

        private void OnPositionUpdated(IPosition position)
        {
            // The old source is unhooked before it is disposed, so it cannot invalidate this one
            // after being replaced. The swap happens before Invalidate, so the next CalculateValue
            // reads the new source.
            UnsubscribeFromInnerValueSourceAndDispose();
            _innerValueSource = CreateInnerValueSourceAndSubscribe();

            Invalidate();
        }

        private IValueSourcePerDependency<string> CreateInnerValueSourceAndSubscribe()
        {
            var innerValueSource = _formattedSizeValueSourceFactory.Create(_position.Symbol, _position.Size);
            innerValueSource.Invalidated += OnInnerValueSourceInvalidated;
            return innerValueSource;
        }

        protected override string CalculateValue()
        {
            return _innerValueSource.Value;
        }

        private void UnsubscribeFromInnerValueSourceAndDispose()
        {
            _innerValueSource.Invalidated -= OnInnerValueSourceInvalidated;
            _innerValueSource.Dispose();
        }

        public override void Dispose()
        {
            _position.Updated -= OnPositionUpdated;
            // The position handler is removed first, so no update can build a fresh inner source
            // while this one is being released.
            UnsubscribeFromInnerValueSourceAndDispose();

            base.Dispose();
        }
    }
}
