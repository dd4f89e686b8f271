/*
 * Creates a new mutable chart-mode value source on every call, starting in drag-or-zoom mode and
 * bound to the UI thread, so each caller gets an independent mode.
 */
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Chart
{
    [Export(InstanceKind.Single, "Chart", typeof(IChartModeVariableValueSourceFactory))]
    public class ChartModeVariableValueSourceFactory : IChartModeVariableValueSourceFactory
    {
        #region Implementation of IChartModeVariableValueSourceFactory

        public IVariableValueSource<ChartMode> Create()
        {
            return new VariableValueSource<ChartMode>(ChartMode.DragOrZoom, ThreadKind.UI);
        }

        #endregion
    }
}
