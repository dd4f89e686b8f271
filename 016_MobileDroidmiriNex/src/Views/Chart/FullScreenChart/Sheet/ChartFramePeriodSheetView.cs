/*
 * Hosts the chart frame period sheet, which is a flow layout filled from the view model's Items.
 * Each item's view is chosen by the type of its view model. A favorite period view model gets a
 * FavoriteChartFramePeriodView, the footer view model gets a ChartFramePeriodFooterView, and any
 * other type throws. The sheet background follows the SheetPanelBackground color of the chart
 * color configuration.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;

/// <summary>
/// The Register name lets Android layout XML and Java refer to this view by that name.
/// </summary>
[Register("ctrader.ChartFramePeriodSheetView")]
public sealed class ChartFramePeriodSheetView : BindableConstraintView<ChartFramePeriodSheetView, IChartFramePeriodSheetViewModel>
{
    public ChartFramePeriodSheetView(Context context) : base(context)
    {
    }

    public ChartFramePeriodSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
    }

    public override InflatePriority InflatePriority => InflatePriority.Low;
    protected override int LayoutId => Resource.Layout.view_chartframeperiodsheet;

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartFramePeriodSheetView, IChartFramePeriodSheetViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        ((BindableFlowLayoutAdapter)BindableFlowLayout.Adapter).SetFuncAsViewFactory((Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) =>
            dataContext switch
            {
                IFavoriteChartFramePeriodViewModel _ => new FavoriteChartFramePeriodView(context, layoutInflaterHolder, dataContext, parent),
                IChartFramePeriodFooterViewModel _ => new ChartFramePeriodFooterView(context, layoutInflaterHolder, dataContext, parent),
                _ => throw new InvalidOperationException()
            });

        bindingSet.BindProperty(BindableFlowLayout, view => view.ItemsSource, viewmodel => viewmodel.Items);

        bindingSet.BindBackgroundToPclColor(this, viewmodel => viewmodel.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
    }

    /// <summary>
    /// Looked up by id on every access.
    /// </summary>
    BindableFlowLayout BindableFlowLayout => FindViewById<BindableFlowLayout>(Resource.Id.flowView);
}
