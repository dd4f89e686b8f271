/*
 * Backs an editable row for one trader account. The title, subtitle, hidden flag and swap-free
 * flag are calculated from the account and refreshed on its Updated event. AccountName is a
 * mutable field that the user edits and the validator checks. Two busy-aware async commands send a
 * rename or a hidden toggle through ICIdTraderAccountEditService; both are gated on the service
 * being ready and share one private cancellation token that Dispose cancels. Reads of the wrapped
 * account for sorting go through a getter that asserts the main thread.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;
using Common.Domain.CId.Account;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Account;
using Common.ViewModels.Threading;
using Common.ViewModels.Validation;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Accounts
{
	[Export(InstanceKind.PerDependency, typeof(ITradingAccountViewModel))]
	public class TradingAccountViewModel : ViewModelWithValidation, ITradingAccountViewModel
	{
		private readonly IMobileThreadSafeField<string> _accountNameField;
		private readonly ICIdTraderAccountDisplayTextProvider _cIdTraderAccountDisplayTextProvider;
		private readonly ICIdTraderAccountEditService _cIdTraderAccountEditService;
		private readonly ICalculatedField<bool> _isHiddenField;
		private readonly ICalculatedField<bool> _isSwapFreeField;
		private readonly ICalculatedField<string> _subtitleField;
		private readonly ICalculatedField<string> _titleField;
		private readonly IPrivateCancellationToken _cancellationToken;
		private readonly ICIdTraderAccount _cIdTraderAccount;

		public TradingAccountViewModel(
			ICIdTraderAccount cIdTraderAccount,
			ICIdTraderAccountEditService cIdTraderAccountEditService,
			ICIdTraderAccountDisplayTextProvider cIdTraderAccountDisplayTextProvider,
			IAsyncMobileRelayCommandWithBusyFactory asyncMobileRelayCommandWithBusyFactory,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			ITradingAccountViewModelValidator tradingAccountViewModelValidator
		) : base(tradingAccountViewModelValidator, ValidationMode.Always)
		{
			_cIdTraderAccountEditService = cIdTraderAccountEditService;
			_cIdTraderAccountDisplayTextProvider = cIdTraderAccountDisplayTextProvider;
			_cancellationToken = privateCancellationTokenFactory.Create();
			_cIdTraderAccount = cIdTraderAccount;

			_titleField = CalculatedFields.CreateCalculatedField(this, nameof(Title), CalculateTitle);
			_subtitleField = CalculatedFields.CreateCalculatedField(this, nameof(Subtitle), CalculateSubtitle);
			_isHiddenField = CalculatedFields.CreateCalculatedField(this, nameof(IsHidden), () => _cIdTraderAccount.IsHidden);
			_isSwapFreeField = CalculatedFields.CreateCalculatedField(this, nameof(IsSwapFree), () => _cIdTraderAccount.IsSwapFree);
			// Seeded from the account's current name. It holds the unsaved edit until the rename
			// runs or the account updates.
			_accountNameField = MobileThreadSafeFields.CreateMutable(this, _cIdTraderAccount.AccountName);

			// Rename is enabled only while the edit service is ready and AccountName has no
			// validation error.
			UpdateAccountNameCommand = asyncMobileRelayCommandWithBusyFactory.Create(UpdateAccountNameAsync, () => IsEditServiceReady() && string.IsNullOrEmpty(Errors[nameof(AccountName)]));
			ToggleIsHiddenCommand = asyncMobileRelayCommandWithBusyFactory.Create(ToggleIsHiddenAsync, IsEditServiceReady);

			_cIdTraderAccount.Updated += OnCIdTraderAccountUpdated;
		}

		public string Title => _titleField.Value;
		public string Subtitle => _subtitleField.Value;

		public string AccountName
		{
			get => _accountNameField.Get();
			set => _accountNameField.Set(value);
		}

		public bool IsHidden => _isHiddenField.Value;
		public ICIdTraderAccount CIdTraderAccountInMainThread
		{
			get
			{
				// Asserts that the caller is on the main thread before handing out the account, so
				// comparisons made while sorting must run there.
				ThreadAssert.IsMain();
				return _cIdTraderAccount;
			}
		}

		public IAsyncMobileRelayCommandWithBusy UpdateAccountNameCommand { get; }
		public IAsyncMobileRelayCommandWithBusy ToggleIsHiddenCommand { get; }
		public bool IsSwapFree => _isSwapFreeField.Value;

		private string CalculateTitle()
		{
			var name = _cIdTraderAccountDisplayTextProvider.GetShortDisplayText(_cIdTraderAccount);
			// For example, a live account named Main gives the localized live word followed by " -
			// Main".
			return $"{_cIdTraderAccount.IsLive.IsLiveToLocalizedDemoOrLive()} - {name}";
		}

		private string CalculateSubtitle()
		{
			return _cIdTraderAccountDisplayTextProvider.GetShortDetailsText(_cIdTraderAccount);
		}

		private void OnCIdTraderAccountUpdated()
		{
			_titleField.Refresh();
			_subtitleField.Refresh();
			_isHiddenField.Refresh();
			_isSwapFreeField.Refresh();

			// Overwrites any unsaved edit with the account's stored name, so an update arriving
			// during editing discards the typed text.
			AccountName = _cIdTraderAccount.AccountName;
		}

		private bool IsEditServiceReady()
		{
			return _cIdTraderAccountEditService.IsReady;
		}

		private async Task UpdateAccountNameAsync()
		{
			// Repeats the can-execute checks at run time and also skips the service call when the
			// name has not changed.
			if (AccountName == _cIdTraderAccount.AccountName || !IsEditServiceReady() || Errors[nameof(AccountName)].HasChars())
			{
				return;
			}

			// The shared token lets Dispose cancel a rename that is still in flight.
			await _cIdTraderAccountEditService.UpdateAccountNameAsync(_cIdTraderAccount, AccountName, _cancellationToken.PublicToken)
				.HandleCancellation();
		}

		private Task ToggleIsHiddenAsync()
		{
			return _cIdTraderAccountEditService.ToggleIsHiddenAsync(_cIdTraderAccount, _cancellationToken.PublicToken)
				.HandleCancellation();
		}

		public override void Dispose()
		{
			// After the base disposal, this detaches from the account, cancels pending edit calls
			// through the shared token, and then frees the edit field and both commands.
			base.Dispose();

			_cIdTraderAccount.Updated -= OnCIdTraderAccountUpdated;

			_cancellationToken.Cancel();
			_accountNameField.Dispose();
			UpdateAccountNameCommand.Dispose();
			ToggleIsHiddenCommand.Dispose();
		}
	}
}
