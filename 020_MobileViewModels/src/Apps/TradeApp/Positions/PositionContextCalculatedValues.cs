/*
 * Exposes stop-loss and take-profit distances for the position held by the position context, and
 * raises Recalculated when either underlying value source invalidates. The constructor subscribes
 * to PositionUpdated and builds both sources at once; each update asks the factory for fresh
 * sources and UpdateValueSource swaps them in, unhooking and disposing the old ones. Dispose swaps
 * both to null and then unsubscribes from the context.
 */
using System;

using Common.Domain.ValueSources;
using Common.ViewModels.Positions;

using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

using Mobile.Domain.Context;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    [Export(InstanceKind.PerLifetimeScope, typeof(IPositionContextCalculatedValues))]
    public class PositionContextCalculatedValues : IPositionContextCalculatedValues
    {
        private readonly IPositionContext _positionContext;
        private readonly IPositionValuesFactory _positionValuesFactory;

        /// <summary>
        /// Null when no source has been created or after Dispose; the distance properties then
        /// return null.
        /// </summary>
        private IValueSourcePerDependency<decimal?>? _stopLossDistanceValue;
        private IValueSourcePerDependency<decimal?>? _takeProfitDistanceValue;

        public PositionContextCalculatedValues(IPositionContext positionContext, IPositionValuesFactory positionValuesFactory)
        {
            this._positionContext = positionContext;
            this._positionValuesFactory = positionValuesFactory;

            this._positionContext.PositionUpdated += this.OnPositionUpdated;
            // Builds the sources immediately so the distances are available before the first
            // PositionUpdated event arrives.
            this.OnPositionUpdated();
        }

        public event Action? Recalculated;

        public decimal? StopLossDistance => this._stopLossDistanceValue?.Value;

        public decimal? TakeProfitDistance => this._takeProfitDistanceValue?.Value;

        private void UpdateValueSource(
            ref IValueSourcePerDependency<decimal?>? valueSource,
            IValueSourcePerDependency<decimal?>? newValueSource)
        {
            // Passing the same instance back must not dispose it or subscribe to it twice, so
            // nothing is done.
            if (ReferenceEquals(valueSource, newValueSource))
            {
                return;
            }

            if (valueSource is not null)
            {
                valueSource.Invalidated -= this.OnValueChanged;
                // The replaced source is owned by this class, so it is unhooked first and then
                // disposed.
                valueSource.Dispose();
            }

            valueSource = newValueSource;

            if (valueSource is not null)
            {
                // A null replacement leaves the field empty with no subscription.
                valueSource.Invalidated += this.OnValueChanged;
            }
        }

        private void OnValueChanged()
        {
            this.Recalculated.Raise();
        }
        
        private void OnPositionUpdated()
        {
            this.UpdateValueSource(ref this._stopLossDistanceValue, this._positionValuesFactory.CreateStopLossDistanceValue(this._positionContext.Value));
            // Both factory calls read the context value at the moment of the update.
            this.UpdateValueSource(ref this._takeProfitDistanceValue,  this._positionValuesFactory.CreateTakeProfitDistanceValue(this._positionContext.Value));
        }

        public void Dispose()
        {
            this.UpdateValueSource(ref this._stopLossDistanceValue, null);
            this.UpdateValueSource(ref this._takeProfitDistanceValue, null);

            // Unsubscribed last, after both sources are released.
            this._positionContext.PositionUpdated -= this.OnPositionUpdated;
        }
    }
}
