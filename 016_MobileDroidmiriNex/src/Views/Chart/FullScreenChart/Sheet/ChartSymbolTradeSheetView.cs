/*
 * Hosts a symbol trade view inside a chart sheet. The view is inflated from
 * chart_symbol_trade_sheet_layout and receives the sheet view model's SymbolTradeWithInfoViewModel
 * as its binding context.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Symbols.Trade;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Symbols.Trade;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
	[Register("mirinex.ChartSymbolTradeSheetView")]
	public sealed class ChartSymbolTradeSheetView : BindableView<ChartSymbolTradeSheetView, IChartSymbolTradeSheetViewModel>
	{
		public ChartSymbolTradeSheetView(Context context) : base(context)
		{
		}

		public ChartSymbolTradeSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

		public override InflatePriority InflatePriority => InflatePriority.High;

		/// <summary>
		/// Looked up by id on each access, so the id must exist in the inflated layout.
		/// </summary>
		private SymbolTradeView SymbolTradeView => FindViewById<SymbolTradeView>(Resource.Id.chartSymbolTradeView);
		
		protected override int LayoutId => Resource.Layout.chart_symbol_trade_sheet_layout;

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartSymbolTradeSheetView, IChartSymbolTradeSheetViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// All trade bindings live inside SymbolTradeView; this sheet only hands it
			// SymbolTradeWithInfoViewModel, so swapping that object changes what the embedded view
			// binds to.
			bindingSet.BindDataContext<ChartSymbolTradeSheetView, IChartSymbolTradeSheetViewModel, ISymbolTradeWithInfoViewModel, ISymbolTradeWithInfoViewModel>(SymbolTradeView, vm => vm.SymbolTradeWithInfoViewModel);
		}
	}
}
