/*
 * Builds a titled check box tree group from a repository collection of followers and returns it as
 * a generic group view model.
 */
using Common.Domain.Repositories.Collections;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
	public interface IEmailStatementsGroupViewModelFactory
	{
		ICheckBoxTreeGroupViewModel Create(string title, IRepositoryItems<IFollower> followers);
	}
}
