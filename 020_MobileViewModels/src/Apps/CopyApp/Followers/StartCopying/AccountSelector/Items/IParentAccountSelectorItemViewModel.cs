/*
 * Extends a copy account selector item with parent account details text and a live flag.
 */
using MvvmCross.Core.ViewModels;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items
{
	public interface IParentAccountSelectorItemViewModel : ICopyAccountSelectorItemViewModel
	{
		string ParentAccountDetails { get; }
		bool IsLive { get; }
	}
}
