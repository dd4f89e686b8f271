using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Menu
{
	/// <summary>
	/// Row of the chart's indicator sheet for a recently used indicator: its name in the chart
	/// theme's menu label colour; tapping the row selects the indicator.
	/// </summary>
	public class ChartIndicatorSheetItemViewHolder : BaseRecyclerViewHolder<IChartRecentlyUsedIndicatorViewModel>
	{
		public ChartIndicatorSheetItemViewHolder(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IChartRecentlyUsedIndicatorViewModel>, IChartRecentlyUsedIndicatorViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindText(NameTextView, vm => vm.Name)
				.BindTextColorToPclColor(NameTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground)
				.BindClick(ItemView, vm => vm.SelectCommand);
		}

		private TextView NameTextView => FindViewById<TextView>(Resource.Id.itemNameTextView);
	}
}
