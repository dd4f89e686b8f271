/*
 * Margin call alert settings that add a selected margin level and a list of default levels to the
 * base alert's email and push switches. Choosing a level that differs from the margin call's
 * threshold updates the margin call and starts the base's send operation. That operation sends the
 * alert flags and the margin level update concurrently. The selection and the default list are
 * resynced from the margin call and the level factory when those change.
 */
namespace Mobile.Droid.ViewModels.Settings.Alerts
{
	using System.Collections.Generic;
	using System.Threading.Tasks;

	using Common.Domain.Async;
	using Common.Domain.CId.EmailAlerts;
	using Common.Domain.Connection;
	using Common.Domain.Connection.Promises;
	using Common.Domain.Extensions;
	using Common.Domain.Promises;
	using Common.ViewModels.EmailAlerts.MarginCallAlerts;
	using Common.ViewModels.Threading;

	using Core.Framework.Extension.Cancellation;

	using LocalizedStrings;

	using Mobile.Domain.EmailAlerts;
	using Mobile.ViewModels.Settings.Alerts;
	using Mobile.ViewModels.Threading;

	public class MarginCallAlertViewModel : AlertViewModel, IMarginCallAlertViewModel
	{
		#region Constants and Fields

		private readonly ICIdEmailAlert _alert;

		private readonly ICIdMarginCallRepository _cIdMarginCallRepository;

		private readonly CIdMarginCall _marginCall;

		private readonly IMarginLevelsFactory _marginLevelsFactory;

		private readonly IMobileThreadSafeField<MarginLevel> _selectedMarginLevel;

		private IEnumerable<MarginLevel> _defaultMarginLevels;

		#endregion

		#region Constructors and Destructors

		public MarginCallAlertViewModel(
			CIdMarginCall marginCall,
			ICIdEmailAlert alert,
			string title,
			ICIdMarginCallRepository cIdMarginCallRepository,
			IMarginLevelsFactory marginLevelsFactory,
			ISingularAsyncOperationFactory singularAsyncOperationFactory,
			ICIdEmailAlertRepository cIdEmailAlertRepository,
			ICIdLoggedInUserService cIdLoggedInUserService,
			ISendEmailValueSourceFactory sendEmailValueSourceFactory)
			: base(
				alert,
				singularAsyncOperationFactory,
				cIdEmailAlertRepository,
				cIdLoggedInUserService,
				sendEmailValueSourceFactory,
				title)
		{
			_marginCall = marginCall;
			_alert = alert;

			_cIdMarginCallRepository = cIdMarginCallRepository;
			_marginLevelsFactory = marginLevelsFactory;
			// Must exist before UpdateSelectedMarginLevel below, which sets it.
			_selectedMarginLevel = MobileThreadSafeFields.CreateMutable<MarginLevel>(this, OnSetSelectedMarginLevel);
			_marginCall.Updated += OnAlertUpdated;

			// Seeds the selection from the current threshold; if the created level carries that
			// threshold, OnSetSelectedMarginLevel starts no send.
			UpdateSelectedMarginLevel();
			_marginLevelsFactory.DefaultLevelsChanged += UpdateDefaultMarginLevels;
			UpdateDefaultMarginLevels();
		}

		#endregion

		#region Public Properties

		public IEnumerable<MarginLevel> DefaultMarginLevels
		{
			get
			{
				return _defaultMarginLevels;
			}

			private set
			{
				// Equals on sequences compares references unless the concrete type overrides it,
				// so a notification is skipped only for the same instance or an equal-by-override
				// value.
				if (Equals(_defaultMarginLevels, value))
				{
					return;
				}

				_defaultMarginLevels = value;
				RaisePropertyChanged();
			}
		}

		public MarginLevel SelectedMarginLevel
		{
			get
			{
				return _selectedMarginLevel.Get();
			}

			set
			{
				_selectedMarginLevel.Set(value);
			}
		}

		#endregion

		#region Methods

		private void UpdateDefaultMarginLevels()
		{
			DefaultMarginLevels = _marginLevelsFactory.CreateDefault();
		}

		private void OnSetSelectedMarginLevel(MarginLevel latestValue)
		{
			// Example: with a threshold of 50, picking 100 updates the margin call to 100 and
			// starts a send; picking 50 does nothing.
			if (latestValue.Level != _marginCall.MarginLevelThreshold)
			{
				_marginCall.Update(latestValue.Level);

				SendNotificationsSettingsOperation.Start();
			}
		}

		protected override async Task SendNotificationsSettingsInternalAsync(IPublicCancellationToken cancellationToken)
		{
			// When both the email and push flags still match the stored alert, an already
			// successful result replaces the base send; otherwise the base sends them.
			var alertSettingsTask = IsAlertSettingsChanged()
				                        ? Task.FromResult(ServerResult.Success)
				                        : base.SendNotificationsSettingsInternalAsync(cancellationToken);
			// The margin level update is sent on every call, in parallel with the alert-flag task.
			var updateMarginCallTask = GetUpdateMarginCallTaskIfNeeded(cancellationToken);

			await Task.WhenAll(alertSettingsTask, updateMarginCallTask);
		}

		private bool IsAlertSettingsChanged()
		{
			return IsEmailNotificationsEnabled == _alert.SendEmail
			       && IsPushNotificationsEnabled == _alert.SendPush;
		}

		private async Task<ServerResult> GetUpdateMarginCallTaskIfNeeded(IPublicCancellationToken cancellationToken)
		{
			return await _cIdMarginCallRepository.UpdateNotification(_marginCall, SelectedMarginLevel.Level, cancellationToken);
		}

		protected override void UpdateSettings()
		{
			base.UpdateSettings();
			// Resyncs after the base refresh so the selection follows the margin call's current
			// threshold.
			UpdateSelectedMarginLevel();
		}

		private void UpdateSelectedMarginLevel()
		{
			SelectedMarginLevel = _marginLevelsFactory.Create(_marginCall.MarginLevelThreshold);
		}

		public override void Dispose()
		{
			// All subscriptions and the field are released before base.Dispose.
			_marginCall.Updated -= OnAlertUpdated;
			_marginLevelsFactory.DefaultLevelsChanged -= UpdateDefaultMarginLevels;
			_selectedMarginLevel.Dispose();

			base.Dispose();
		}

		#endregion
	}
}
