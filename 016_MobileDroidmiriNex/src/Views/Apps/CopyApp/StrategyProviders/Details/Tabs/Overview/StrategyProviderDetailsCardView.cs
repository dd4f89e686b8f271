/*
 * Shows a strategy provider's details card. It inflates its layout, binds each value field to the
 * MainDetailsViewModel of an IStrategyProviderDetailsCardViewModel and fills the fixed captions
 * from localized strings. CreateBindings wires the changing values and Localize writes the static
 * label texts. Both reach the widgets through properties that look each view up in the inflated
 * layout. Each override calls its base version first, so the base class does its own work before
 * these additions.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// The Register name gives the class a Java-visible type name, so layout XML can declare this
    /// view by that name rather than by the managed type.
    /// </summary>
    [Register("mirinex.StrategyProviderDetailsCardView")]
    public class StrategyProviderDetailsCardView : BindableView<StrategyProviderDetailsCardView,
        IStrategyProviderDetailsCardViewModel>
    {
        /// <summary>
        /// Composite format for the leverage ratio. N0 rounds to a whole number with group
        /// separators, so under an en-US culture 500 shows as 1:500 and 1000 as 1:1,000.
        /// </summary>
        private const string LeverageFormat = "1:{0:N0}";

        protected override int LayoutId => Resource.Layout.strategyproviderdetailscardview;

        public StrategyProviderDetailsCardView(Context context) : base(context)
        {
        }

        public StrategyProviderDetailsCardView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<StrategyProviderDetailsCardView, IStrategyProviderDetailsCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The fee fractions go through a 0.00% custom format, and the % specifier multiplies
            // by 100, so 0.2 shows as 20.00% and 0.0125 as 1.25%. The management and volume unit
            // labels take their visibility from the same fee values they qualify, through
            // NullToGoneNotNullToVisibleConverter, not from a separate flag. VolumeFeeCurrency is
            // bound twice: its text comes from UsdCurrencyCode and its visibility from
            // CommissionRateInUsdFormatted. Changing the volume fee source therefore means
            // updating three bindings together.
            bindingSet
                .BindText(DepositCurrency, vm => vm.MainDetailsViewModel.DepositCurrency)

                .BindText(Leverage, vm => vm.MainDetailsViewModel.Leverage, StringFormatConverter.Instance, LeverageFormat)

                .BindText(MinInvestment, vm => vm.MainDetailsViewModel.MinInvestment)

                .BindText(MinInvestmentCurrency, vm => vm.MainDetailsViewModel.MinInvestmentCurrency)

                .BindText(PerformanceFee, vm => vm.MainDetailsViewModel.PerformanceFeeInPercent, StringFormatConverter.Instance, "{0:0.00%}")

                .BindText(ManagementFee, vm => vm.MainDetailsViewModel.ManagementFeeInPercent, StringFormatConverter.Instance, "{0:0.00%}")

                .BindVisibility(ManagementFeeUnitLabel, vm => vm.MainDetailsViewModel.ManagementFeeInPercent, NullToGoneNotNullToVisibleConverter.Instance)

                .BindText(VolumeFee, vm => vm.MainDetailsViewModel.CommissionRateInUsdFormatted)

                .BindText(VolumeFeeCurrency, vm => vm.UsdCurrencyCode)

                .BindVisibility(VolumeFeeUnitLabel, vm => vm.MainDetailsViewModel.CommissionRateInUsdFormatted, NullToGoneNotNullToVisibleConverter.Instance)
                .BindVisibility(VolumeFeeCurrency, vm => vm.MainDetailsViewModel.CommissionRateInUsdFormatted, NullToGoneNotNullToVisibleConverter.Instance);
        }

        /// <summary>
        /// Sets caption texts that do not depend on the bound model. Currency and Leverage get a
        /// colon appended here, so those localized strings must not carry their own colon or it
        /// would appear twice.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            CardLabel.Text = MobileStrings.Copy_StrategyDetails;
            DepositCurrencyLabel.Text = MobileStrings.Currency + ":";
            LeverageLabel.Text = MobileStrings.Leverage + ":";
            MinInvestmentLabel.Text = MobileStrings.Copy_MinimumInvestment;
            PerformanceFeeLabel.Text = MobileStrings.PerformanceFeeColon;
            ManagementFeeLabel.Text = MobileStrings.ManagementFeeColon;
            VolumeFeeLabel.Text = MobileStrings.VolumeFee;
            ManagementFeeUnitLabel.Text = MobileStrings.PerAnnum;
            VolumeFeeUnitLabel.Text = MobileStrings.PerMil;
        }

        #region Widgets

        /// <summary>
        /// Each widget property calls FindViewById on every access rather than caching the result.
        /// It returns null if the inflated layout has no view with that id.
        /// </summary>
        private TextView CardLabel => FindViewById<TextView>(Resource.Id.strategyProviderDetailsDetailsCardLabel);
        private TextView DepositCurrencyLabel => FindViewById<TextView>(Resource.Id.strategyProviderDetailsCardDepositCurrencyLabel);
        private TextView DepositCurrency => FindViewById<TextView>(Resource.Id.strategyProviderDetailsCardDepositCurrency);
        private TextView LeverageLabel => FindViewById<TextView>(Resource.Id.strategyProviderDetailsCardLeverageLabel);
        private TextView Leverage => FindViewById<TextView>(Resource.Id.strategyProviderDetailsCardLeverage);
        private TextView MinInvestmentLabel => FindViewById<TextView>(Resource.Id.strategyProviderDetailsCardMinInvestmentLabel);
        private TextView MinInvestment => FindViewById<TextView>(Resource.Id.strategyProviderDetailsCardMinInvestment);
        private TextView MinInvestmentCurrency => FindViewById<TextView>(Resource.Id.strategyProviderDetailsCardMinInvestmentCurrency);
        private TextView PerformanceFeeLabel => FindViewById<TextView>(Resource.Id.strategyProviderDetailsCardPerformanceFeeLabel);
        private TextView PerformanceFee => FindViewById<TextView>(Resource.Id.strategyProviderDetailsCardPerformanceFee);
        private TextView ManagementFeeLabel => FindViewById<TextView>(Resource.Id.strategyProviderDetailsCardManagementFeeLabel);
        private TextView ManagementFeeUnitLabel => FindViewById<TextView>(Resource.Id.strategyProviderDetailsCardManagementFeeUnitLabel);
        private TextView ManagementFee => FindViewById<TextView>(Resource.Id.strategyProviderDetailsCardManagementFee);
        private TextView VolumeFeeLabel => FindViewById<TextView>(Resource.Id.strategyProviderDetailsCardVolumeFeeLabel);
        private TextView VolumeFeeUnitLabel => FindViewById<TextView>(Resource.Id.strategyProviderDetailsCardVolumeFeeUnitLabel);
        private TextView VolumeFee => FindViewById<TextView>(Resource.Id.strategyProviderDetailsCardVolumeFee);
        private TextView VolumeFeeCurrency => FindViewById<TextView>(Resource.Id.strategyProviderDetailsCardVolumeFeeCurrency);
        #endregion
    }
}
