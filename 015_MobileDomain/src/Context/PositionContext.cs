/*
 * Wraps a position and republishes its Updated and Recalculated events as PositionUpdated and
 * PositionRecalculated, so listeners keep one subscription while the position underneath is
 * swapped. On a swap both handlers move from the old position to the new one, and Dispose detaches
 * them from the current position.
 */
namespace Mobile.Domain.Context
{
    using Core.Container.Attributes;
    using Core.Framework.Extension.Extensions;
    using Common.Domain.Trading.Positions;
    using System;

    [Export(InstanceKind.PerLifetimeScope, typeof(IPositionContext), typeof(IContext<IPosition>))]
    public class PositionContext : Context<IPosition>, IPositionContext, IDisposable
    {
        public PositionContext(IPosition value) 
            : base(value)
        {
            SubscribeToPosition();
        }

        public event Action PositionUpdated;
        
        public event Action PositionRecalculated;

        protected override void OnValueChanged(IPosition oldValue, IPosition newValue)
        {
            base.OnValueChanged(oldValue, newValue);

            if (oldValue != null)
            {
                UnsubscribeFromPosition(oldValue);
            }

            // Subscribing also raises PositionUpdated at once, so listeners refresh for the new
            // position without waiting for its first update.
            SubscribeToPosition();
        }

        private void SubscribeToPosition()
        {
            // Value is dereferenced here, so the constructor and setter expect a non-null
            // position.
            Value.Updated += OnPositionUpdated;
            Value.Recalculated += OnRecalculated;
            PositionUpdated.Raise();
        }

        private void OnRecalculated(IPosition position)
        {
            PositionRecalculated.Raise();
        }

        private void OnPositionUpdated(IPosition position)
        {
            PositionUpdated.Raise();
        }

        private void UnsubscribeFromPosition(IPosition position)
        {
            position.Updated -= OnPositionUpdated;
            position.Recalculated -= OnRecalculated;
        }

        public void Dispose()
        {
            UnsubscribeFromPosition(Value);
        }
    }
}
