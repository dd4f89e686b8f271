using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
	/// <summary>
	/// Switches to the tab a tutorial step needs.
	/// </summary>
	public interface IChangeTabForTutorialService
	{
		Task<bool> ChangeTabIfNeeded(ITopViewModelAndCurrentTabViewModel topViewModelAndCurrentTabViewModel);
	}
}
