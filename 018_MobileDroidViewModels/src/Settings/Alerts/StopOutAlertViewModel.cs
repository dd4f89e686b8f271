/*
 * Stop-out alert settings whose title shows the account's stop-out level; the title is rebuilt
 * whenever the trading account info reports an update.
 */
namespace Mobile.Droid.ViewModels.Settings.Alerts
{
	using Common.Domain.Account;
	using Common.Domain.Async;
	using Common.Domain.CId.EmailAlerts;
	using Common.Domain.Connection;
	using Common.Domain.Extensions;

	using LocalizedStrings;

	using Mobile.Domain.EmailAlerts;
	using Mobile.ViewModels.Settings.Alerts;

	public class StopOutAlertViewModel : AlertViewModel, IStopOutAlertViewModel
	{
		#region Constants and Fields

		private readonly ITradingAccountInfo _tradingAccountInfo;

		#endregion

		#region Constructors and Destructors

		public StopOutAlertViewModel(
			ICIdEmailAlert alert,
			ITradingAccountInfo tradingAccountInfo,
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
				null)
		{
			_tradingAccountInfo = tradingAccountInfo;

			_tradingAccountInfo.Updated += UpdateTitle;
			// The base receives a null title, and this call sets the real one before construction
			// ends.
			UpdateTitle();
		}

		#endregion

		#region Methods

		private void UpdateTitle()
		{
			var alertName = MobileStrings.EmailAlerts_StopOut;
			var marginStopoutLevel = _tradingAccountInfo.MarginStopoutLevel;

			// Example: a level of 50 gives the localized name followed by " (50%)", while a level
			// of 0 shows the name alone.
			Title = marginStopoutLevel == 0m ? alertName : string.Format("{0} ({1}%)", alertName, marginStopoutLevel);
		}

		public override void Dispose()
		{
			// Unsubscribes so the account info stops calling UpdateTitle on a disposed view model.
			_tradingAccountInfo.Updated -= UpdateTitle;

			base.Dispose();
		}

		#endregion
	}
}
