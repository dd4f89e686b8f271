/*
 * Displays the chart options bottom sheet, a constraint layout inflated from a layout resource.
 * Each of its ten option rows gets its own item view model as data context, and the sheet also
 * holds a divider and a tutorial link. CreateBindings ties row contexts, the visibility of the
 * targets, positions and orders rows, and every color to the sheet view model. The colors come
 * from its MainThreadChartColorsViewModel configuration. Localize sets the tutorial link's text,
 * and the link's click runs ShowTutorialCommand through BindClickButIgnoreQuickClick.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
	[Register("mirinex.ChartOptionsSheetView")]
	public sealed class ChartOptionsSheetView : BindableConstraintView<ChartOptionsSheetView, IChartOptionsSheetViewModel>
	{
		public ChartOptionsSheetView(Context context) : base(context)
		{
		}

		public ChartOptionsSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		public override InflatePriority InflatePriority => InflatePriority.High;

		/// <summary>
		/// Each accessor is expression-bodied, so every read calls FindViewById again; a row id
		/// missing from the inflated layout yields null at binding time.
		/// </summary>
		private ChartOptionsSheetItemView AskOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.chartOptionAsk);
		private ChartOptionsSheetItemView BidOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.chartOptionBid);
		private ChartOptionsSheetItemView PositionsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.chartOptionPositions);
		private ChartOptionsSheetItemView OrdersOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.chartOptionOrders);
		private ChartOptionsSheetItemView GridOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.chartOptionGrid);
		private ChartOptionsSheetItemView PeriodSeparatorsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.chartOptionPeriodSeparators);
		private ChartOptionsSheetItemView TickVolumeOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.chartOptionChartTickVolume);
		private ChartOptionsSheetItemView IndicatorTitlesOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.chartOptionIndicatorTitles);
		private ChartOptionsSheetItemView TargetsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.chartOptionTargets);
		private ChartOptionsSheetItemView DarkThemeOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.chartOptionDarkTheme);
		private View HorizontalDivider => FindViewById(Resource.Id.horizontalDivider);
		private ClickableArea TutorialClickableArea => FindViewById<ClickableArea>(Resource.Id.tutorialClickableArea);
		
		/// <summary>
		/// Layout resource inflated for this view; it must contain every id looked up by the
		/// accessors above.
		/// </summary>
		protected override int LayoutId => Resource.Layout.chart_options_sheet_layout;

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartOptionsSheetView, IChartOptionsSheetViewModel> bindingSet)
		{
			// Base bindings are created first, and this sheet's own bindings are then added to the
			// same set.
			base.CreateBindings(bindingSet);
			
			// The sheet's own background follows the configuration's SheetPanelBackground color,
			// while the divider further down uses SheetPanelDivider.
			bindingSet.BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);

			// Each row view receives its own option view model as binding context, so the row's
			// internal bindings resolve against that option rather than the whole sheet. Positions
			// and orders share one visibility flag, so they show or hide together, while targets
			// has a separate flag. Rows without a visibility binding stay as the layout declares
			// them.
			bindingSet
				.BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(AskOption, vm => vm.AskOption)
				.BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(BidOption, vm => vm.BidOption)
				.BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(PositionsOption, vm => vm.PositionsOption)
				.BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(OrdersOption, vm => vm.OrdersOption)
				.BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(GridOption, vm => vm.GridOption)
				.BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(PeriodSeparatorsOption, vm => vm.PeriodSeparatorsOption)
				.BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(TickVolumeOption, vm => vm.TickVolumeOption)
				.BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(IndicatorTitlesOption, vm => vm.IndicatorTitlesOption)
				.BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(TargetsOption, vm => vm.TargetsOption)
				.BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(DarkThemeOption, vm => vm.DarkThemeOption)
				.BindVisibility(TargetsOption, vm => vm.IsTargetsOptionEnabled)
				.BindVisibility(PositionsOption, vm => vm.ArePositionsAndOrdersOptionsEnabled)
				.BindVisibility(OrdersOption, vm => vm.ArePositionsAndOrdersOptionsEnabled)
				.BindBackgroundToPclColor(HorizontalDivider, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);
			
			// The tutorial link's text and icon tint take two different configuration colors,
			// MenuLabelForeground and ToolsPanelTint, each passed through
			// PclColorToAndroidColorConverter before it is set.
			bindingSet
				.BindProperty(TutorialClickableArea, v => v.TextColor, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground, PclColorToAndroidColorConverter.Instance)
				.BindProperty(TutorialClickableArea, v => v.ImageTintColor, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance)
				.BindClickButIgnoreQuickClick(TutorialClickableArea, vm => vm.ShowTutorialCommand);
		}

		/// <summary>
		/// Runs base localization before setting the tutorial text, which is the only string this
		/// view assigns itself.
		/// </summary>
		protected override void Localize()
		{
			base.Localize();
			TutorialClickableArea.Text = LocalizedStrings.MobileStrings.ChartPanelTips;
		}
	}
}
