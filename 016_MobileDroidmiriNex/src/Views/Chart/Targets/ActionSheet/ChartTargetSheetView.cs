/*
 * Shows the chart target action sheet, made of header texts, two icon buttons and an embedded
 * target trade view. All of them are bound to the content view model nested inside the sheet view
 * model. ApplyStyles tints only the settings button with a fixed resource color. CreateBindings
 * wires both buttons to the details and settings commands, fills the three text rows and gives the
 * trade view its own view model.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.ViewModels.Targets.Trade;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Targets.ActionSheet;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet
{
	[Register("mirinex.ChartTargetSheetView")]
	public sealed class ChartTargetSheetView : BindableView<ChartTargetSheetView, IChartTargetSheetViewModel>
	{
		public ChartTargetSheetView(Context context) : base(context)
		{
		}

		public ChartTargetSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

		public override InflatePriority InflatePriority => InflatePriority.High;

		/// <summary>
		/// Views are looked up by id on every access, so these ids must exist in
		/// chart_target_sheet_layout.
		/// </summary>
		private TextView TargetTermTextView => FindViewById<TextView>(Resource.Id.targetTerm);
		private TextView SymbolNameAndTargetPriceTextView => FindViewById<TextView>(Resource.Id.symbolNameAndTargetPrice);
		private TextView UserDateTimeTextView => FindViewById<TextView>(Resource.Id.userDateTime);
		private ImageButton ShowDetailsImageButton => FindViewById<ImageButton>(Resource.Id.showDetails);
		private ImageButton ShowSettingsImageButton => FindViewById<ImageButton>(Resource.Id.showSettings);
		private TargetTradeView TargetTradeView => FindViewById<TargetTradeView>(Resource.Id.targetTradeView);
		
		protected override int LayoutId => Resource.Layout.chart_target_sheet_layout;

		protected override void ApplyStyles()
		{
			// With SrcIn, the icon keeps its shape while its visible pixels are replaced by the
			// resource color; the details button gets no such filter.
			var porterDuffColorFilter = new PorterDuffColorFilter(Resource.Color.orange_300.ColorFromResourceId(), PorterDuff.Mode.SrcIn);
			ShowSettingsImageButton.SetColorFilter(porterDuffColorFilter);
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartTargetSheetView, IChartTargetSheetViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Every binding path passes through TargetActionSheetContentViewModel, and the target
			// trade view gets that object's TradeViewModel as its own binding context rather than
			// the sheet view model.
			bindingSet
				.BindClick(ShowDetailsImageButton, vm => vm.TargetActionSheetContentViewModel.ShowDetailsCommand)
				.BindClick(ShowSettingsImageButton, vm => vm.TargetActionSheetContentViewModel.ShowSettingsCommand)
				.BindText(TargetTermTextView, vm => vm.TargetActionSheetContentViewModel.TargetTermString)
				.BindText(SymbolNameAndTargetPriceTextView, vm => vm.TargetActionSheetContentViewModel.SymbolNameAndTargetPrice)
				.BindText(UserDateTimeTextView, vm => vm.TargetActionSheetContentViewModel.UserDateTimeString)
				.BindDataContext<ChartTargetSheetView, IChartTargetSheetViewModel, ITargetTradeViewModel, ITargetTradeViewModel>(TargetTradeView, vm => vm.TargetActionSheetContentViewModel.TradeViewModel);
		}
	}
}
