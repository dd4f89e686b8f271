/*
 * Adds to the list property a command that opens an informational dialog; selection, validation
 * and everything else come from the base list view model.
 */
using Common.Domain.Application;
using Common.ViewModels.Threading;
using Common.ViewModels.Validation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Kyc.Properties.Selectable
{
	public class KycProfileListPropertyWithInfoViewModel<TValue>
		: KycProfileListPropertyViewModel<TValue>, IKycProfileListWithInfoPropertyViewModel<TValue>
	{
		private readonly IDialogService _dialogService;

		public KycProfileListPropertyWithInfoViewModel(string title, int? groupId, 
			IKycProfileValueAdapter<TValue> kycProfileValueAdapter, 
			IListOptionViewModelWithValue<TValue>[] options, 
			IAbstractValidator validator, 
			IMobileRelayCommandFactory commandFactory,
			IDialogService dialogService,
			TitleStyle titleStyle,
			bool isCommonPropertyDataProvider)
			: base(title, groupId, kycProfileValueAdapter, options, validator, titleStyle, isCommonPropertyDataProvider)
		{
			_dialogService = dialogService;
			// The command is created once here and disposed in Dispose before the base cleanup.
			ShowAdditionalInfoCommand = commandFactory.Create(ShowInfo);
		}

		public IMobileCommand ShowAdditionalInfoCommand { get;  }

		private void ShowInfo()
		{
			// The dialog has an empty title, a fixed localized message and an OK button; the
			// message does not depend on this property's title or options.
			_dialogService.ShowDialogAsync("", MobileStrings.AssetsCanBeAnyLiquidAssets, MobileStrings.OK);
		}

		public override void Dispose() 
		{
			ShowAdditionalInfoCommand.Dispose();
			base.Dispose();
		}
	}
}
