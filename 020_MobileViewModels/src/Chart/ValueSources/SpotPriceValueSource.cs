/*
 * Supplies the current bid or ask of the chart symbol as a nullable double. It subscribes to quote
 * changes, invalidates the base value on each one, and computes the value again in CalculateValue
 * from the UI-thread symbol. Dispose unsubscribes before disposing the base.
 */
namespace Mobile.ViewModels.Chart.ValueSources
{
    using System;
    using Common.Domain.ValueSources;
    using Common.Domain.Symbols;
    using Symbol;

    public class SpotPriceValueSource : UIThreadValueSourceBase<double?>, ISpotPriceValueSource
    {
        #region Fields

        private readonly IChartSymbolWrapper _chartSymbolWrapper;
        private readonly SpotPriceType _spotPriceType;

        #endregion

        #region Constructors

        public SpotPriceValueSource(SpotPriceType spotPriceType, IChartSymbolWrapper chartSymbolWrapper)
        {
            _chartSymbolWrapper = chartSymbolWrapper;
            _spotPriceType = spotPriceType;

            _chartSymbolWrapper.UIThreadQuotesChanged += OnUIThreadQuotesChanged;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns null when the chosen quote is missing. A SpotPriceType other than Bid or Ask
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private double? GetSpot(IThreadSafeChartSymbol chartSymbol)
        {
            switch (_spotPriceType)
            {
                case SpotPriceType.Bid:
                    return (double?)chartSymbol.Bid?.Value;

                case SpotPriceType.Ask:
                    return (double?)chartSymbol.Ask?.Value;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void OnUIThreadQuotesChanged()
        {
            // Only invalidates. The price is read again in CalculateValue rather than taken from
            // the event.
            Invalidate();
        }

        protected override double? CalculateValue()
        {
            if (_chartSymbolWrapper.UIThreadSymbol == null)
            {
                // No symbol loaded means no price, rather than an error.
                return null;
            }

            return GetSpot(_chartSymbolWrapper.UIThreadSymbol);
        }

        #endregion

         /// <inheritdoc />
        public override void Dispose()
        {
            // Unsubscribing first stops quote events from invalidating a disposed source.
            _chartSymbolWrapper.UIThreadQuotesChanged -= OnUIThreadQuotesChanged;
            base.Dispose();
        }
    }
}
