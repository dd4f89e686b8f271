/*
 * Holds per-panel state: its id, its chart context, its scale precision source and price
 * formatting service, and a mutable Y transformation. Setting the Y transformation compares it
 * with the current one and notifies listeners of the price transformation event only when it
 * differs. The event is created for UI-thread listeners.
 */
using Common.Domain.Application.Events;
using Common.Domain.TestInstrumentation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.ViewModels.Chart.Context
{
    public class PanelContext : MemoryTrackingObject, IPanelContext
    {
        public string PanelId { get; }
        public IChartContext ChartContext { get; }
        public IScalePrecisionValueSource ScalePrecisionValueSource { get; }
        public IPriceFormattingService PriceFormattingService { get; }

        public IYTransformation YTransformation
        {
            get => _yTransformation;
            set
            {
                using (SystemTrace.Measure())
                {
                    // Only PixelPrice and PriceOnTop are compared. A new object that matches on
                    // both is neither stored nor announced. A null value throws
                    // NullReferenceException here.
                    if (value.PixelPrice == _yTransformation.PixelPrice &&
                        value.PriceOnTop == _yTransformation.PriceOnTop)
                    {
                        return;
                    }

                    // Stored before listeners run, so a listener that reads YTransformation sees
                    // the new value.
                    _yTransformation = value;
                    RaiseYTransformationChanged();
                }
            }
        }

        public IEvent<IPriceTransformationChangedListener> PriceTransformationChangedEvent => _priceTransformationChangedEvent;

        public PanelContext(string panelId, IChartContext chartContext, IScalePrecisionValueSource scalePrecisionValueSource, PriceFormattingService priceFormattingService)
        {
            PanelId = panelId;
            ChartContext = chartContext;
            ScalePrecisionValueSource = scalePrecisionValueSource;
            PriceFormattingService = priceFormattingService;
            _priceTransformationChangedEvent = new Event<IPriceTransformationChangedListener>(ThreadKind.UI);
        }

        private void RaiseYTransformationChanged()
        {
            using (SystemTrace.Measure())
            {
                _priceTransformationChangedEvent.ForEachListener(l => l.OnYTransformationChanged());
            }
        }

        private readonly Event<IPriceTransformationChangedListener> _priceTransformationChangedEvent;
        /// <summary>
        /// Starts from the default transformation so the first comparison in the setter has a
        /// non-null current value.
        /// </summary>
        private IYTransformation _yTransformation = Mobile.ViewModels.Chart.YTransformation.Default();
    }
}
