/*
 * A broker-specific account selector item type that adds nothing to its base.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items
{
	public interface IBrokerAccountSelectorItemViewModel : ICopyAccountSelectorItemViewModel
	{
	}
}
