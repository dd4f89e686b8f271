/*
 * Tracks the bar index under the chart crosshair, preferring the measure crosshair over the prime
 * one. Initialize must run first: it takes both crosshair models from the chart context, computes
 * the index once, then recomputes on every Updated event from either model, and Dispose depends on
 * those fields being set. Index raises Changed only when the value actually differs.
 */
namespace Mobile.ViewModels.Services
{
    using System;

    using Core.Framework.Extension.Extensions;

    using global::Mobile.Domain.Chart.Crosshair;
    using global::Mobile.ViewModels.Chart.Context;

    public class CurrentBarUIThreadService : ICurrentBarUIThreadService
    {
        private int? _index;
        private ICrosshairModel _measureCrosshair;
        private ICrosshairModel _primeCrosshair;

        public void Initialize(IChartContext chartContext)
        {
            _primeCrosshair = chartContext.CrosshairToolModel.Prime;
            _measureCrosshair = chartContext.CrosshairToolModel.Measure;

            Update();
            _primeCrosshair.Updated += Update;
            _measureCrosshair.Updated += Update;
        }

        public int? Index
        {
            get => _index;
            private set
            {
                // Nullable comparison, so null to null counts as equal and repeated updates with
                // no active crosshair stay silent.
                if (_index == value)
                {
                    return;
                }

                _index = value;
                Changed.Raise();
            }
        }

        public event Action Changed;

        private void Update()
        {
            Index = CalculateIndex();
        }

        private int? CalculateIndex()
        {
            // Measure wins when both are active: measure at 12 and prime at 30 gives 12, and
            // neither active gives null.
            if (_measureCrosshair.IsActive)
            {
                return _measureCrosshair.XIndex;
            }
            if (_primeCrosshair.IsActive)
            {
                return _primeCrosshair.XIndex;
            }

            return null;
        }

        public void Dispose()
        {
            _primeCrosshair.Updated -= Update;
            _measureCrosshair.Updated -= Update;
        }
    }
}
