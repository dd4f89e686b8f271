/*
 * Backs the email statement toggle in alert settings. The switch takes its initial state from the
 * send-statement value source and is resynced to it whenever the source is invalidated. Each user
 * change is sent to the alert service, and a failed request resyncs the switch from the source.
 * The subtitle is a calculated field that reads the switch and is refreshed after each resync.
 */
namespace Mobile.Droid.ViewModels.Settings.Alerts
{
	#region


	using Common.Domain.CId.EmailAlerts;
	using Common.Domain.Connection.Promises;
	using Common.Domain.Extensions;
	using Common.Domain.Promises;
	using Common.Domain.ValueSources;
	using Common.ViewModels.Threading;

	using LocalizedStrings;

	using Mobile.Domain.CId;
	using Mobile.Domain.EmailAlerts;
	using Mobile.ViewModels.Base;
	using Mobile.ViewModels.Settings.Alerts;
	using Mobile.ViewModels.Threading;
	using Mobile.ViewModels.ValueSources.Threading;

	#endregion

	public class EmailStatementSettingViewModel : ViewModel, IEmailStatementSettingViewModel
	{
		#region Constants and Fields

		private readonly IEmailStatementAlertService _emailStatementAlertService;

		private readonly IMobileThreadSafeField<bool> _isEmailNotificationsEnabled;

		private readonly ISendStatementByEmailValueSource _sendStatementByEmailValueSource;

		private readonly ICalculatedField<string> _subtitle;

		#endregion

		#region Constructors and Destructors

		public EmailStatementSettingViewModel(
			IEmailStatementAlertService emailStatementAlertService,
			ISendStatementByEmailValueSource sendStatementByEmailValueSource,
			IIsEmailConfirmedValueSource isEmailConfirmedValueSource)
		{
			_emailStatementAlertService = emailStatementAlertService;

			_sendStatementByEmailValueSource = sendStatementByEmailValueSource;
			// Stays subscribed for the object's lifetime; Dispose removes the handler.
			_sendStatementByEmailValueSource.Invalidated += OnSendStatementsByEmailValueSourceInvalidated;

			Title = MobileStrings.EmailAlerts_EmailStatements;

			// The initial state comes from the value source; sets on this field report through
			// OnIsEmailNotificationEnabledChanged.
			_isEmailNotificationsEnabled = MobileThreadSafeFields.CreateMutable(
				this,
				_sendStatementByEmailValueSource.Value,
				OnIsEmailNotificationEnabledChanged);

			_subtitle = CalculatedFields.CreateCalculatedField<string>(this, nameof(Subtitle), CalculateSubtitle);

			IsEmailConfirmedViewModel = isEmailConfirmedValueSource.ToThreadSafeViewModel();

			UpdateIsSelectedAndRefreshSubtitle();
		}

		#endregion

		#region Public Properties

		public IThreadSafeValueSourceViewModel<bool> IsEmailConfirmedViewModel { get; }

		public string Subtitle
		{
			get
			{
				return _subtitle.Value;
			}
		}

		public bool IsEmailNotificationsEnabled
		{
			get
			{
				return _isEmailNotificationsEnabled.Get();
			}

			set
			{
				_isEmailNotificationsEnabled.Set(value);
			}
		}

		public string Title { get; }

		#endregion

		#region Methods

		private void OnSendStatementsByEmailValueSourceInvalidated()
		{
			UpdateIsSelectedAndRefreshSubtitle();
		}

		private string CalculateSubtitle()
		{
			// Reads the switch, so the result follows the state that was set just before Refresh.
			return IsEmailNotificationsEnabled ? MobileStrings.EmailOn : MobileStrings.EmailOff;
		}

		private void OnIsEmailNotificationEnabledChanged(bool latestValue)
		{
			// On failure the switch is set back to the source's value, which undoes the user's
			// change while the source still holds the old value.
			_emailStatementAlertService.ModifyEmailStatementAlert(latestValue).OnFailure(result =>
			{
				UpdateIsSelectedAndRefreshSubtitle();
			});
		}

		private void UpdateIsSelectedAndRefreshSubtitle()
		{
			// Refresh runs after the set so the subtitle reads the new switch value; for example,
			// a source value of true gives EmailOn.
			IsEmailNotificationsEnabled = _sendStatementByEmailValueSource.Value;
			_subtitle.Refresh();
		}

		/// <summary>
		/// Releases the field, the event handler and the confirmation view model created in the
		/// constructor.
		/// </summary>
		public void Dispose()
		{
			_isEmailNotificationsEnabled.Dispose();
			_sendStatementByEmailValueSource.Invalidated -= OnSendStatementsByEmailValueSourceInvalidated;
			IsEmailConfirmedViewModel.Dispose();
		}

		#endregion
	}
}
