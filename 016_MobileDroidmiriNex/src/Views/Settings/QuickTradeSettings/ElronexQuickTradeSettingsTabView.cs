using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.Droid.Infrastructure.Attributes;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Settings.QuickTrade.Elronex;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Settings.QuickTradeSettings
{
  /// <summary>
  /// Quick-trade settings tab bound to the Elronex view model, with stop loss, take profit and a
  /// market-order option.
  /// </summary>
  [RootView(Title = nameof(MobileStrings.ElronexQuickTradeSettingsView_ViewTitle))]
  public class ElronexQuickTradeSettingsTabView : TabFragment<ElronexQuickTradeSettingsTabViewModel>
  {
    protected override int LayoutId => 2131427652;
    /// <summary>
    /// Post priority defers inflating this tab relative to tabs with the default priority.
    /// </summary>
    public override InflatePriority InflatePriority { get; set; } = InflatePriority.Normal;

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ElronexQuickTradeSettingsTabViewModel>, ElronexQuickTradeSettingsTabViewModel> bindingSet)
    {
      base.CreateBindings(view, bindingSet);
      var switchCompat = view.FindViewById<SwitchCompat>(2131231765);
      var stopLoss = view.FindViewById<StopLossControl>(2131232734);
      var takeProfit = view.FindViewById<TakeProfitControl>(2131232956);
      var includeOpenOrders = view.FindViewById<CheckBox>(2131232131);
      var quickTradeAgreement = view.FindViewById<TextView>(2131232390);
      var marketRangeDescriptionView = view.FindViewById<TextView>(2131232132);
      var includeOpenOrdersLayout = view.FindViewById<LinearLayout>(2131232368);
      var quickTradeModeNotAvailabelTextView =
        view.FindViewById<TextView>(2131231705);
      // When quick trade is not allowed the switch is disabled, the market-order checkbox hidden,
      // and the not-available notice shown instead; the agreement text appears only while the mode
      // is enabled.
      bindingSet
        .BindChecked(switchCompat, vm => vm.IsQuickTradeModeEnabled)
        .BindEnability(switchCompat, model => model.IsQuickTradeModeAllowed)
        .BindDataContext(stopLoss, (ElronexQuickTradeSettingsTabViewModel vm) => vm.StopLossViewModel)
        .BindDataContext(takeProfit, (ElronexQuickTradeSettingsTabViewModel vm) => vm.TakeProfitViewModel)
        .BindChecked(includeOpenOrders, vm => vm.IsMarketOrderEnabled)
        .BindVisibility(includeOpenOrdersLayout, vm => vm.IsProtectionVisible)
        .BindVisibility(quickTradeAgreement, vm => vm.IsQuickTradeModeEnabled)
        .BindVisibility(marketRangeDescriptionView, vm => vm.IsMarketOrderDescriptionVisible)
        .BindVisibility(includeOpenOrders, vm => vm.IsQuickTradeModeAllowed)
        .BindInvertedVisibility(quickTradeModeNotAvailabelTextView, vm => vm.IsQuickTradeModeAllowed);
    }

    protected override void Localize(View view)
    {
      base.Localize(view);
      var enableSingleTapTextView = FindViewById<TextView>(2131231766);
      // This id is the CheckBox bound in CreateBindings; CheckBox derives from TextView, so its
      // label is set here.
      var marketOrderInclCheckBox = FindViewById<TextView>(2131232131);
      var marketRadeDescriptionTextView =
        FindViewById<TextView>(2131232132);
      var termsOfUsageTextView = FindViewById<TextView>(2131232390);
      var tradeModeNotAvailableTextView = FindViewById<TextView>(2131231705);
      enableSingleTapTextView.Text = MobileStrings.QuickTradeEnableSingleTap;
      marketOrderInclCheckBox.Text = MobileStrings.ElronexQuickTradeSettingsView_MarketOrderIncludingOrdersToClosePosition;
      marketRadeDescriptionTextView.Text = MobileStrings.ElronexQuickTradeSettingsView_MarketOrderCheckBoxDescription;
      termsOfUsageTextView.Text = MobileStrings.ElronexQuickTradeSettingsView_ElronexQuickTradeAgreement;
      tradeModeNotAvailableTextView.Text = MobileStrings.ElronexQuickTradeSettingsTabView_QuickTradeSingleTapModeIsNotAvailableForLimitedRiskAccounts;
    }
  }
}
