/*
 * Produces, on the UI thread, a localized text with the current symbol's daily change in pips and
 * percent and its high and low. The text is invalidated when the symbol context's quotes change,
 * when the inner daily-change source invalidates, or when the context switches to another symbol.
 * A symbol switch also replaces the daily-change source, because each source is created for one
 * symbol.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes.ValueSources;
using Common.Domain.ValueSources;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Converters.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolDailyChangeHighLowDescriptionContextValueSource))]
    public class SymbolDailyChangeHighLowDescriptionContextValueSource : ValueSourcePerDependency<string>,
        ISymbolDailyChangeHighLowDescriptionContextValueSource
    {
        private readonly ISymbolContext _symbolContext;
        private readonly IPriceDeviationValueSourceFactory _priceDeviationValueSourceFactory;
        /// <summary>
        /// Recreated for each symbol, and its Invalidated handler must move with it.
        /// </summary>
        private IValueSourcePerDependency<PriceDeviation?> _dailyChangeValueSource;

        public SymbolDailyChangeHighLowDescriptionContextValueSource(
            ISymbolContext symbolContext,
            IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory) 
            : base(ThreadKind.UI)
        {
            _symbolContext = symbolContext;
            _symbolContext.QuotesChanged += SymbolContextOnQuotesChanged;
            _symbolContext.ValueChanged += SymbolContextOnValueChanged;
            _priceDeviationValueSourceFactory = priceDeviationValueSourceFactory;
            RecreateDailyChangeValueSource();
        }

        /// <summary>
        /// The source is replaced before Invalidate so the next calculation reads the new symbol's
        /// change.
        /// </summary>
        private void SymbolContextOnValueChanged()
        {
            RecreateDailyChangeValueSource();
            Invalidate();
        }

        /// <summary>
        /// Unhooks the old source before disposing it so it can no longer invalidate this one, then
        /// creates and hooks a source for the context's current symbol.
        /// </summary>
        private void RecreateDailyChangeValueSource()
        {
            if (_dailyChangeValueSource != null)
            {
                _dailyChangeValueSource.Invalidated -= DailyChangeValueSourceOnInvalidated;
                _dailyChangeValueSource?.Dispose();
            }

            _dailyChangeValueSource = _priceDeviationValueSourceFactory.CreateDailyChange(_symbolContext.Value);
            _dailyChangeValueSource.Invalidated += DailyChangeValueSourceOnInvalidated;
        }

        private void DailyChangeValueSourceOnInvalidated()
        {
            Invalidate();
        }

        private void SymbolContextOnQuotesChanged(QuoteType quoteType)
        {
            Invalidate();
        }

        /// <summary>
        /// A missing deviation reaches the converters as null pips and percent. High and low are
        /// read directly from the symbol context.
        /// </summary>
        protected override string CalculateValue()
        {
            return string.Format(MobileStrings.Change_0_1_High_2_Low_3,
                DailyChangePipsConverter.Convert(_dailyChangeValueSource.Value?.PriceDeviationInPips),
                DailyChangePercentConverter.Convert(_dailyChangeValueSource.Value?.PriceDeviationInPercentage),
                _symbolContext.Value.High,
                _symbolContext.Value.Low);
        }

        /// <summary>
        /// Unhooks from the inner source and from the symbol context before the base disposal.
        /// </summary>
        public override void Dispose()
        {
            _dailyChangeValueSource.Invalidated -= DailyChangeValueSourceOnInvalidated;
            _dailyChangeValueSource?.Dispose();
            _symbolContext.QuotesChanged -= SymbolContextOnQuotesChanged;
            _symbolContext.ValueChanged -= SymbolContextOnValueChanged;

            base.Dispose();
        }
    }
}
