/*
 * Exposes a position's entry price as a read-only value source on the main thread, and invalidates
 * it whenever the position raises Updated.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IPositionEntryPriceValidatableValueSource))]
    public class PositionEntryPriceValidatableValueSource : ValueSourcePerDependency<double?>, IPositionEntryPriceValidatableValueSource
    {
        private readonly IPosition _position;

        /// <summary>
        /// Initialized to true and never reassigned, because the value comes from the position and
        /// is not edited through this source.
        /// </summary>
        public bool IsValidValue { get; } = true;

        public PositionEntryPriceValidatableValueSource(IPosition position) : base(ThreadKind.Main)
        {
            _position = position;
            _position.Updated += OnPositionUpdated;
        }

        /// <summary>
        /// Editing is rejected with NotSupportedException, so the value changes only when the
        /// position updates.
        /// </summary>
        public void SetDirtyValue(double? dirtyValue)
        {
            throw new System.NotSupportedException();
        }

        public event System.Action IsValidValueChanged;

        private void OnPositionUpdated(IPosition position)
        {
            Invalidate();
        }

        /// <summary>
        /// Reads the position's current entry price at calculation time and casts it to double.
        /// </summary>
        protected override double? CalculateValue() => (double) _position.EntryPrice;

        public override void Dispose()
        {
            // The handler is removed before base disposal so that the position's Updated event no
            // longer holds a reference to this source.
            _position.Updated -= OnPositionUpdated;
            base.Dispose();
        }
    }
}
