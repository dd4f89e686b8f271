/*
 * Composite view for one target level. It inflates a layout holding a target line and a details
 * box. The whole view model is passed down to the line. The details box is fed the panel context,
 * level type, price, pips text and the command that opens the action sheet.
 */
using Android.Content;
using Android.Util;
using Mobile.ViewModels.Chart.Targets;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Targets;

public class TargetLevelView : BindableConstraintView<TargetLevelView, TargetLevelViewModel>
{
    #region Fields

    protected override int LayoutId { get; } = Resource.Layout.view_target_level;
    #endregion

    #region Constructors

    public TargetLevelView(Context context)
        : base(context)
    {
    }

    public TargetLevelView(Context context, IAttributeSet attributeSet)
        : base(context, attributeSet)
    {
    }

    #endregion

    #region Overrides

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<TargetLevelView, TargetLevelViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // The line receives this same TargetLevelViewModel as its data context and resolves its
        // own bindings against it. The details box uses the level type for its fill colour, the
        // price for its vertical position, and the command when its box is tapped. Its panel
        // context is set to null on dispose, which makes its setter detach the transformation
        // listener.
        bindingSet.BindDataContext(TargetLineLevelView, vm => vm)
            .BindOneWayNullifyOnDispose(TargetLineDetailsView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
            .BindOneWay(TargetLineDetailsView, (v, value) => v.LevelType = value, vm => vm.LevelViewModel.LevelType)
            .BindOneWay(TargetLineDetailsView, (v, value) => v.Price = value, vm => vm.LevelViewModel.Price)
            .BindOneWay(TargetLineDetailsView, (v, value) => v.Pips = value, vm => vm.PipsWithTitle)
            .BindOneWay(TargetLineDetailsView, (v, value) => v.SelectCommand = value, vm => vm.ShowActionSheetCommand);
    }

    #endregion
    
    /// <summary>
    /// Both child views are looked up by id in the inflated layout on every access.
    /// </summary>
    private TargetLineLevelView TargetLineLevelView => FindViewById<TargetLineLevelView>(Resource.Id.view_target_level_line);
    private TargetLineDetailsView TargetLineDetailsView => FindViewById<TargetLineDetailsView>(Resource.Id.view_target_level_details);
    
}
