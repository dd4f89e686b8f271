/*
 * Builds a broker account's list-item title from the broker title and the plant status, joined
 * with a localized dash format. The title is a calculated field that is recomputed only on
 * Refresh. The status is looked up asynchronously through a singular operation, which starts at
 * construction and again on each account update. Each run stores the status text, if one came
 * back, and then refreshes the title. Dispose detaches from the account and disposes the
 * operation.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Async;
using Common.Domain.CId.Account;
using Common.Domain.Equality;
using Common.ViewModels.Threading;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.PlantStatuses;
using Mobile.ViewModels.Base;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items
{
	[Export(InstanceKind.PerDependency, "Copy", typeof(IBrokerAccountSelectorItemViewModel))]
	public sealed class BrokerAccountSelectorItemViewModel : ViewModel, IBrokerAccountSelectorItemViewModel
	{
		private readonly IPlantStatusProvider _plantStatusProvider;
		private readonly ISingularAsyncOperation _setPlantStatusToTitleOperation;
		private readonly ICalculatedField<string> _titleField;
		/// <summary>
		/// Null until a lookup returns a status. A later null result leaves the last text in place.
		/// </summary>
		private string _plantStatusTitle;

		public BrokerAccountSelectorItemViewModel(BrokerAccountSelectorItem accountSelectorItem,
			IPlantStatusProvider plantStatusProvider, ISingularAsyncOperationFactory singularAsyncOperationFactory)
		{
			_plantStatusProvider = plantStatusProvider;

			Account = accountSelectorItem.Account;

			_titleField = CalculatedFields.CreateCalculatedField<string>(this,
				nameof(Title),
				GetTitle);

			_setPlantStatusToTitleOperation = singularAsyncOperationFactory.Create(SetPlantStatusToTitleAsync);

			// Until this lookup finishes, the status part is null, and string.Format renders that
			// as empty text.
			StartAsyncOperation();

			Account.Updated += StartAsyncOperation;
		}

		public ICIdTraderAccount Account { get; }

		public string Title => _titleField.Value;

		private void StartAsyncOperation()
		{
			_setPlantStatusToTitleOperation.Start(null);
		}

		private string GetTitle()
		{
			return string.Format(MobileStrings.SeparateByDash, Account.BrokerTitle, _plantStatusTitle);
		}

		private async Task SetPlantStatusToTitleAsync(IPublicCancellationToken cancellationToken)
		{
			var plantStatus =
				await _plantStatusProvider.GetPlantStatusAsync(Account.PlantId,
					cancellationToken);
			// With no status the old text stays. The title is still refreshed, because the broker
			// title may have changed on an account update.
			if (plantStatus != null)
			{
				_plantStatusTitle = plantStatus.Value.ToPlantStatusTitle();
			}

			_titleField.Refresh();
		}

		public void Dispose()
		{
			Account.Updated -= StartAsyncOperation;
			_setPlantStatusToTitleOperation.Dispose();
		}
	}
}
