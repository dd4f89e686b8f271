/*
 * Exposes the currently selected trader account and an event for changes to the selection.
 */
using System;
using Common.Domain.CId.Account;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
	public interface ISelectedAccountProvider
	{
		ICIdTraderAccount SelectedAccount { get; }
		event Action SelectedAccountChanged;
	}
}
