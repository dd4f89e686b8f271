/*
 * Shows one indicator line's value at the bar the current-bar service points to, or the series'
 * last value when its index is null, formatted with the panel's scale precision. The text is
 * computed on each read. Current-bar changes, single or bulk data series changes and line updates
 * all raise PropertyChanged for DisplayValue so the view reads it again. Dispose removes the four
 * handlers.
 */
using System;
using Common.Domain.DataSeries;
using Core.Framework.Extension;
using Core.Framework.Extension.System;
using Mobile.AlgoModel;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public class IndicatorValueUIThreadViewModel : ViewModel, IIndicatorValueUIThreadViewModel
    {
        private readonly ICurrentBarUIThreadService _currentBarUIThreadService;
        private readonly IndicatorDataSeries _dataSeries;
        private readonly IUIThreadLine _line;
        private readonly IScalePrecisionValueSource _scalePrecisionValueSource;

        /// <summary>
        /// Always true; nothing in this class changes it.
        /// </summary>
        public bool IsVisible { get; } = true;

        public IndicatorValueUIThreadViewModel(
            IUIThreadLine line,
            IndicatorDataSeries dataSeries,
            IScalePrecisionValueSource scalePrecisionValueSource,
            ICurrentBarUIThreadService currentBarUIThreadService)
        {
            _line = line;
            _dataSeries = dataSeries;
            _scalePrecisionValueSource = scalePrecisionValueSource;
            _currentBarUIThreadService = currentBarUIThreadService;
            // The data series must be a WritableDataSeries<double>, or this cast and the later
            // ones throw.
            _currentBarUIThreadService.Changed += RaiseDisplayValueChanged;
            ((WritableDataSeries<double>)_dataSeries).ValueChanged += OnValueChanged;
            ((WritableDataSeries<double>)_dataSeries).AllValuesChanged += OnAllValuesChanged;
            _line.Updated += OnLineUpdated;
        }

        public Color Color => _line.LineParameters.Color;

        public string DisplayValue
        {
            get
            {
                var valueToDisplay = GetValueToDisplay();
                // Standard fixed-point format in the current culture: precision 5 turns 1.234567
                // into "1.23457", and precision 0 turns it into "1".
                var format = "f" + _scalePrecisionValueSource.Value;
                return valueToDisplay.ToString(format);
            }
        }

        private double GetValueToDisplay()
        {
            var index = _currentBarUIThreadService.Index;
            return index.HasValue
                 ? ((WritableDataSeries<double>)_dataSeries)[index.Value]
                 : ((WritableDataSeries<double>)_dataSeries).LastValue;
        }

        private void OnAllValuesChanged(WritableDataSeries<double> dataSeries)
        {
            RaiseDisplayValueChanged();
        }

        private void OnLineUpdated()
        {
            RaiseDisplayValueChanged();
        }

        private void OnValueChanged(WritableDataSeries<double> dataSeries, int startIndex)
        {
            RaiseDisplayValueChanged();
        }

        private void RaiseDisplayValueChanged()
        {
            RaisePropertyChanged(nameof(DisplayValue));
        }

        public void Dispose()
        {
            ((WritableDataSeries<double>)_dataSeries).ValueChanged -= OnValueChanged;
            ((WritableDataSeries<double>)_dataSeries).AllValuesChanged -= OnAllValuesChanged;
            _currentBarUIThreadService.Changed -= RaiseDisplayValueChanged;
            _line.Updated -= OnLineUpdated;
        }
    }
}
