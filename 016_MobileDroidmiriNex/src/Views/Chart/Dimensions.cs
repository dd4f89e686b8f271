/*
 * Supplies chart spacing values in pixels from dimension resources of the application, captured at
 * construction. Each property reads the resource again on every access.
 */
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public class Dimensions : IDimensions
    {
        private readonly global::Android.Content.Res.Resources _resources;

        public Dimensions()
        {
            _resources = ApplicationContext.Instance.Resources;
        }

        public double IndicatorPanelVerticalPadding => _resources.GetDimension(Resource.Dimension.ctrader_size_xxxSmall);
        public double VerticalGridStep => _resources.GetDimension(Resource.Dimension.ctrader_size_xxSmall);
    }
}
