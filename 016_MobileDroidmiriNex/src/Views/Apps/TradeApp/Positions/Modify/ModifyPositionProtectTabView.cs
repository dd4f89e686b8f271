/*
 * Builds the tab where a position's take-profit and stop-loss are edited and submitted.
 * CreateBindings gives each protection control its own view model and formats entry price, bid and
 * ask into localized labels. It also ties the sticky button's background, text colour, clicks and
 * enabled state to the view model. Localize sets the button's first-line caption, and
 * OnLayoutCreated hides its second line, so only one line of text shows.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Controls;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Converters;
using Mobile.LocalizedStrings;
using MvvmCross.Binding;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify
{
	public class ModifyPositionProtectTabView : TabFragment<IModifyPositionProtectTabViewModel>
	{
		protected override int LayoutId => Droid.Resource.Layout.view_modify_position_protect_tab;

		protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<IModifyPositionProtectTabViewModel>, IModifyPositionProtectTabViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// Each price goes through StringFormatConverter with a localized format string as the
			// converter parameter, so the label wording comes from the string resources rather
			// than from the layout.
			bindingSet
				.BindDataContext(TakeProfitControl, model => model.TakeProfitViewModel)
				.BindDataContext(StopLossControl, model => model.StopLossViewModel)
				.BindText(EntryPriceTextView, vm => vm.EntryPrice, StringFormatConverter.Instance, Mobile.LocalizedStrings.MobileStrings.EntryPrice_0, MvxBindingMode.Default)
				.BindText(BidTextView, vm => vm.SymbolInfoViewModel.Bid, StringFormatConverter.Instance, Mobile.LocalizedStrings.MobileStrings.Bid_0, MvxBindingMode.Default)
				.BindText(AskTextView, vm => vm.SymbolInfoViewModel.Ask, StringFormatConverter.Instance, Mobile.LocalizedStrings.MobileStrings.Ask_0, MvxBindingMode.Default);

			// A custom target binding factory is used because the button's background follows
			// StickyButtonState through StickyButtonBackgroundBinding rather than through a
			// standard view property.
			bindingSet
				.Bind(StickyButton)
				.ForTargetBindingFactory(v => new StickyButtonBackgroundBinding(v))
				.To(vm => vm.StickyButtonState);

			// StickyButtonState also sets the caption colour. ModifyCommand runs on click, with
			// quick repeated taps ignored, and its executability also decides whether the button
			// is enabled.
			bindingSet
				.BindTextColor(StickyButtonFirstLineTextView, vm => vm.StickyButtonState, StickyButtonStateToTextColorConverter.Instance)
				.BindClickButIgnoreQuickClick(StickyButton, vm => vm.ModifyCommand)
				.BindEnabilityFromCommandExecutability(StickyButton, vm => vm.ModifyCommand);
		}


		protected override void Localize(View view)
		{
			base.Localize(view);

			StickyButtonFirstLineTextView.Text = MobileStrings.ModifyProtection;
		}

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();

			// The sticky button layout has a second text line that this tab does not use.
			StickyButtonSecondLineTextView.Visibility = ViewStates.Gone;
		}

		/// <summary>
		/// These properties look their views up by id on every access, and none of the views are
		/// kept in fields.
		/// </summary>
		ModifyPositionTakeProfitControl TakeProfitControl => FindViewById<ModifyPositionTakeProfitControl>(Resource.Id.takeProfitControl);

		ModifyPositionStopLossControl StopLossControl => FindViewById<ModifyPositionStopLossControl>(Resource.Id.stopLossControl);

		TextView StickyButtonFirstLineTextView => FindViewById<TextView>(Resource.Id.textview_sticky_button_1);

		TextView StickyButtonSecondLineTextView => FindViewById<TextView>(Resource.Id.textview_sticky_button_2);

		ConstraintLayout StickyButton => FindViewById<ConstraintLayout>(Resource.Id.layout_sticky_button);

		TextView EntryPriceTextView => FindViewById<TextView>(Resource.Id.textview_price);

		TextView BidTextView => FindViewById<TextView>(Resource.Id.textview_bid);

		TextView AskTextView => FindViewById<TextView>(Resource.Id.textview_ask);
	}
}
