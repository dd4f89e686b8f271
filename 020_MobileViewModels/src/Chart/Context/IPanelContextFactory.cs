/*
 * Builds a panel context from a chart context and a scale precision source.
 */
using Mobile.ViewModels.Chart.Panels.ScalePrecision;

namespace Mobile.ViewModels.Chart.Context
{
    public interface IPanelContextFactory
    {
        IPanelContext Create(IChartContext chartContext, IScalePrecisionValueSource scalePrecisionValueSource);
    }
}
