/*
 * Fragment for the alerts settings tab. It holds device-level push switches, a trade account
 * picker, and two lists: general alerts and margin call alerts. CreateBindings first sets up how
 * the spinner and both recycler views build their rows, then binds everything to
 * IDroidAlertsSettingsTabViewModel. Account-specific values are all read through
 * CurrentTradeAccountNotificationsSettings. Localize fills the static titles and switch labels.
 */
using Android.Widget;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.Droid.miriNex.Views.Account.ManageAccounts;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.Droid.BindingContext;
using Android.Views.InputMethods;
using Android.Text;
using MvvmCross.Binding.Binders;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.Settings.Alerts;
using LocalizedStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
	public class AlertsSettingsTabView : TabFragment<IDroidAlertsSettingsTabViewModel>
	{
		protected override int LayoutId => Resource.Layout.alerts_settings_tab_view;
		
		#region Views
		
		/// <summary>
		/// Each view property looks its view up again in the fragment's View on every access. It
		/// works only while that view exists, after the layout has been inflated.
		/// </summary>
		private TextView DeviceNotificationSettingsTitleTextView => View.FindViewById<TextView>(Resource.Id.DeviceNotificationSettingsTitleTextView);
		private Switch SoundDeviceSettingSwitch => View.FindViewById<Switch>(Resource.Id.SoundDeviceSettingSwitch);
		private Switch VibrationDeviceSettingSwitch => View.FindViewById<Switch>(Resource.Id.VibrationDeviceSettingSwitch);
		private TextView AccountSettingsTitleTextView => View.FindViewById<TextView>(Resource.Id.AccountSettingsTitleTextView);
		private BindableSpinner TradeAccountsSpinner => View.FindViewById<BindableSpinner>(Resource.Id.TradeAccountsSpinner);
		private DecoratedRecyclerView GenericAlertsSettingsRecyclerView => View.FindViewById<DecoratedRecyclerView>(Resource.Id.GenericAlertsSettingsRecyclerView);
		private TextView MarginCallsTitleTextView => View.FindViewById<TextView>(Resource.Id.MarginCallsTitleTextView);
		private DecoratedRecyclerView MarginCallSettingsRecyclerView =>
			View.FindViewById<DecoratedRecyclerView>(Resource.Id.MarginCallSettingsRecyclerView);
		private View DeviceSettingsView => View.FindViewById(Resource.Id.DeviceSettingsView);
		private EmailConfirmationView EmailConfirmationView => View.FindViewById<EmailConfirmationView>(Resource.Id.EmailConfirmationView);
		#endregion
		
		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IDroidAlertsSettingsTabViewModel>, IDroidAlertsSettingsTabViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			// The spinner uses LinkedAccountItemView for its item rows and
			// AlertsSettingsLinkedAccountHeaderView for its header. The third creator is passed as
			// null.
			TradeAccountsSpinner.Adapter.SetItemViewCreator(LinkedAccountItemView.CreateAndInitialize, AlertsSettingsLinkedAccountHeaderView.CreateAndInitialize, null);
			// Both lists use the same header row with email and push column titles. Each list gets
			// its own AlertItemTemplateSelector instance, so the lists share no selector state.
			GenericAlertsSettingsRecyclerView.SetHeaderViewHolderCreator((itemView, context) => new AlertsHeaderRecyclerViewHolder(itemView, context));
			GenericAlertsSettingsRecyclerView.ItemTemplateSelector = new AlertItemTemplateSelector();
			MarginCallSettingsRecyclerView.SetHeaderViewHolderCreator((itemView, context) => new AlertsHeaderRecyclerViewHolder(itemView, context));
			MarginCallSettingsRecyclerView.ItemTemplateSelector = new AlertItemTemplateSelector();

			// The lists, the spinner and the margin calls title all bind through
			// CurrentTradeAccountNotificationsSettings. The device switches bind through
			// DeviceCloudNotificationsSettings, and the whole device section is hidden when
			// IsVisible is false. EmailConfirmationView gets its own data context from
			// EmailConfirmationViewModel.
			bindingSet
				.BindChecked(SoundDeviceSettingSwitch, vm => vm.DeviceCloudNotificationsSettings.IsSoundEnabled)
				.BindChecked(VibrationDeviceSettingSwitch, vm => vm.DeviceCloudNotificationsSettings.IsVibrationEnabled)
				.BindSpinner(TradeAccountsSpinner, vm => vm.CurrentTradeAccountNotificationsSettings.TradeAccountsViewModel.Accounts, vm => vm.CurrentTradeAccountNotificationsSettings.TradeAccountsViewModel.CurrentAccount)
				.BindItemsSource(GenericAlertsSettingsRecyclerView, vm => vm.CurrentTradeAccountNotificationsSettings.Alerts)
				.BindItemsSource(MarginCallSettingsRecyclerView, vm => vm.CurrentTradeAccountNotificationsSettings.MarginCallAlerts)
				.BindVisibility(DeviceSettingsView, vm => vm.DeviceCloudNotificationsSettings.IsVisible)
				.BindDataContext(EmailConfirmationView, vm => vm.EmailConfirmationViewModel)
				.BindVisibility(MarginCallsTitleTextView, vm => vm.CurrentTradeAccountNotificationsSettings.ShowMarginCallsTitle);
		}

		/// <summary>
		/// The switches carry their own label in Text, so no separate TextView is needed for sound
		/// or vibration.
		/// </summary>
		protected override void Localize(View view)
		{
			base.Localize(view);

			DeviceNotificationSettingsTitleTextView.Text = LocalizedStrings.MobileStrings.AlertsSettingsTabView_PushNotifications;
			SoundDeviceSettingSwitch.Text = LocalizedStrings.MobileStrings.AlertsSettingsTabView_Sound;
			VibrationDeviceSettingSwitch.Text = LocalizedStrings.MobileStrings.AlertsSettingsTabView_Vibration;
			AccountSettingsTitleTextView.Text = LocalizedStrings.MobileStrings.AlertsSettingsTabView_AccountsNotifications;
			MarginCallsTitleTextView.Text = LocalizedStrings.MobileStrings.AlertsSettingsTabView_MarginCalls;
		}
	}
}
