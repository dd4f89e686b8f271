/*
 * Supplies a new IndicatorLineView, built with this control's Context, for each
 * IIndicatorLineViewModel the LayeredItemsControl base asks about.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Panels
{
    /// <summary>
    /// Stacks one IndicatorLineView per indicator line of the panel.
    /// </summary>
    public class IndicatorLinesView : LayeredItemsControl<IIndicatorLineViewModel>
    {
        public IndicatorLinesView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override View CreateViewByViewModel(IIndicatorLineViewModel viewModel) =>
            new IndicatorLineView(Context, viewModel);
    }
}
