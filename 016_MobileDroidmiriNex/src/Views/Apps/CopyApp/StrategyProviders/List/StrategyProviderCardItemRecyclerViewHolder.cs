/*
 * Defines the card row in the strategy provider list. It finds its child views by resource id,
 * sets fixed label texts once in Localize, then binds those views to an
 * IStrategyProviderListItemViewModel in CreateBindings. Most values come from the item's
 * MainDetailsViewModel. The ROI label, ROI value and chart data come from its RoiChartViewModel.
 * The deleted-state overlay is handed the whole item view model as its data context.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.Roi;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Extensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using AppCompatImageButton = AndroidX.AppCompat.Widget.AppCompatImageButton;
using MobileStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List;

/// <summary>
/// Card holder for one strategy provider. Each view property below is expression-bodied, so every
/// read calls FindViewById again rather than caching the view.
/// </summary>
public class
    StrategyProviderCardItemRecyclerViewHolder : BaseRecyclerViewHolder<IStrategyProviderListItemViewModel>
{
    #region Views

    /// <summary>
    /// Only one of these two badges shows at a time: Live is bound visible when IsLive is true, and
    /// Demo is bound with inverted visibility to the same flag.
    /// </summary>
    private TextView DemoAccountTypeTextView => FindViewById<TextView>(Resource.Id.DemoAccountTypeTextView);
    private TextView LiveAccountTypeTextView => FindViewById<TextView>(Resource.Id.LiveAccountTypeTextView);

    private TextView StrategyNameTextView => FindViewById<TextView>(Resource.Id.StrategyNameTextView);


    private TextView FreeLabelTextView => FindViewById<TextView>(Resource.Id.FreeLabelTextView);

    private TextView MinInvLabelTextView => FindViewById<TextView>(Resource.Id.MinInvLabelTextView);
    private TextView MinInvCurrencyTextView => FindViewById<TextView>(Resource.Id.MinInvCurrencyTextView);
    private TextView MinInvValueTextView => FindViewById<TextView>(Resource.Id.MinInvValueTextView);

    private TextView ManagementFeeLabelTextView => FindViewById<TextView>(Resource.Id.ManagementFeeLabelTextView);
    private TextView ManagementFeeValueTextView => FindViewById<TextView>(Resource.Id.ManagementFeeValueTextView);

    private TextView PerformanceFeeLabelTextView => FindViewById<TextView>(Resource.Id.PerformanceFeeLabelTextView);
    private TextView PerformanceFeeValueTextView => FindViewById<TextView>(Resource.Id.PerformanceFeeValueTextView);

    private TextView VolumeLabelTextView => FindViewById<TextView>(Resource.Id.VolumeLabelTextView);
    private TextView VolumeValueTextView => FindViewById<TextView>(Resource.Id.VolumeValueTextView);

    /// <summary>
    /// Custom chart view whose Rois and IsLive properties are set through bindings, not through
    /// text.
    /// </summary>
    private RoiChartCanvasView RoiChartCanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.RoiChartCanvasView);

    private AppCompatImageButton ToggleIsFavoriteStatusImageButton =>
        FindViewById<AppCompatImageButton>(Resource.Id.ToggleIsFavoriteStatusImageButton);

    private AppCompatImageButton ShareImageView =>
        FindViewById<AppCompatImageButton>(Resource.Id.ShareImageView);

    private TextView AvatarTextView => FindViewById<TextView>(Resource.Id.AvatarTextView);
    private TextView UserNicknameTextView => FindViewById<TextView>(Resource.Id.UserNicknameTextView);

    private TextView AllTimeTwroiLabelTextView => FindViewById<TextView>(Resource.Id.AllTimeTwroiLabelTextView);
    private TextView AllTimeTwroiValueTextView => FindViewById<TextView>(Resource.Id.AllTimeTwroiValueTextView);

    private TextView RoiLabelTextView => FindViewById<TextView>(Resource.Id.RoiLabelTextView);
    private TextView RoiValueTextView => FindViewById<TextView>(Resource.Id.RoiValueTextView);

    private ConstraintLayout VolumeLayout => FindViewById<ConstraintLayout>(Resource.Id.VolumeLayout);
    private ConstraintLayout PerformanceFeeLayout => FindViewById<ConstraintLayout>(Resource.Id.PerformanceFeeLayout);

    /// <summary>
    /// Two separate touch areas that both run ShowDetailsCommand, so tapping either side of the
    /// card opens the same details.
    /// </summary>
    private View StartClickableArea => FindViewById<View>(Resource.Id.StartClickableArea);
    private View EndClickableArea => FindViewById<View>(Resource.Id.EndClickableArea);

    /// <summary>
    /// Overlay bound to the entire item view model rather than one property, so it reads its own
    /// state from the item.
    /// </summary>
    private StrategyProviderListItemDeletedOverlay DeletedOverlay =>
        FindViewById<StrategyProviderListItemDeletedOverlay>(Resource.Id.StrategyProviderListItemDeletedOverlay);

    #endregion

    public StrategyProviderCardItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
    }

    /// <summary>
    /// Calls the base implementation first, then fills the static labels. The fee, volume, minimum
    /// investment and account-type labels are string literals here, while the all-time ROI and Free
    /// labels come from MobileStrings.
    /// </summary>
    protected override void Localize(View view)
    {
        base.Localize(view);

        AllTimeTwroiLabelTextView.Text = MobileStrings.Copy_AllTimeROI;
        ManagementFeeLabelTextView.Text = "M:";
        PerformanceFeeLabelTextView.Text = "P:";
        VolumeLabelTextView.Text = "V:";
        MinInvLabelTextView.Text = "Min. Inv.:";
        FreeLabelTextView.Text = MobileStrings.StrategyProviderRecyclerViewHolder_Free;
        DemoAccountTypeTextView.Text = "Demo";
        LiveAccountTypeTextView.Text = "Live";
    }

    /// <summary>
    /// Sets up every binding on the passed set. It does not call base.CreateBindings, unlike the
    /// footer holder.
    /// </summary>
    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IStrategyProviderListItemViewModel>, IStrategyProviderListItemViewModel> bindingSet)
    {
        // With IsFree true, the Free label shows and the management fee, volume and performance
        // fee parts are hidden. With IsFree false, the opposite holds. Fee values use the "0.00%"
        // format, which in .NET scales by 100, so 0.025 would read 2.50%. The volume text gets a
        // "$" plus a non-breaking space, so "12.5" becomes "$ 12.5" without a line break after the
        // sign. Text and colour for both ROI values are bound from the same source value, passed
        // through EquityToColorConverter for the colour.
        bindingSet
            .BindVisibility(LiveAccountTypeTextView, vm => vm.MainDetailsViewModel.IsLive)
            .BindInvertedVisibility(DemoAccountTypeTextView, vm => vm.MainDetailsViewModel.IsLive)
            .BindText(StrategyNameTextView, vm => vm.MainDetailsViewModel.StrategyProviderName)
            .BindClick(ShareImageView, vm => vm.ShareCommand)
            .BindClick(ToggleIsFavoriteStatusImageButton, vm => vm.ToggleIsFavoriteStatusCommand)
            .BindDrawableId(ToggleIsFavoriteStatusImageButton, vm => vm.IsFavorite,
                value => value ? Resource.Drawable.ic_star_selected : Resource.Drawable.ic_star)
            .BindText(AvatarTextView, vm => vm.MainDetailsViewModel.UserNickname,
                userNickname => userNickname.OnlyFirstLetterInUpperCase())
            .BindText(UserNicknameTextView, vm => vm.MainDetailsViewModel.UserNickname)
            .BindText(MinInvCurrencyTextView, vm => vm.MainDetailsViewModel.MinInvestmentCurrency)
            .BindText(MinInvValueTextView, vm => vm.MainDetailsViewModel.MinInvestment)
            .BindText(ManagementFeeValueTextView, vm => vm.MainDetailsViewModel.ManagementFeeInPercent,
                DecimalToStringConverter.Instance, "{0:0.00%}")
            .BindText(PerformanceFeeValueTextView, vm => vm.MainDetailsViewModel.PerformanceFeeInPercent,
                DecimalToStringConverter.Instance, "{0:0.00%}")
            .BindText(VolumeValueTextView, vm => vm.MainDetailsViewModel.CommissionRateInUsdFormatted,
                StringFormatConverter.Instance, "$\u00A0{0}")
            .BindVisibility(FreeLabelTextView, vm => vm.MainDetailsViewModel.IsFree)
            .BindInvertedVisibility(ManagementFeeLabelTextView, vm => vm.MainDetailsViewModel.IsFree)
            .BindInvertedVisibility(ManagementFeeValueTextView, vm => vm.MainDetailsViewModel.IsFree)
            .BindInvertedVisibility(VolumeLayout, vm => vm.MainDetailsViewModel.IsFree)
            .BindInvertedVisibility(PerformanceFeeLayout, vm => vm.MainDetailsViewModel.IsFree)
            .BindClick(StartClickableArea, vm => vm.ShowDetailsCommand)
            .BindClick(EndClickableArea, vm => vm.ShowDetailsCommand)
            .BindText(RoiLabelTextView, vm => vm.RoiChartViewModel.StrategyRoiPeriod,
                period => period.ToShortDisplayName())
            .BindText(RoiValueTextView, vm => vm.RoiChartViewModel.ExtremumViewModel.Value,
                RoiValueInPercentToFormattedStringConverter.Instance)
            .BindTextColorResourceId(RoiValueTextView, vm => vm.RoiChartViewModel.ExtremumViewModel.Value,
                EquityToColorConverter.Instance)
            .BindText(AllTimeTwroiValueTextView, vm => vm.MainDetailsViewModel.ProviderAllTimeTwroi,
                RoiValueInRateToFormattedStringConverter.Instance)
            .BindTextColorResourceId(AllTimeTwroiValueTextView, vm => vm.MainDetailsViewModel.ProviderAllTimeTwroi,
                EquityToColorConverter.Instance)
            .BindProperty(RoiChartCanvasView, v => v.Rois, vm => vm.RoiChartViewModel.Rois)
            .BindProperty(RoiChartCanvasView, v => v.IsLive, vm => vm.RoiChartViewModel.IsLive)
            .BindDataContext(DeletedOverlay, vm => vm);
    }
}
