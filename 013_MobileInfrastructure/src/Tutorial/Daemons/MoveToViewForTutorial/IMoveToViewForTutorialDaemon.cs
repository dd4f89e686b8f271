namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
	/// <summary>
	/// Moves to the view each tutorial step needs.
	/// </summary>
	public interface IMoveToViewForTutorialDaemon
	{
	}
}
