/*
 * Line part of the composite target level, placed inside TargetLevelView's layout. Like the pivot
 * line, it binds the level price, uses the converted level colour for both line and background,
 * and attaches the panel context. It also draws its text in white on top of the default style.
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

[Register("ctrader.TargetLineLevelView")]
public sealed class TargetLineLevelView : LineLevelViewBase
{
    #region Constructors

    public TargetLineLevelView(Context context)
        : base(context)
    {
    }

    public TargetLineLevelView(Context context, IAttributeSet attributeSet)
        : base(context, attributeSet)
    {
    }

    #endregion

    #region Overrides

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<LineLevelViewBase, MobileLevelViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // The panel context binding is set to null on dispose, so the line stops using a panel
        // that is no longer bound. Both colours go through the same converter.
        bindingSet.BindOneWay(LineView, (v, value) => v.Price = value, vm => vm.LevelViewModel.Price)
            .BindProperty(LineView, v => v.Color, vm => vm.LevelViewModel.LevelColor, TargetLevelLineColorConverter.Instance)
            .BindProperty(LineView, v => v.BackgroundColor, vm => vm.LevelViewModel.LevelColor, TargetLevelLineColorConverter.Instance)
            .BindOneWayNullifyOnDispose(LineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
    }

    protected override void ApplyStyles()
    {
        base.ApplyStyles();

        // Applied after the base style pass, which rebuilds the line parameters, so the white font
        // is not overwritten.
        LineView.FontColor = Color.White;
    }

    #endregion
}
