using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
	/// <summary>
	/// The navigation parameters of the view model a tutorial step moves to.
	/// </summary>
	public interface IViewModelParametersForTutorialProvider
	{
		Task<object?> Get(ITopViewModelAndCurrentTabViewModel topViewModelAndCurrentTabViewModel);
	}
}
