/*
 * Shows at most one chart tool sheet at a time over a tappable gray backdrop, driven by the view
 * model's SelectedSheet. CreateBindings hands each child sheet its own view model and binds
 * SelectedSheet both ways. Each change of SelectedSheet goes to UpdateVisibilityOfChildViews. That
 * method animates the switch only when the full-screen chart is the top entry of the back stack,
 * and otherwise switches with the layout transition turned off. Child views are looked up by id on
 * every access, with no caching.
 */
using System.Linq;
using Android.Animation;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Framework.Extension;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.Navigation;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;
using Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.FullScreenChart;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart
{
    [Register("mirinex.ChartSheetView")]
    public sealed class ChartSheetView : BindableView<ChartSheetView, IChartSheetViewModel>
    {
        private SelectedSheet _selectedSheet;

        public ChartSheetView(Context context) : base(context)
        {
        }

        public ChartSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Bound to the view model's SelectedSheet; the equality check skips the visibility update
        /// when the same value is set again.
        /// </summary>
        [UsedImplicitly]
        public SelectedSheet SelectedSheet
        {
            get { return _selectedSheet; }
            set
            {
                if (_selectedSheet == value)
                {
                    return;
                }

                _selectedSheet = value;
                UpdateVisibilityOfChildViews(value);
            }
        }

        protected override int LayoutId
        {
            get { return Resource.Layout.ChartSheetView; }
        }

        /// <summary>
        /// Each child sheet gets its matching sub view model as its data context, so the sheets
        /// bind on their own. A tap on the gray backdrop runs HideCommand.
        /// </summary>
        protected override void CreateBindings(
            MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<ChartSheetView, IChartSheetViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            bindingSet
                .BindDataContext(vm => vm.ChartSymbolTradeSheetViewModel, ChartSymbolTradeSheetView)
                .BindDataContext(vm => vm.ChartTargetSheetViewModel, ChartTargetSheetView)
                .BindDataContext(vm => vm.ChartPlotTypeSheetViewModel, ChartPlotTypeSheetView)
                .BindDataContext(vm => vm.ChartFramePeriodSheetViewModel, ChartFramePeriodSheetView)
                .BindDataContext(vm => vm.ChartDrawingsSheetViewModel, ChartDrawingsSheetView)
                .BindDataContext(vm => vm.ChartOptionsSheetViewModel, ChartOptionsSheetView)
                .BindDataContext(vm => vm.ChartIndicatorSheetViewModel, ChartIndicatorSheetView);

            bindingSet.BindProperty(this, v => v.SelectedSheet, vm => vm.SelectedSheet);
            bindingSet.BindClick(TransparentGrayArea, vm => vm.HideCommand);

            bindingSet.BindBackgroundToPclColor(BottomHorizontalDivider,
                vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);
        }

        /// <summary>
        /// The update is skipped if any child view cannot be found, such as before the layout has
        /// been inflated.
        /// </summary>
        private void UpdateVisibilityOfChildViews(SelectedSheet selectedSheet)
        {
            if (ChartSymbolTradeSheetView == null || ChartTargetSheetView == null || ChartPlotTypeSheetView == null ||
                TransparentGrayArea == null || ChartFramePeriodSheetView == null || ChartOptionsSheetView == null ||
                BottomHorizontalDivider == null || ChartIndicatorSheetView == null || ChartDrawingsSheetView == null ||
                ConstraintLayout == null)
            {
                return;
            }

            // The last back stack entry is the topmost one. An empty stack gives null from
            // LastOrDefault, the ?. turns that into a false comparison, and the switch then runs
            // without animation.
            bool isFullScreenChartOnTop = Core.Framework.Extension.Application.Resolver.Instance.Resolve<IUIThreadBackStack>().BackStack.LastOrDefault()
                ?.ViewModelType == typeof(FullScreenChartViewModel);
            if (isFullScreenChartOnTop)
            {
                SetVisibilityOfSheets(selectedSheet);
            }
            else
            {
                SetVisibilityOfSheetsWithoutAnimation(selectedSheet);
            }
        }

        /// <summary>
        /// The ConstraintLayout's LayoutTransition is removed for the duration of the visibility
        /// change so nothing animates, then the original transition (possibly null) is put back.
        /// </summary>
        private void SetVisibilityOfSheetsWithoutAnimation(SelectedSheet selectedSheet)
        {
            LayoutTransition original = ((ViewGroup)ConstraintLayout).LayoutTransition;
            ((ViewGroup)ConstraintLayout).LayoutTransition = null;
            SetVisibilityOfSheets(selectedSheet);
            ((ViewGroup)ConstraintLayout).LayoutTransition = original;
        }

        /// <summary>
        /// Calls InflateOnDemand on the selected sheet before any visibility is set. Then exactly
        /// the matching sheet is made visible and all other sheets are hidden. For example,
        /// Drawings leaves only ChartDrawingsSheetView shown, together with the backdrop and
        /// divider, while None hides every sheet, the backdrop and the divider.
        /// </summary>
        private void SetVisibilityOfSheets(SelectedSheet selectedSheet)
        {
            GetViewByKind(selectedSheet)?.InflateOnDemand();

            ChartSymbolTradeSheetView.Visibility = (selectedSheet == SelectedSheet.QuickTrade).ToViewState();
            ChartTargetSheetView.Visibility = (selectedSheet == SelectedSheet.TargetActionSheet).ToViewState();
            ChartPlotTypeSheetView.Visibility = (selectedSheet == SelectedSheet.ChartPlotType).ToViewState();
            ChartFramePeriodSheetView.Visibility = (selectedSheet == SelectedSheet.ChartFramePeriod).ToViewState();
            ChartOptionsSheetView.Visibility = (selectedSheet == SelectedSheet.Options).ToViewState();
            ChartDrawingsSheetView.Visibility = (selectedSheet == SelectedSheet.Drawings).ToViewState();
            ChartIndicatorSheetView.Visibility = (selectedSheet == SelectedSheet.Indicators).ToViewState();
            TransparentGrayArea.Visibility = (selectedSheet != SelectedSheet.None).ToViewState();
            BottomHorizontalDivider.Visibility = (selectedSheet != SelectedSheet.None).ToViewState();
        }

        /// <summary>
        /// Maps a SelectedSheet value to its sheet view; None and any value not listed return null,
        /// so the caller's ?. skips InflateOnDemand.
        /// </summary>
        private IInflateOnDemand GetViewByKind(SelectedSheet selectedSheet)
        {
            switch (selectedSheet)
            {
                case SelectedSheet.QuickTrade:
                    return ChartSymbolTradeSheetView;
                case SelectedSheet.TargetActionSheet:
                    return ChartTargetSheetView;
                case SelectedSheet.ChartPlotType:
                    return ChartPlotTypeSheetView;
                case SelectedSheet.ChartFramePeriod:
                    return ChartFramePeriodSheetView;
                case SelectedSheet.Options:
                    return ChartOptionsSheetView;
                case SelectedSheet.Indicators:
                    return ChartIndicatorSheetView;
                case SelectedSheet.Drawings:
                    return ChartDrawingsSheetView;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Each of these properties calls FindViewById on every access, so a caller can get null
        /// while the layout is missing.
        /// </summary>
        private ChartSymbolTradeSheetView ChartSymbolTradeSheetView => FindViewById<ChartSymbolTradeSheetView>(Resource.Id.chartSymbolTradeSheetView);
        private ChartTargetSheetView ChartTargetSheetView => FindViewById<ChartTargetSheetView>(Resource.Id.chartTargetSheetView);
        private ChartPlotTypeSheetView ChartPlotTypeSheetView => FindViewById<ChartPlotTypeSheetView>(Resource.Id.chartPlotTypeSheetView);
        private ChartFramePeriodSheetView ChartFramePeriodSheetView => FindViewById<ChartFramePeriodSheetView>(Resource.Id.chartFramePeriodSheetView);
        private ChartDrawingsSheetView ChartDrawingsSheetView => FindViewById<ChartDrawingsSheetView>(Resource.Id.chartDrawingsSheetView);
        private ChartOptionsSheetView ChartOptionsSheetView => FindViewById<ChartOptionsSheetView>(Resource.Id.chartOptionsSheetView);
        private ChartIndicatorSheetView ChartIndicatorSheetView => FindViewById<ChartIndicatorSheetView>(Resource.Id.chartIndicatorSheetView);
        private View TransparentGrayArea => FindViewById<View>(Resource.Id.transparentGrayArea);
        private View BottomHorizontalDivider => FindViewById<View>(Resource.Id.bottomHorizontalDivider);
        private AndroidX.ConstraintLayout.Widget.ConstraintLayout ConstraintLayout => FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.toolsSheetsConstraintLayout);
    }
}
