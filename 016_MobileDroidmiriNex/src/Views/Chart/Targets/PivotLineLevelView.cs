/*
 * Draws a pivot level line. It shares the base layout and default line style and binds price,
 * colour and panel context as the plain line view does. It differs in taking its background from
 * the level colour instead of the chart background, and in drawing its text in white.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Chart.Targets;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.BindingContext;


namespace Mobile.Droid.miriNex.Views.Chart.Targets;

[Register("ctrader.PivotLineLevelView")]
public class PivotLineLevelView : LineLevelViewBase
{
    #region Constructors

    public PivotLineLevelView(Context context)
        : base(context)
    {
    }

    public PivotLineLevelView(Context context, IAttributeSet attributeSet)
        : base(context, attributeSet)
    {
    }

    #endregion

    #region Overrides

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<LineLevelViewBase, MobileLevelViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // Color and BackgroundColor both come from LevelColor through the same converter, so line
        // and background always get the same colour. The panel context is cleared when the binding
        // is disposed.
        bindingSet.BindOneWay(LineView, (v, value) => v.Price = value, vm => vm.LevelViewModel.Price)
            .BindProperty(LineView, v => v.Color, vm => vm.LevelViewModel.LevelColor, TargetLevelLineColorConverter.Instance)
            .BindProperty(LineView, v => v.BackgroundColor, vm => vm.LevelViewModel.LevelColor, TargetLevelLineColorConverter.Instance)
            .BindOneWayNullifyOnDispose(LineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
    }

    protected override void ApplyStyles()
    {
        base.ApplyStyles();

        // Set after the base call, so the white font is applied on top of the freshly rebuilt
        // default line parameters.
        LineView.FontColor = Color.White;
    }
    #endregion
}
