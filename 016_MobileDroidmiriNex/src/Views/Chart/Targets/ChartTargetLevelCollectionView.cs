/*
 * Builds one child view per level view model in a layered items control. The view type is chosen
 * by the view model's runtime type, and the view model is handed to the new view as its data
 * context.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Mobile.ViewModels.Chart.Targets;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Chart.Targets;

#nullable enable
[global::Android.Runtime.Register("ctrader.ChartTargetLevelCollectionView")]
public class ChartTargetLevelCollectionView : LayeredItemsControl<MobileLevelViewModel>
{
    public ChartTargetLevelCollectionView(Context context, IAttributeSet attrs)
        : base(context, attrs)
    {
    }

    /// <summary>
    /// Arms are tested in order. A target view model gets a TargetLevelView and a pivot one gets a
    /// PivotLineLevelView. Any other value, including null, reaches the discard arm and gets a
    /// plain LineLevelView.
    /// </summary>
    protected override View? CreateViewByViewModel(MobileLevelViewModel viewModel) =>
        viewModel switch
        {
            TargetLevelViewModel targetLevelViewModel => new TargetLevelView(Context)
            {
                DataContext = targetLevelViewModel,
            },
            PivotLevelViewModel pivotLevelViewModel => new PivotLineLevelView(Context)
            {
                DataContext = pivotLevelViewModel,
            },
            _ => new LineLevelView(Context)
            {
                DataContext = viewModel,
            }
        };
}
