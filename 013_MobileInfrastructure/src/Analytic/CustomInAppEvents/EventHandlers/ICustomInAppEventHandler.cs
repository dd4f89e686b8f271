namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
	/// <summary>
	/// Logs one kind of custom in-app event.
	/// </summary>
	public interface ICustomInAppEventHandler
	{
	}
}
