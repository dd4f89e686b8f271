/*
 * Expandable group of follower view models under one parent account. It exposes a name and that
 * account's selector item view model, notifies property changes and must be disposed.
 */
using Common.ViewModels.Collections;
using Common.Domain.CId.Account;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;

namespace  Mobile.ViewModels.Apps.CopyApp.Followers.Grouping
{
	public interface IExpandableParentAccountViewModel : IExpandableGroup<IFollowerViewModel>, System.ComponentModel.INotifyPropertyChanged, System.IDisposable
	{
		string Name { get; }
		IParentAccountSelectorItemViewModel AccountViewModel { get; }
	}
}
