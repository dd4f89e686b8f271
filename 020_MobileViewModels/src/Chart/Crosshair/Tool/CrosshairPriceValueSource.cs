/*
 * Exposes the crosshair price as a UI-thread value for one panel and recalculates it on each
 * Updated event of the crosshair model.
 */
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Chart.Crosshair;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    public class CrosshairPriceValueSource : ValueSource<double?>, IDisposableValueSource<double?>
    {
        private readonly ICrosshairModel _crosshairModel;
        private readonly IPanelContext _panelContext;

        public CrosshairPriceValueSource(ICrosshairModel crosshairModel, IPanelContext panelContext) : base(ThreadKind.UI)
        {
            _crosshairModel = crosshairModel;
            _panelContext = panelContext;
            _crosshairModel.Updated += Invalidate;
        }

        protected override double? CalculateValue()
        {
            // Null unless the model is active and was last set on this panel, so other panels hide
            // their price while the crosshair sits elsewhere.
            if (!_crosshairModel.IsActive || _panelContext.PanelId != _crosshairModel.PanelId)
                return null;

            return _crosshairModel.Price;
        }

        /// <summary>
        /// Must be called to detach from the model's Updated event.
        /// </summary>
        public void Dispose()
        {
            _crosshairModel.Updated -= Invalidate;
        }
    }
}
