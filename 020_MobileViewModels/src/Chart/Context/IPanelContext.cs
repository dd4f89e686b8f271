/*
 * Per-panel context: an id, its owning chart context, the price transformation, scale precision
 * and price formatting.
 */
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Services;
using Common.Domain.Application.Events;

namespace Mobile.ViewModels.Chart.Context
{
    public interface IPanelContext
    {
        string PanelId { get; }
        IChartContext ChartContext { get; }
        /// <summary>
        /// Settable, unlike the other members; PriceTransformationChangedEvent holds this panel's
        /// listeners for it.
        /// </summary>
        IYTransformation YTransformation { get; set; }
        IScalePrecisionValueSource ScalePrecisionValueSource { get; }
        IPriceFormattingService PriceFormattingService { get; }
        IEvent<IPriceTransformationChangedListener> PriceTransformationChangedEvent { get; }
    }
}
