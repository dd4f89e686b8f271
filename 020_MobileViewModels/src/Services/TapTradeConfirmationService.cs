/*
 * Asks the user to confirm a tap-triggered market order unless the tap mode is Instantly. The
 * prompt combines the trade side, the size formatted for the symbol, the symbol name, the account
 * type and login, and the deposit asset name. It is shown in a Yes/No dialog that the caller's
 * token can cancel.
 */
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Symbols;
using Common.ViewModels.Formatting;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using TradeSize = Common.Domain.Sizes.Size;

namespace Mobile.ViewModels.Services
{
	[Export(InstanceKind.Single, typeof(ITapTradeConfirmationService))]
	public class TapTradeConfirmationService : ITapTradeConfirmationService
	{
		private readonly IDepositAssetProvider _depositAssetProvider;
		private readonly IDialogService _dialogService;
		private readonly ISizeFormatter _sizeFormatter;
		private readonly ITradingAccountInfo _tradingAccountInfo;

		public TapTradeConfirmationService(IDialogService dialogService, ISizeFormatter sizeFormatter,
			ITradingAccountInfo tradingAccountInfo, IDepositAssetProvider depositAssetProvider)
		{
			_dialogService = dialogService;
			_sizeFormatter = sizeFormatter;
			_tradingAccountInfo = tradingAccountInfo;
			_depositAssetProvider = depositAssetProvider;
		}

		/// <summary>
		/// True means the trade may go ahead: immediately when the mode is Instantly, otherwise
		/// only if the user answers Yes.
		/// </summary>
		public async Task<bool> AskForConfirmationIfNeeded(TapTradeMode tradeMode,
			Common.Domain.TradeSide tradeSide, TradeSize size,
			ISymbol symbol, IPublicCancellationToken cancellationToken)
		{
			if (tradeMode == TapTradeMode.Instantly)
			{
				return true;
			}

			// Until the deposit asset provider is ready, the asset name is left blank instead of
			// being read from the provider.
			var depositAssetName = _depositAssetProvider.IsReady ? _depositAssetProvider.DepositAsset.Name : string.Empty;

			// tradeSide and the account type are passed as values, so their text is whatever their
			// ToString produces.
			var message =
				string.Format(
					MobileStrings.PlaceNew_0_MarketOrderFor_1_Of_2_On_3_4_5_Account,
					tradeSide,
					_sizeFormatter.Format(size, symbol),
					symbol.Name,
					_tradingAccountInfo.Type,
					_tradingAccountInfo.Login,
					depositAssetName);

			var result = await _dialogService.ShowConfirmationAsync(
				MobileStrings.ConfirmOrder,
				message,
				MobileStrings.Yes,
				MobileStrings.No,
				cancellationToken);

			// Only a result that succeeded with true confirms; a No answer or a cancelled dialog
			// gives false.
			return result.SucceededWith(true);
		}
	}
}
