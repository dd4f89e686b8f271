/*
 * Turns a nullable GSL distance into percentage display text, or into the localized not-available
 * string when the distance is null. The source's invalidations are relayed as this one's own. It
 * owns the source: Dispose unsubscribes from it, disposes it, then disposes the base.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources
{
    using Common.Domain.ValueSources;
    using Common.ViewModels;
    using Core.Framework.Extension.Threading;
    using Mobile.LocalizedStrings;
    using global::System;

    public class FormattedGslDistanceInPercentsValueSource : ValueSourcePerDependency<string>
    {
        private readonly IValueSourcePerDependency<decimal?> _gslDistanceValueSource;

        public FormattedGslDistanceInPercentsValueSource(IValueSourcePerDependency<decimal?> gslDistanceValueSource)
            : base(ThreadKind.UI)
        {
            _gslDistanceValueSource = gslDistanceValueSource;
            _gslDistanceValueSource.Invalidated += OnGslDistanceValueSourceInvalidated;
        }

        private void OnGslDistanceValueSourceInvalidated()
        {
            Invalidate();
        }

        protected override string CalculateValue()
        {
            // Null arrives while the underlying distance has no schedule or its repository is not
            // ready.
            if (!_gslDistanceValueSource.Value.HasValue)
            {
                return MobileStrings.NA;
            }

            // The decimal is handed to PercentFormatHelper unchanged, with no scaling here.
            return PercentFormatHelper.PercentToString(_gslDistanceValueSource.Value.Value);
        }

        public override void Dispose()
        {
            // Unsubscribe first, so disposing the source cannot trigger an Invalidate on this
            // object during teardown.
            _gslDistanceValueSource.Invalidated -= OnGslDistanceValueSourceInvalidated;
            _gslDistanceValueSource.Dispose();
            base.Dispose();
        }
    }
}
