using Common.Domain.ValueSources;
using Mobile.Domain.Chart.Crosshair;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    /// <summary>
    /// Crosshair price for one panel; null while inactive or while the crosshair sits on a
    /// different panel.
    /// </summary>
    public class CrosshairPriceValueSource : ValueSource<double?>, IDisposableValueSource<double?>
    {
        private readonly ICrosshairModel _crosshairModel;
        private readonly IPanelContext _panelContext;

        protected override double? CalculateValue()
        {
            if (!_crosshairModel.IsActive || _panelContext.PanelId != _crosshairModel.PanelId)
                return null;

            return _crosshairModel.Price;
        }
    }
}
