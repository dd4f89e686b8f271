/*
 * Lets the user pick the chart plot type from five icons: bars, candlesticks, line, dots and area.
 * Each icon runs its own Set command through BindClickButIgnoreQuickClick. Each icon's tint is
 * bound through BindImageTint to the color configuration together with SelectedChartPlotType, and
 * each icon gets its own index. The sheet background follows the SheetPanelBackground color of the
 * configuration.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;

[Register("ctrader.ChartPlotTypeSheetView")]
public sealed class ChartPlotTypeSheetView : BindableConstraintView<ChartPlotTypeSheetView, IChartPlotTypeSheetViewModel>
{
    public ChartPlotTypeSheetView(Context context) : base(context)
    {
    }

    public ChartPlotTypeSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
    }

    public override InflatePriority InflatePriority => InflatePriority.Low;
    protected override int LayoutId => Resource.Layout.view_chartplottypesheet;

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartPlotTypeSheetView, IChartPlotTypeSheetViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // The icons get the indexes 0 to 4 in the order bars, candlesticks, line, dots, area.
        // BindImageTint receives each index together with SelectedChartPlotType. Changing or
        // reusing an index changes which icon that tint logic treats as which, even though the
        // click commands stay the same.
        bindingSet.BindClickButIgnoreQuickClick(BarsImageView, viewmodel => viewmodel.SetBarsCommand).BindImageTint(BarsImageView, 0, viewmodel => viewmodel.MainThreadChartColorsViewModel.Configuration, viewmodel => viewmodel.SelectedChartPlotType);
        bindingSet.BindClickButIgnoreQuickClick(CandleSticksImageView, viewmodel => viewmodel.SetCandleSticksCommand).BindImageTint(CandleSticksImageView, 1, viewmodel => viewmodel.MainThreadChartColorsViewModel.Configuration, viewmodel => viewmodel.SelectedChartPlotType);
        bindingSet.BindClickButIgnoreQuickClick(LineImageView, viewmodel => viewmodel.SetLineCommand).BindImageTint(LineImageView, 2, viewmodel => viewmodel.MainThreadChartColorsViewModel.Configuration, viewmodel => viewmodel.SelectedChartPlotType);
        bindingSet.BindClickButIgnoreQuickClick(DotsImageView, viewmodel => viewmodel.SetDotsCommand).BindImageTint(DotsImageView, 3, viewmodel => viewmodel.MainThreadChartColorsViewModel.Configuration, viewmodel => viewmodel.SelectedChartPlotType);
        bindingSet.BindClickButIgnoreQuickClick(AreaImageView, viewmodel => viewmodel.SetAreaCommand).BindImageTint(AreaImageView, 4, viewmodel => viewmodel.MainThreadChartColorsViewModel.Configuration, viewmodel => viewmodel.SelectedChartPlotType);

        // The background is bound separately from the icons, so it follows the configuration
        // whatever type is selected.
        bindingSet.BindBackgroundToPclColor(this, viewmodel => viewmodel.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
    }

    /// <summary>
    /// The five icon views are looked up by id on every access; they are not cached.
    /// </summary>
    ImageView BarsImageView => FindViewById<ImageView>(Resource.Id.barsImageView);
    ImageView CandleSticksImageView => FindViewById<ImageView>(Resource.Id.candlesticksImageView);
    ImageView LineImageView => FindViewById<ImageView>(Resource.Id.lineImageView);
    ImageView DotsImageView => FindViewById<ImageView>(Resource.Id.dotsImageView);
    ImageView AreaImageView => FindViewById<ImageView>(Resource.Id.areaImageView);
}
