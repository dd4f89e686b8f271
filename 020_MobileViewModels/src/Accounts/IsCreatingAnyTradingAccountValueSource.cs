/*
 * Combines the demo and live creation flags into one value that is true while either kind of
 * trading account is being created. Each child's Invalidated event invalidates this source, and
 * CalculateValue then ORs the two current child values. Dispose removes both subscriptions.
 */
using System;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Accounts
{
    [Export(InstanceKind.Single, typeof(IIsCreatingAnyTradingAccountValueSource))]
    public class IsCreatingAnyTradingAccountValueSource : ValueSource<bool>, IIsCreatingAnyTradingAccountValueSource, IDisposable
    {
        private readonly IIsCreatingDemoTradingAccountValueSource _isCreatingDemoTradingAccountValueSource;
        private readonly IIsCreatingLiveTradingAccountValueSource _isCreatingLiveTradingAccountValueSource;

        public IsCreatingAnyTradingAccountValueSource(
            IIsCreatingDemoTradingAccountValueSource isCreatingDemoTradingAccountValueSource,
            IIsCreatingLiveTradingAccountValueSource isCreatingLiveTradingAccountValueSource)
            : base(ThreadKind.NotImportant)
        {
            _isCreatingDemoTradingAccountValueSource = isCreatingDemoTradingAccountValueSource;
            _isCreatingLiveTradingAccountValueSource = isCreatingLiveTradingAccountValueSource;
            _isCreatingDemoTradingAccountValueSource.Invalidated += IsCreatingDemoTradingAccountValueSourceOnInvalidated;
            _isCreatingLiveTradingAccountValueSource.Invalidated += IsCreatingLiveTradingAccountValueSourceOnInvalidated;
        }

        /// <summary>
        /// A change in either child makes the combined value stale, so both handlers only
        /// invalidate.
        /// </summary>
        private void IsCreatingLiveTradingAccountValueSourceOnInvalidated()
        {
            Invalidate();
        }

        private void IsCreatingDemoTradingAccountValueSourceOnInvalidated()
        {
            Invalidate();
        }

        protected override bool CalculateValue()
        {
            // Example: demo true and live false gives true. Only when both are false does this
            // return false.
            return _isCreatingDemoTradingAccountValueSource.Value || _isCreatingLiveTradingAccountValueSource.Value;
        }

        /// <summary>
        /// Unsubscribing stops the two child sources from referencing this instance.
        /// </summary>
        public void Dispose()
        {
            _isCreatingDemoTradingAccountValueSource.Invalidated -= IsCreatingDemoTradingAccountValueSourceOnInvalidated;
            _isCreatingLiveTradingAccountValueSource.Invalidated -= IsCreatingLiveTradingAccountValueSourceOnInvalidated;
        }
    }
}
