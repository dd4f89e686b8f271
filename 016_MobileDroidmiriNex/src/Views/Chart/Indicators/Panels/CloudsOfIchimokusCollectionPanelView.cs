/*
 * Supplies a new IchimokuCloudsView, built with this control's Context, for each
 * IIchimokuCloudsViewModel the LayeredItemsControl base asks about. The base decides when views
 * are created and where they are placed.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Panels
{
    /// <summary>
    /// Stacks one IchimokuCloudsView per Ichimoku indicator on the main panel.
    /// </summary>
    public class CloudsOfIchimokusCollectionPanelView : LayeredItemsControl<IIchimokuCloudsViewModel>
    {
        public CloudsOfIchimokusCollectionPanelView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override View CreateViewByViewModel(IIchimokuCloudsViewModel viewModel) =>
            new IchimokuCloudsView(Context, viewModel);
    }
}
