/*
 * A navigation command type of its own for adding funds, with no extra members.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds
{
	public interface IAddFundsToFollowerCommand : INavigationCommand
	{
	}
}
