/*
 * Binds the generic quick-trade settings tab: a single-tap switch, market range, stop loss and
 * take profit controls, an agreement text and a disclaimer. Private properties look up the widgets
 * under the fragment's View. CreateBindings wires these widgets to
 * GenericQuickTradeSettingsTabViewModel. Localize sets the strings and builds the agreement text
 * with a bold header.
 */
using Android.Text;
using Android.Text.Style;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.Droid.Infrastructure.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls;
using Mobile.ViewModels.Settings.QuickTrade;
using MvvmCross.Binding.BindingContext;
using TextView = Android.Widget.TextView;

namespace Mobile.Droid.miriNex.Views.Settings.QuickTradeSettings
{
  [RootView(Title = nameof(MobileStrings.QuickTradeStrategyName))]
  public class QuickTradeSettingsView : TabFragment<GenericQuickTradeSettingsTabViewModel>
  {
    protected override int LayoutId => Resource.Layout.QuickTradeSettingsView;

    /// <summary>
    /// Each of these properties runs a new FindViewById on every access. So they work only after
    /// the fragment's View exists, and they return whatever that view holds at the time.
    /// </summary>
    private TextView QuickTradeModeDisclaimerTextView =>
      View.FindViewById<TextView>(Resource.Id.QuickTradeSettingsView_QuickTradeModeDisclaimerTextView);
    
    private TextView EnableSingleTapTextView =>
      View.FindViewById<TextView>(Resource.Id.QuickTradeSettingsView_EnableSingleTapTextView);

    private TextView QuickTradeModeAgreementTextView =>
      View.FindViewById<TextView>(Resource.Id.QuickTradeSettingsView_QuickTradeModeAgreementTextView);

    private TakeProfitControl TakeProfitControl =>
      View.FindViewById<TakeProfitControl>(Resource.Id.QuickTradeSettingsView_TakeProfitControl);

    private StopLossControl StopLossControl =>
      View.FindViewById<StopLossControl>(Resource.Id.QuickTradeSettingsView_StopLossControl);

    private MarketRangeControl MarketRangeControl =>
      View.FindViewById<MarketRangeControl>(Resource.Id.QuickTradeSettingsView_MarketRangeControl);

    private SwitchCompat EnableSingleTapSwitcher =>
      View.FindViewById<SwitchCompat>(Resource.Id.QuickTradeSettingsView_EnableSingleTapSwitcher);

    protected override void CreateBindings(
      View view,
      MvxFluentBindingDescriptionSet<BaseFragment<GenericQuickTradeSettingsTabViewModel>, GenericQuickTradeSettingsTabViewModel> bindingSet
    )
    {
      base.CreateBindings(view, bindingSet);
      // The stop loss, take profit and agreement views appear only while quick-trade mode is
      // enabled. Market range has its own visibility flag. Each control gets its own sub view
      // model as data context. The disclaimer uses inverted visibility on IsQuickTradeModeAllowed,
      // the flag that also enables the switch.
      bindingSet
        .BindChecked(EnableSingleTapSwitcher, vm => vm.IsQuickTradeModeEnabled)
        .BindEnability(EnableSingleTapSwitcher, model => model.IsQuickTradeModeAllowed)
        .BindDataContext(MarketRangeControl, (GenericQuickTradeSettingsTabViewModel vm) => vm.MarketRangeViewModel)
        .BindVisibility(MarketRangeControl, vm => vm.IsMarketRangeVisible)
        .BindDataContext(StopLossControl, (GenericQuickTradeSettingsTabViewModel vm) => vm.StopLossViewModel)
        .BindVisibility(StopLossControl, vm => vm.IsQuickTradeModeEnabled)
        .BindDataContext(TakeProfitControl, (GenericQuickTradeSettingsTabViewModel vm) => vm.TakeProfitViewModel)
        .BindVisibility(TakeProfitControl, vm => vm.IsQuickTradeModeEnabled)
        .BindVisibility(QuickTradeModeAgreementTextView, vm => vm.IsQuickTradeModeEnabled)
        .BindInvertedVisibility(QuickTradeModeDisclaimerTextView, vm => vm.IsQuickTradeModeAllowed);
    }

    protected override void Localize(View view)
    {
      base.Localize(view);
      EnableSingleTapTextView.Text = MobileStrings.QuickTradeEnableSingleTap;
      QuickTradeModeDisclaimerTextView.Text = MobileStrings.QuickTradeSettingsTabView_IsNotAvailableForLimitedRiskAccounts;
      // TextFormatted is used instead of Text so the bold span built below is kept.
      QuickTradeModeAgreementTextView.TextFormatted = CreateAgreementTextFormatted();
    }

    private static ISpanned CreateAgreementTextFormatted()
    {
      var builder = new SpannableStringBuilder(MobileStrings.QuickTradeModeSettingsAgreementHeader);
      // The span is set before appending, so it covers only the header. With a 20-character header
      // it spans 0 to 20, and ExclusiveExclusive keeps text appended at index 20 from being drawn
      // bold.
      builder.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, builder.Length(), SpanTypes.ExclusiveExclusive);
      builder.Append(MobileStrings.QuickTradeModeSettingsAgreement);
      // SpannableStringBuilder implements ISpanned, so the builder is returned as it is.
      return builder;
    }
  }
}
