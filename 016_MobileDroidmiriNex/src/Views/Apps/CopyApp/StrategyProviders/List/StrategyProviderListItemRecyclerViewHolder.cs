/*
 * Binds one row of a strategy provider list to its item view model through MvvmCross. Localize
 * sets fixed short labels, and CreateBindings wires text, visibility, clicks, the favorite icon
 * and two child data contexts to the item and its MainDetailsViewModel. When the row is attached
 * to the window, the favorite button gets a larger touch area. Child views are looked up by
 * resource id on each property read rather than stored in fields.
 */
using Android.App;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Android.Widget;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    public class StrategyProviderListItemRecyclerViewHolder : BaseRecyclerViewHolder<IStrategyProviderListItemViewModel>
    {
        /// <summary>
        /// Amount of extra touch area handed to the tap-area helper for the favorite button; its
        /// unit is whatever that helper expects.
        /// </summary>
        private const int AddToFavoritesButtonExtraTapAreaInDiu = 16;

        public StrategyProviderListItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Base attach handling runs first, then the favorite button's touchable region is enlarged
        /// by the constant above.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            ToggleIsFavoriteStatusImageButton.IncreaseTapableAreaForOnlyOneViewInParent(AddToFavoritesButtonExtraTapAreaInDiu);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // These labels are fixed abbreviations in every language; only the free label below
            // comes from MobileStrings.
            ManagementFeeLabelTextView.Text = "M:";
            PerformanceFeeLabelTextView.Text = "P:";
            VolumeLabelTextView.Text = "V:";
            MinInvLabelTextView.Text = "Min. Inv.:";
            FreeLabelTextView.Text = MobileStrings.StrategyProviderRecyclerViewHolder_Free;
            LiveSignTextView.Text = "L";
            DemoSignTextView.Text = "D";
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IStrategyProviderListItemViewModel>, IStrategyProviderListItemViewModel> bindingSet)
        {
            // Each binding reads from the bound item, mostly through MainDetailsViewModel, so that
            // object must be set for these labels to show values.
            bindingSet
                    .BindText(StrategyNameTextView, _ => _.MainDetailsViewModel.StrategyProviderName)
                    .BindText(MinInvCurrencyTextView, _ => _.MainDetailsViewModel.MinInvestmentCurrency)
                    .BindText(MinInvValueTextView, _ => _.MainDetailsViewModel.MinInvestment)
                    .BindText(ManagementFeeValueTextView, _ => _.MainDetailsViewModel.ManagementFeeInPercent, DecimalToStringConverter.Instance, "{0:0.00%}")
                    .BindText(PerformanceFeeValueTextView, _ => _.MainDetailsViewModel.PerformanceFeeInPercent, DecimalToStringConverter.Instance, "{0:0.00%}")
                    .BindText(VolumeValueTextView, _ => _.MainDetailsViewModel.CommissionRateInUsdFormatted, StringFormatConverter.Instance, "$\u00A0{0}")
                    .BindVisibility(FreeLabelTextView, _ => _.MainDetailsViewModel.IsFree)
                    .BindInvertedVisibility(ManagementFeeLabelTextView, _ => _.MainDetailsViewModel.IsFree)
                    .BindInvertedVisibility(ManagementFeeValueTextView, _ => _.MainDetailsViewModel.IsFree)
                    .BindInvertedVisibility(PerformanceFeeLabelTextView, _ => _.MainDetailsViewModel.IsFree)
                    .BindInvertedVisibility(PerformanceFeeValueTextView, _ => _.MainDetailsViewModel.IsFree)
                    .BindInvertedVisibility(VolumeLabelTextView, _ => _.MainDetailsViewModel.IsFree)
                    .BindInvertedVisibility(VolumeValueTextView, _ => _.MainDetailsViewModel.IsFree)
                    .BindVisibility(LiveSignTextView, _ => _.MainDetailsViewModel.IsLive)
                    .BindInvertedVisibility(DemoSignTextView, _ => _.MainDetailsViewModel.IsLive)
                    .BindClick(this, _ => _.ShowDetailsCommand)
                    .BindClick(ToggleIsFavoriteStatusImageButton, _ => _.ToggleIsFavoriteStatusCommand)
                    .BindDrawableId(ToggleIsFavoriteStatusImageButton, _ => _.IsFavorite, value => value ? Resource.Drawable.ic_favorite : Resource.Drawable.ic_off_favorite)
                    .BindDataContext<BaseRecyclerViewHolder<IStrategyProviderListItemViewModel>, IStrategyProviderListItemViewModel, IRoiChartViewModel, IRoiChartViewModel>(RoiChartView, _ => _.RoiChartViewModel)
                    .BindDataContext<BaseRecyclerViewHolder<IStrategyProviderListItemViewModel>, IStrategyProviderListItemViewModel, IStrategyProviderListItemViewModel, IStrategyProviderListItemViewModel>(DeletedOverlay, _ => _)
                ;
        }

        /// <summary>
        /// Each of these properties calls FindViewById on every access, so repeated reads repeat
        /// the lookup.
        /// </summary>
        private AppCompatImageButton ToggleIsFavoriteStatusImageButton => FindViewById<AppCompatImageButton>(Resource.Id.toggleIsFavoriteStatusImageButton);
        private TextView LiveSignTextView => FindViewById<TextView>(Resource.Id.liveSignTextView);
        private TextView DemoSignTextView => FindViewById<TextView>(Resource.Id.demoSignTextView);
        private TextView StrategyNameTextView => FindViewById<TextView>(Resource.Id.strategyNameTextView);
        private TextView FreeLabelTextView => FindViewById<TextView>(Resource.Id.freeLabelTextView);
        private TextView MinInvLabelTextView => FindViewById<TextView>(Resource.Id.minInvLabelTextView);
        private TextView MinInvCurrencyTextView => FindViewById<TextView>(Resource.Id.minInvestmentCurrencyTextView);
        private TextView MinInvValueTextView => FindViewById<TextView>(Resource.Id.minInvestmentValueTextView);
        private TextView ManagementFeeLabelTextView => FindViewById<TextView>(Resource.Id.managementFeeLabelTextView);
        private TextView ManagementFeeValueTextView => FindViewById<TextView>(Resource.Id.managementFeeValueTextView);
        private TextView PerformanceFeeLabelTextView => FindViewById<TextView>(Resource.Id.performanceFeeLabelTextView);
        private TextView PerformanceFeeValueTextView => FindViewById<TextView>(Resource.Id.performanceFeeValueTextView);
        private TextView VolumeLabelTextView => FindViewById<TextView>(Resource.Id.volumeLabelTextView);
        private TextView VolumeValueTextView => FindViewById<TextView>(Resource.Id.volumeValueTextView);

        private RoiChartForListView RoiChartView => FindViewById<RoiChartForListView>(Resource.Id.roiChartView);
        private StrategyProviderListItemDeletedOverlay DeletedOverlay => FindViewById<StrategyProviderListItemDeletedOverlay>(Resource.Id.deletedOverlay);
    }
}
