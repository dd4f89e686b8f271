/*
 * Stands in for a linked account when only the last logged-in user's stored details are known. The
 * title, live flag and details text are calculated fields read from
 * ILastLoggedInUserInformationService, and all three refresh together on its Updated event.
 * Account is always null, IsSwapFree is always false, and the selector command only writes a trace
 * log entry. Dispose detaches from the service event.
 */
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Accounts.Selector
{
	[Export(InstanceKind.PerDependency, typeof(IDummyLinkedAccountViewModel))]
	public class DummyLinkedAccountViewModel : ViewModel, IDummyLinkedAccountViewModel
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DummyLinkedAccountViewModel));
		private readonly ICalculatedField<bool> _isLive;
		private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;
		private readonly ICalculatedField<string> _shortDetailsText;
		private readonly ICalculatedField<string> _shortDisplayText;

		public DummyLinkedAccountViewModel(ILastLoggedInUserInformationService lastLoggedInUserInformationService)
		{
			_lastLoggedInUserInformationService = lastLoggedInUserInformationService;
			_lastLoggedInUserInformationService.Updated += OnLastLoggedInUserInformationUpdated;

			_isLive = CalculatedFields.CreateCalculatedField(this, nameof(IsLive), CalculateIsLive);
			// Tied to the Title property name. It yields the stored account name, or the login
			// when that name is empty.
			_shortDisplayText = CalculatedFields.CreateCalculatedField(this, nameof(Title), GenerateShortDisplayText);
			_shortDetailsText = CalculatedFields.CreateCalculatedField(this, nameof(ShortDetailsText), GenerateShortDetailsText);

			ShowAccountSelectorCommand = new MobileRelayCommand(() =>
			{
				_logger.Trace($"{nameof(ShowAccountSelectorCommand)} on {nameof(DummyLinkedAccountViewModel)} invoked.");
			});
		}

		public IMobileCommand ShowAccountSelectorCommand { get; }
		public ICIdTraderAccount Account => null;
		/// <summary>
		/// Read from the service on each access rather than held in a calculated field, so it needs
		/// no refresh to follow the latest stored name.
		/// </summary>
		public bool HasName => _lastLoggedInUserInformationService.AccountName.HasChars();
		public bool IsLive => _isLive.Value;
		public bool IsSwapFree => false;
		public string Title => _shortDisplayText.Value;

		/// <summary>
		/// A plain auto-property with no change notification, unlike the calculated fields.
		/// </summary>
		public bool IsChecked { get; set; }
		public string ShortDetailsText => _shortDetailsText.Value;

		private bool CalculateIsLive()
		{
			var environmentType = _lastLoggedInUserInformationService.EnvironmentType;
			return environmentType == EnvironmentType.Live;
		}

		private string GenerateShortDetailsText()
		{
			// The details line is only the deposit asset class name, unlike the composed text used
			// for real accounts.
			return _lastLoggedInUserInformationService.DepositAssetClassName;
		}

		private string GenerateShortDisplayText()
		{
			return HasName
				? _lastLoggedInUserInformationService.AccountName
				: _lastLoggedInUserInformationService.Login.ToString();
		}

		private void OnLastLoggedInUserInformationUpdated()
		{
			_isLive.Refresh();
			_shortDisplayText.Refresh();
			_shortDetailsText.Refresh();
		}

		public void Dispose()
		{
			_lastLoggedInUserInformationService.Updated -= OnLastLoggedInUserInformationUpdated;
			ShowAccountSelectorCommand.Dispose();
		}
	}
}
