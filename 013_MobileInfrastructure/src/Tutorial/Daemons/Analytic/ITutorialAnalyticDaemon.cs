namespace Mobile.Infrastructure.Tutorial.Daemons.Analytic
{
	/// <summary>
	/// Reports tutorial progress to analytics.
	/// </summary>
	public interface ITutorialAnalyticDaemon
	{
	}
}
