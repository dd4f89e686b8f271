/*
 * Turns a domain account-selector item into its view model by checking the item's runtime type.
 * Broker items go as they are to the broker factory. Parent account items pass only their wrapped
 * account to the parent factory. Any other type throws.
 */
using Core.Container;
using Core.Container.Attributes;
using Common.Domain.CId.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items
{
	[Export(InstanceKind.Single, "Copy", typeof(IAccountSelectorItemViewModelFactory))]
	public class AccountSelectorItemViewModelFactory : IAccountSelectorItemViewModelFactory
	{
		private readonly IFactory<BrokerAccountSelectorItem, IBrokerAccountSelectorItemViewModel> _brokerItemViewModelFactory;
		private readonly IFactory<ICIdTraderAccount, IParentAccountSelectorItemViewModel> _parentAccountSelectorItemViewModelFactory;

		public AccountSelectorItemViewModelFactory(
			IFactory<BrokerAccountSelectorItem, IBrokerAccountSelectorItemViewModel>
				brokerItemViewModelFactory,
			IFactory<ICIdTraderAccount, IParentAccountSelectorItemViewModel> parentAccountSelectorItemViewModelFactory)
		{
			_brokerItemViewModelFactory = brokerItemViewModelFactory;
			_parentAccountSelectorItemViewModelFactory = parentAccountSelectorItemViewModelFactory;
		}

		public ICopyAccountSelectorItemViewModel Create(IAccountSelectorItem accountSelectorItem)
		{
			switch (accountSelectorItem)
			{
				case BrokerAccountSelectorItem item:
					return _brokerItemViewModelFactory.Create(item);

				case ParentAccountItem item:
					// The parent factory is keyed on the trader account, so the item wrapper
					// itself is dropped here.
					return _parentAccountSelectorItemViewModelFactory.Create(item.Account);

				default:
					// The message is the type name of the item that had no match. A null item also
					// lands here, and GetType then throws NullReferenceException instead.
					throw new ArgumentException(accountSelectorItem.GetType().ToString());
			}
		}
	}
}
