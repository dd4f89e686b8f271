using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
	/// <summary>
	/// The view parameters of a tutorial step; null when the step has none.
	/// </summary>
	public interface ITutorialStateParametersProvider
	{
		ITutorialStateParameters? Get(TutorialStep tutorialStep);
	}
}
