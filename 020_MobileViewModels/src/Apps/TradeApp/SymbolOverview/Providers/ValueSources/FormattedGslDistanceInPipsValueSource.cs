/*
 * Turns a nullable GSL distance, taken as points, into a pips string using the symbol's digits
 * info, or into the localized not-available string when the distance is null. Invalidations from
 * the distance source are relayed as this one's own. The source is owned here: Dispose
 * unsubscribes from it, disposes it, then disposes the base.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources
{
    using Common.Domain.Symbols;
    using Common.Domain.ValueSources;
    using Core.Framework.Extension.Threading;
    using Mobile.LocalizedStrings;

    public class FormattedGslDistanceInPipsValueSource : ValueSourcePerDependency<string>
    {
        private readonly IValueSourcePerDependency<decimal?> _gslDistanceValueSource;
        private readonly IPointsToPipsConverter _pointsToPipsConverter;
        /// <summary>
        /// Read only for DigitsInfo during each calculation; nothing listens to it, so a change
        /// shows only after the distance source next invalidates.
        /// </summary>
        private readonly ISymbol _symbolModel;

        public FormattedGslDistanceInPipsValueSource(ISymbol symbolModel,
            IValueSourcePerDependency<decimal?> gslDistanceValueSource, IPointsToPipsConverter pointsToPipsConverter)
            : base(ThreadKind.UI)
        {
            _symbolModel = symbolModel;
            _gslDistanceValueSource = gslDistanceValueSource;
            _pointsToPipsConverter = pointsToPipsConverter;
            _gslDistanceValueSource.Invalidated += OnGslDistanceValueSourceInvalidated;
        }

        private void OnGslDistanceValueSourceInvalidated()
        {
            Invalidate();
        }

        protected override string CalculateValue()
        {
            // Checked before any conversion, so the converter is never called with a missing
            // distance.
            if (!_gslDistanceValueSource.Value.HasValue)
            {
                return MobileStrings.NA;
            }

            var distanceInPoints = _gslDistanceValueSource.Value.Value;

            // The converter result is rendered with its default ToString, with no format string or
            // rounding applied here.
            return _pointsToPipsConverter.PointsToPips(_symbolModel.DigitsInfo, distanceInPoints).ToString();
        }

        public override void Dispose()
        {
            // Detaching before disposing keeps the source from calling back into this object while
            // it is being torn down.
            _gslDistanceValueSource.Invalidated -= OnGslDistanceValueSourceInvalidated;
            _gslDistanceValueSource.Dispose();
            base.Dispose();
        }
    }
}
