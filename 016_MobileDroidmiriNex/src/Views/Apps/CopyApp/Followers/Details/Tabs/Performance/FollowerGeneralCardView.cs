/*
 * A card that binds a follower's general figures: login, leverage, all-time ROI with its colour,
 * equity, equity stop loss with the deposit currency, and a colour-coded status. CreateBindings
 * ties the value fields to the view model. Localize fills the static labels from localized strings
 * and sets a placeholder for the stop loss. Every child view is found by id on each access.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.GeneralCard;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details.Tabs.Performance
{
	[Register("ctrader.FollowerGeneralCardView")]
	public class FollowerGeneralCardView : BindableView<FollowerGeneralCardView, IFollowerGeneralCardViewModel>
	{
		/// <summary>
		/// Leverage is shown as a ratio with no decimals. For example, 500 gives "1:500", and 1000
		/// gives "1:1,000" under a culture that groups with commas.
		/// </summary>
		private const string LeverageFormat = "1:{0:N0}";

		public FollowerGeneralCardView(Context context)
			: base(context)
		{
		}

		public FollowerGeneralCardView(Context context, IAttributeSet attributeSet)
			: base(context, attributeSet)
		{
		}

		protected override int LayoutId { get; } = Resource.Layout.view_follower_general_card;

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<FollowerGeneralCardView, IFollowerGeneralCardViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet.BindText(AccountNumber, vm => vm.TraderLogin)
				.BindText(Leverage, vm => vm.Leverage, StringFormatConverter.Instance, LeverageFormat)
				.BindText(AllTimeRoi, vm => vm.AllTimeRoi, StringFormatConverter.Instance, "{0:+0.00;-0.00;0.00}%")
				.BindTextColorToPclColor(AllTimeRoi, vm => vm.AllTimeRoiColor)
				.BindText(Equity, vm => vm.Equity)
				.BindText(EquityCurrency, vm => vm.FollowerDepositCurrency)
				.BindText(EquityStopLoss, vm => vm.EquityStopLoss)
				.BindText(EquityStopLossCurrency, vm => vm.FollowerDepositCurrency)
				.BindVisibility(EquityStopLossCurrency, vm => vm.EquityStopLoss, Converters.NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance)
				.BindText(Status, vm => vm.FollowerStatusDescription)
				.BindTextColorResourceId(Status, Converters.FollowerStatusToResourceColorIdCombiner.Instance, vm => vm.FollowerStatus, vm => vm.IsCollateralOver);
		}

		protected override void Localize()
		{
			base.Localize();

			CardLabel.Text = MobileStrings.General;
			AccountNumberLabel.Text = MobileStrings.Copy_CopyingAccountNumber;
			// A colon is appended in code to the Leverage, Equity and EquityStopLoss labels. The
			// Copy_ strings and General are used as they are.
			LeverageLabel.Text = MobileStrings.Leverage + ":";
			AllTimeRoiLabel.Text = MobileStrings.Copy_AllTimeROI;
			EquityLabel.Text = MobileStrings.Equity + ":";
			EquityStopLossLabel.Text = MobileStrings.EquityStopLoss + ":";
			StatusLabel.Text = MobileStrings.Copy_InvestmentStatus;

			// A TextView shows its hint only while its text is empty, so this dash stands in for a
			// missing stop loss.
			EquityStopLoss.Hint = "-";
		}

		private TextView CardLabel => FindViewById<TextView>(Resource.Id.tv_card_label);

		private TextView AccountNumberLabel => FindViewById<TextView>(Resource.Id.tv_account_number_label);

		private TextView AccountNumber => FindViewById<TextView>(Resource.Id.tv_account_number);

		private TextView LeverageLabel => FindViewById<TextView>(Resource.Id.tv_leverage_label);

		private TextView Leverage => FindViewById<TextView>(Resource.Id.tv_leverage);

		private TextView AllTimeRoiLabel => FindViewById<TextView>(Resource.Id.tv_allTimeRoi_label);

		private TextView AllTimeRoi => FindViewById<TextView>(Resource.Id.tv_allTimeRoi);

		private TextView EquityLabel => FindViewById<TextView>(Resource.Id.tv_equity_label);

		private TextView Equity => FindViewById<TextView>(Resource.Id.tv_equity);

		private TextView EquityCurrency => FindViewById<TextView>(Resource.Id.tv_equity_currency);

		private TextView EquityStopLossLabel => FindViewById<TextView>(Resource.Id.tv_equity_stop_loss_label);

		private TextView EquityStopLoss => FindViewById<TextView>(Resource.Id.tv_equity_stop_loss);

		private TextView EquityStopLossCurrency => FindViewById<TextView>(Resource.Id.tv_equity_stop_loss_currency);

		private TextView StatusLabel => FindViewById<TextView>(Resource.Id.tv_status_label);

		private TextView Status => FindViewById<TextView>(Resource.Id.tv_status);
	}
}
