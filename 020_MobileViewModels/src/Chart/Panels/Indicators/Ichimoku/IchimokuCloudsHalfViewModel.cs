/*
 * Watches the data series of two indicator lines and raises AllValueChanged whenever either series
 * reports a full or single-value change, but only while both series hold at least one value. The
 * factory below builds one instance per pair of lines. Dispose detaches the four handlers attached
 * here.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Chart.Panels.Indicators.DataSeries;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
    public class IchimokuCloudsHalfViewModel : IIchimokuCloudsHalfViewModel
    {
        public IchimokuCloudsHalfViewModel(
            IIndicatorLineViewModel topLine,
            IIndicatorLineViewModel lowLine)
        {
            TopLine = topLine;
            LowLine = lowLine;

            // Subscribes to the series objects that the lines hold at construction time.
            TopLine.DataSeries.AllValuesChanged += OnAllValuesChanged;
            TopLine.DataSeries.ValueChanged += OnValueChanged;

            LowLine.DataSeries.AllValuesChanged += OnAllValuesChanged;
            LowLine.DataSeries.ValueChanged += OnValueChanged;
        }

        public IIndicatorLineViewModel TopLine { get; }
        public IIndicatorLineViewModel LowLine { get; }

        /// <summary>
        /// Both handlers ignore their arguments, so a change to one index triggers the same
        /// whole-cloud notification as a full reset.
        /// </summary>
        private void OnAllValuesChanged(Common.Domain.DataSeries.WritableDataSeries<double> obj)
        {
            RaiseAllValueChangedIfNeeded();
        }

        private void OnValueChanged(
            Common.Domain.DataSeries.WritableDataSeries<double> arg1,
            int arg2)
        {
            RaiseAllValueChangedIfNeeded();
        }

        private void RaiseAllValueChangedIfNeeded()
        {
            // Example: with 10 values in the top series and 0 in the low series, nothing is raised
            // until the low series gets data.
            if (TopLine.DataSeries.Count > 0 && LowLine.DataSeries.Count > 0)
            {
                AllValueChanged.Raise();
            }
        }

        public event EventHandler AllValueChanged;

        public void Dispose()
        {
            TopLine.DataSeries.AllValuesChanged -= OnAllValuesChanged;
            TopLine.DataSeries.ValueChanged -= OnValueChanged;

            LowLine.DataSeries.AllValuesChanged -= OnAllValuesChanged;
            LowLine.DataSeries.ValueChanged -= OnValueChanged;
        }
    }

    [Export(InstanceKind.PerDependency, "Chart", typeof(IIchimokuCloudsHalfViewModelFactory))]
    public class IchimokuCloudsHalfViewModelFactory
        : IIchimokuCloudsHalfViewModelFactory
    {
        public IIchimokuCloudsHalfViewModel Create(
            IIndicatorLineViewModel topLine,
            IIndicatorLineViewModel lowLine)
        {
            return new IchimokuCloudsHalfViewModel(topLine, lowLine);
        }
    }
}
