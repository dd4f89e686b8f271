/*
 * A disposable collection of account selector items for copying, with ItemsChanged signalling
 * changes to the collection.
 */
using System;
using Common.Domain.Repositories.Collections;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.Domain.Copy.Followers.Account
{
	public interface ICopyAccountSelectorItemsRepository : IDisposable
	{
		IRepositoryItemsCollection<IAccountSelectorItem> Items { get; }
		event Action ItemsChanged;
	}
}
