/*
 * Draws a plain price level line. The layout and default line style come from LineLevelViewBase,
 * and this subclass adds the bindings that push the level's price, its colour, the chart
 * background and the panel context into the price line view.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Chart.Targets;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.BindingContext;


namespace Mobile.Droid.miriNex.Views.Chart.Targets;

[Register("ctrader.LineLevelView")]
public class LineLevelView : LineLevelViewBase
{
    #region Constructors

    public LineLevelView(Context context)
        : base(context)
    {
    }

    public LineLevelView(Context context, IAttributeSet attributeSet)
        : base(context, attributeSet)
    {
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Base bindings are created first. The line then gets the level price, the level colour
    /// through the target-line colour converter, the chart background colour from the colours
    /// configuration, and the panel context, which is set to null when the binding is disposed.
    /// </summary>
    protected override void CreateBindings(MvxFluentBindingDescriptionSet<LineLevelViewBase, MobileLevelViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        bindingSet.BindOneWay(LineView, (v, value) => v.Price = value, vm => vm.LevelViewModel.Price)
            .BindProperty(LineView, v => v.Color, vm => vm.LevelViewModel.LevelColor, TargetLevelLineColorConverter.Instance)
            .BindOneWay(LineView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background)
            .BindOneWayNullifyOnDispose(LineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
    }

    #endregion
}
