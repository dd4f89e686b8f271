/*
 * Binds the Elronex quick-trade settings tab to its view model. The tab has a single-tap switch,
 * stop loss and take profit controls, a market order check box and several explanatory texts.
 * CreateBindings finds each widget by id in the given view. It gives the two protection controls
 * their own sub view models as data context, and it ties the checked, enabled and visibility
 * states to view model flags. Localize then sets the label and description strings on the same
 * widgets.
 */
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
    protected override int LayoutId => Resource.Layout.ElronexQuickTradeSettingsTabView;
    public override InflatePriority InflatePriority { get; set; } = InflatePriority.Normal;

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ElronexQuickTradeSettingsTabViewModel>, ElronexQuickTradeSettingsTabViewModel> bindingSet)
    {
      base.CreateBindings(view, bindingSet);
      var switchCompat = view.FindViewById<SwitchCompat>(Resource.Id.EnableSingleTapSwitch);
      var stopLoss = view.FindViewById<StopLossControl>(Resource.Id.StopLossControl);
      var takeProfit = view.FindViewById<TakeProfitControl>(Resource.Id.TakeProfitControl);
      // includeOpenOrders holds the market order check box, whose checked state is bound to
      // IsMarketOrderEnabled.
      var includeOpenOrders = view.FindViewById<CheckBox>(Resource.Id.MarketOrderCheckBox);
      var quickTradeAgreement = view.FindViewById<TextView>(Resource.Id.QuickTradeModeAgreement);
      var marketRangeDescriptionView = view.FindViewById<TextView>(Resource.Id.MarketOrderCheckBoxDescription);
      // The protection layout follows IsProtectionVisible, a flag separate from the one that
      // enables quick-trade mode.
      var includeOpenOrdersLayout = view.FindViewById<LinearLayout>(Resource.Id.ProtectionSettingsLayout);
      // This text is bound with inverted visibility on IsQuickTradeModeAllowed, the same flag that
      // gates the switch.
      var quickTradeModeNotAvailabelTextView =
        view.FindViewById<TextView>(Resource.Id.DisabledSingleTapDescription);
      // The switch shows IsQuickTradeModeEnabled but can be toggled only while
      // IsQuickTradeModeAllowed is true. That same allowed flag also controls the visibility of
      // the market order check box. The agreement text follows the enabled flag, so it appears
      // only once quick-trade mode is switched on.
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
      var enableSingleTapTextView = FindViewById<TextView>(Resource.Id.EnableSingleTapTextView);
      // The market order check box is taken here as a TextView because only its label text is set.
      var marketOrderInclCheckBox = FindViewById<TextView>(Resource.Id.MarketOrderCheckBox);
      var marketRadeDescriptionTextView =
        FindViewById<TextView>(Resource.Id.MarketOrderCheckBoxDescription);
      var termsOfUsageTextView = FindViewById<TextView>(Resource.Id.QuickTradeModeAgreement);
      var tradeModeNotAvailableTextView = FindViewById<TextView>(Resource.Id.DisabledSingleTapDescription);
      enableSingleTapTextView.Text = MobileStrings.QuickTradeEnableSingleTap;
      marketOrderInclCheckBox.Text = MobileStrings.ElronexQuickTradeSettingsView_MarketOrderIncludingOrdersToClosePosition;
      marketRadeDescriptionTextView.Text = MobileStrings.ElronexQuickTradeSettingsView_MarketOrderCheckBoxDescription;
      termsOfUsageTextView.Text = MobileStrings.ElronexQuickTradeSettingsView_ElronexQuickTradeAgreement;
      // This message belongs to the description that the inverted visibility binding shows when
      // quick-trade mode is not allowed.
      tradeModeNotAvailableTextView.Text = MobileStrings.ElronexQuickTradeSettingsTabView_QuickTradeSingleTapModeIsNotAvailableForLimitedRiskAccounts;
    }
  }
}
