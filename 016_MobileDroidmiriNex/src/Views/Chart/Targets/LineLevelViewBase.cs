/*
 * Shared base for the level line views. It inflates the line-level layout, exposes the price line
 * view inside it, and gives that line a transparent default style whenever styles are applied;
 * subclasses add their own bindings and style tweaks.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Mobile.ViewModels.Chart.Targets;
using Mobile.Droid.miriNex.Views.Chart.Axises.Y;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Chart.Targets;

public class LineLevelViewBase : BindableConstraintView<LineLevelViewBase, MobileLevelViewModel>
{
    #region Fields

    protected override int LayoutId { get; } = Resource.Layout.view_line_level;

    #endregion

    #region Constructors

    public LineLevelViewBase(Context context)
        : base(context)
    {
    }

    public LineLevelViewBase(Context context, IAttributeSet attributeSet)
        : base(context, attributeSet)
    {
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Found by id in the inflated layout on every access, so it can only be used after the layout
    /// exists.
    /// </summary>
    protected PriceLineView LineView => FindViewById<PriceLineView>(Resource.Id.view_line_level_line);

    protected override void ApplyStyles()
    {
        base.ApplyStyles();
        float numberForDefaultLineWidth = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();

        // The line parameters are rebuilt on each style pass, so subclasses must call this base
        // method before their own style changes or those changes could be lost.
        LineView.LineParameters = new LineParameters(Color.Transparent, numberForDefaultLineWidth, 6);
    }

    #endregion
}
