/*
 * A check box item that carries the followers filter type it stands for.
 */
using Mobile.Domain.Copy.Followers.Filter;
using Mobile.ViewModels.Services.Dialogs;

namespace  Mobile.ViewModels.Apps.CopyApp.Followers.TabToolbarItems
{
	public interface IFollowersFilterTypeItemViewModel : ICheckBoxItemViewModel
	{
		FollowersFilterType FilterType { get; }
    }
}
