using System;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.DailyChange
{
    /// <summary>
    /// Exposes a daily change value source for binding. With no known deviation both values read
    /// zero and Type is Cache; a zero change counts as positive. A source passed in from outside
    /// stays with its owner; only a source this view model was given to own is disposed with it.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IDailyChangeValueSourceViewModel))]
    public class DailyChangeValueSourceViewModel : ViewModel, IDailyChangeValueSourceViewModel
    {
        private readonly IValueSourcePerDependency<PriceDeviation?> _valueSource;
        private readonly bool _ownsValueSource;

        public DailyChangeValueSourceViewModel(IValueSourcePerDependency<PriceDeviation?> valueSource)
            : this(valueSource, false)
        {
        }

        internal DailyChangeValueSourceViewModel(IValueSourcePerDependency<PriceDeviation?> valueSource, bool ownsValueSource)
        {
            _valueSource = valueSource;
            _ownsValueSource = ownsValueSource;
            _valueSource.Invalidated += OnValueSourceInvalidated;
        }

        public decimal PriceDeviationInPercentage => _valueSource.Value?.PriceDeviationInPercentage ?? decimal.Zero;

        public decimal PriceDeviationInPips => _valueSource.Value?.PriceDeviationInPips ?? decimal.Zero;

        public DailyChangeType Type
        {
            get
            {
                var value = _valueSource.Value;
                if (value == null)
                    return DailyChangeType.Cache;

                return value.Value.PriceDeviationInPercentage < 0 ? DailyChangeType.Negative : DailyChangeType.Positive;
            }
        }

        public event Action ValueSourceInvalidated;

        private void OnValueSourceInvalidated()
        {
            RaisePropertyChanged(nameof(PriceDeviationInPercentage));
            RaisePropertyChanged(nameof(PriceDeviationInPips));
            RaisePropertyChanged(nameof(Type));
            ValueSourceInvalidated?.Invoke();
        }

        public void Dispose()
        {
            _valueSource.Invalidated -= OnValueSourceInvalidated;
            if (_ownsValueSource)
                _valueSource.Dispose();
        }
    }
}
