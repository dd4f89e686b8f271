/*
 * Builds one email statement item view model for a given follower.
 */
using Mobile.Domain.Copy.Followers;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
	public interface IEmailStatementItemViewModelFactory
	{
		IEmailStatementItemViewModel Create(IFollower follower);
	}
}
