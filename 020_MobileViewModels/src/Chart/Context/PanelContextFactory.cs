/*
 * Creates panel contexts. Each call gets a new GUID string as the panel id and a new price
 * formatting service built on the same scale precision source given to the panel. The singleton
 * factory keeps only the GUID service, so calls share no state.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Guid;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.ViewModels.Chart.Context
{
    [Export(InstanceKind.Single, "Chart", typeof (IPanelContextFactory))]
    public class PanelContextFactory : IPanelContextFactory
    {
        public IPanelContext Create(IChartContext chartContext, IScalePrecisionValueSource scalePrecisionValueSource)
        {
            var panelId = _guidService.CreateNewGuidString();
            var priceFormattingService = new PriceFormattingService(scalePrecisionValueSource);
            return new PanelContext(panelId, chartContext, scalePrecisionValueSource, priceFormattingService);
        }

        public PanelContextFactory(IGuidService guidService)
        {
            _guidService = guidService;
        }

        private readonly IGuidService _guidService;
    }
}
