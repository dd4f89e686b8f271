/*
 * Renders the footer item of the chart frame period flow list, made of an image and a divider. A
 * click on the image runs the view model's ClickCommand. The divider background and the image tint
 * both come from the chart color configuration, so they change whenever the view model exposes new
 * colors.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;

public sealed class ChartFramePeriodFooterView(Context context, IMvxLayoutInflaterHolder mvxLayoutInflaterHolder, object dataContext, ViewGroup parent)
    : BaseListItemView<ChartFramePeriodFooterView, IChartFramePeriodFooterViewModel>(context, mvxLayoutInflaterHolder, dataContext, parent, Resource.Layout.view_chartframeperiodfooter)
{
    protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartFramePeriodFooterView, IChartFramePeriodFooterViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // The click binding and the divider binding are chained in one fluent call. The tint color
        // goes through PclColorToAndroidColorConverter before it reaches the ImageView.
        bindingSet.BindClick(ImageView, viewmodel => viewmodel.ClickCommand).BindBackgroundToPclColor(Divider, viewmodel => viewmodel.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider)
            .BindImageTintFromColor(ImageView, viewmodel => viewmodel.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance);
    }

    /// <summary>
    /// Both child views are looked up by id in Content on every access; they are not cached.
    /// </summary>
    ImageView ImageView => Content.FindViewById<ImageView>(Resource.Id.imageView);
    View Divider => Content.FindViewById<View>(Resource.Id.dividerView);
}
