/*
 * Shows the chart indicator sheet, which holds a recycler list of recently used indicators with
 * its title and divider, a search field with an icon, and an edit icon. The list, the title and
 * the divider are shown or hidden together through IsRecentlyUsedIndicatorsVisible. A tap on
 * either search element runs Search, and a tap on the edit icon runs Edit. Colors come from the
 * chart color configuration, and the title and search hint texts are set in Localize. Making the
 * sheet visible through this type scrolls the list back to its first item.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Menu;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.IndicatorList.Menu;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;

[Register("ctrader.ChartIndicatorSheetView")]
public class ChartIndicatorSheetView : BindableConstraintView<ChartIndicatorSheetView, IChartIndicatorSheetViewModel>
{
    public ChartIndicatorSheetView(Context context) : base(context)
    {
    }

    public ChartIndicatorSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
    }

    public override InflatePriority InflatePriority => InflatePriority.Low;
    protected override int LayoutId => Resource.Layout.view_chartindicatorssheet;
    /// <summary>
    /// This property hides View.Visibility with a setter only. The scroll reset runs only when the
    /// value is assigned through a ChartIndicatorSheetView reference. Setting it through a View
    /// reference goes straight to the base setter and skips the reset.
    /// </summary>
    public new ViewStates Visibility
    {
        set
        {
            base.Visibility = value;

            // The null-conditional call means nothing is scrolled when the recycler view cannot be
            // found.
            if (value == ViewStates.Visible)
                RecentlyUsedItemsView?.ScrollToPosition(0);
        }
    }

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartIndicatorSheetView, IChartIndicatorSheetViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // The holder creator is set before the items source binding, so rows are built with
        // ChartIndicatorSheetItemViewHolder from the first binding on.
        RecentlyUsedItemsView.SetViewHolderCreator((itemView, context) => new ChartIndicatorSheetItemViewHolder(itemView, context));

        bindingSet.BindItemsSource(RecentlyUsedItemsView, viewmodel => viewmodel.RecentlyUsedIndicators);
        // The same flag drives these three bindings, so the list, divider and title always appear
        // or disappear together.
        bindingSet.BindVisibility(RecentlyUsedItemsView, viewmodel => viewmodel.IsRecentlyUsedIndicatorsVisible);
        bindingSet.BindVisibility(DividerView, viewmodel => viewmodel.IsRecentlyUsedIndicatorsVisible);
        bindingSet.BindVisibility(TitleTextView, viewmodel => viewmodel.IsRecentlyUsedIndicatorsVisible);

        // The text and the icon both run the same Search command, so either one opens the search.
        bindingSet.BindClick(SearchText, viewmodel => viewmodel.Search);
        bindingSet.BindClick(SearchImage, viewmodel => viewmodel.Search);
        bindingSet.BindClick(EditImageView, viewmodel => viewmodel.Edit);

        bindingSet.BindBackgroundToPclColor(this, viewmodel => viewmodel.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
        bindingSet.BindBackgroundToPclColor(DividerView, viewmodel => viewmodel.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);
        bindingSet.BindTextColorToPclColor(TitleTextView, viewmodel => viewmodel.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground);
        bindingSet.BindTextColorToPclColor(SearchText, viewmodel => viewmodel.MainThreadChartColorsViewModel.Configuration.HintTextColor);
        bindingSet.BindImageTintFromColor(SearchImage, viewmodel => viewmodel.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance);
    }

    /// <summary>
    /// The base localization runs first. After that, the title and search hint get fixed localized
    /// texts; they are not bound to the view model.
    /// </summary>
    protected override void Localize()
    {
        base.Localize();

        TitleTextView.Text = LocalizedStrings.MobileStrings.RecentlyUsed;
        SearchText.Text = LocalizedStrings.MobileStrings.TypeIndicatorNameLikeSmaOrRsi;
    }

    /// <summary>
    /// Each child view is looked up by id on every access.
    /// </summary>
    TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);
    DecoratedRecyclerView RecentlyUsedItemsView => FindViewById<DecoratedRecyclerView>(Resource.Id.recentlyUsedItemsView);
    TextView SearchText => FindViewById<TextView>(Resource.Id.searchTextView);
    ImageView SearchImage => FindViewById<ImageView>(Resource.Id.searchImageView);
    View DividerView => FindViewById<View>(Resource.Id.dividerView);
    ImageView EditImageView => FindViewById<ImageView>(Resource.Id.editImageView);
}
