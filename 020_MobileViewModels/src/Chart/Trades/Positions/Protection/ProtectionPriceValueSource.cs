/*
 * Holds the price a protection is shown at. This is an edited price that has not yet been applied,
 * if one was set, and otherwise the protection's own price.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Common.Domain.Trading.Orders;
using Common.Domain.ValueSources;
using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IProtectionPriceValueSource))]
    public class ProtectionPriceValueSource : ValueSourcePerDependency<double?>, IProtectionPriceValueSource
    {
        private readonly IProtection _protection;
        /// <summary>
        /// Null means there is no pending edit.
        /// </summary>
        private double? _dirtyValue;

        public ProtectionPriceValueSource(IProtection protection) : base(ThreadKind.Main)
        {
            _protection = protection;
            _protection.Updated += OnProtectionUpdated;
        }

        public void SetDirtyValue(double? dirtyValue)
        {
            _dirtyValue = dirtyValue;

            Invalidate();
        }

        private void OnProtectionUpdated()
        {
            // Any protection update drops the edit, so the value returns to the protection's
            // applied price.
            _dirtyValue = null;

            Invalidate();
        }

        /// <summary>
        /// Example: after SetDirtyValue(1.2) the value is 1.2. After SetDirtyValue(null) or a
        /// protection update, it is the protection's price again.
        /// </summary>
        protected override double? CalculateValue() => _dirtyValue ?? (double?) _protection.ProtectionPrice;

        public override void Dispose()
        {
            _protection.Updated -= OnProtectionUpdated;
            base.Dispose();
        }
    }
}
