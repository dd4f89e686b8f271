/*
 * Full-screen view model that exposes check box tree groups in a UI-thread collection, plus a
 * loading flag.
 */
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
	public interface IEmailStatementsViewModel : IFullScreenViewModel
	{
		UIThreadCollection<ICheckBoxTreeGroupViewModel> Groups { get; }
		bool IsLoading { get; }
	}
}
