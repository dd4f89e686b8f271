/*
 * Fills a tab with a chart for the position being modified. The chart view gets the view model's
 * ChartViewModel as its data context, and the top-button strip shares the tab's own view model. A
 * double tap on the chart runs ShowFullScreenChartCommand.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify
{
	public class ModifyPositionChartTabView : TabFragment<ModifyPositionChartTabViewModel>
	{
		protected override int LayoutId => Droid.Resource.Layout.view_modify_position_chart_tab;

		protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<ModifyPositionChartTabViewModel>, ModifyPositionChartTabViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindDataContext(ChartView, vm => vm.ChartViewModel);
			bindingSet.BindDataContext(EmbeddedChartTopButtonsView, vm => vm);
			bindingSet.BindDoubleClick(ChartView, vm => vm.ShowFullScreenChartCommand);
		}

		/// <summary>
		/// This property is expression-bodied, so every access repeats the lookup by id instead of
		/// caching the view.
		/// </summary>
		ChartView ChartView => FindViewById<ChartView>(Resource.Id.chartView);

		EmbeddedChartTopButtonsView EmbeddedChartTopButtonsView => FindViewById<EmbeddedChartTopButtonsView>(Resource.Id.embeddedChartTopButtonsView);
	}
}
