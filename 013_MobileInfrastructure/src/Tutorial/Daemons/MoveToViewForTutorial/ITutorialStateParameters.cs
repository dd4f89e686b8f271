namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
	/// <summary>
	/// Where a tutorial step is shown and where it is expected to lead.
	/// </summary>
	public interface ITutorialStateParameters
	{
		ITopViewModelAndCurrentTabViewModel Current { get; }

		ITopViewModelAndCurrentTabViewModel? ExpectedNext { get; }
	}
}
