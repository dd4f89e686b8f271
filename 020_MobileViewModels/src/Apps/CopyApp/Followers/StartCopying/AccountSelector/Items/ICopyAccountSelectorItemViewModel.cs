/*
 * One selectable account entry, made of a title and its trader account. It notifies property
 * changes and is disposable.
 */
using System;
using Common.Domain.CId.Account;
using MvvmCross.Core.ViewModels;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items
{
	public interface ICopyAccountSelectorItemViewModel : IMvxNotifyPropertyChanged, IDisposable
	{
		string Title { get; }
		ICIdTraderAccount Account { get; }
	}
}
