/*
 * Renders one chart option row: the option's Name as text and a switch bound two-way to
 * IsSelected. Toggling the switch writes into the view model, and changes to IsSelected move the
 * switch. The label uses the MenuLabelForeground_QuarterTransparent color of the chart color
 * configuration.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;

[Register("ctrader.ChartOptionsSheetItemView")]
public sealed class ChartOptionsSheetItemView : BindableConstraintView<ChartOptionsSheetItemView, IChartOptionSheetItemViewModel>
{
    public ChartOptionsSheetItemView(Context context) : base(context)
    {
    }

    public ChartOptionsSheetItemView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
    }

    protected override int LayoutId => Resource.Layout.view_chartoptionssheetitem;

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartOptionsSheetItemView, IChartOptionSheetItemViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        bindingSet.BindText(TextView, viewmodel => viewmodel.Name);
        // TwoWay mode is what pushes the user's toggle back to IsSelected. In the default mode the
        // switch would only reflect the view model.
        bindingSet.BindChecked(Switch, viewmodel => viewmodel.IsSelected, MvxBindingMode.TwoWay);

        bindingSet.BindTextColorToPclColor(TextView, viewmodel => viewmodel.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent);
    }

    TextView TextView => FindViewById<TextView>(Resource.Id.textView);
    /// <summary>
    /// The @ prefix is needed because the resource id is named switch, and switch is a C# keyword.
    /// </summary>
    SwitchCompat Switch => FindViewById<SwitchCompat>(Resource.Id.@switch);
}
