namespace Mobile.Infrastructure.Application.States
{
	/// <summary>
	/// Saves persisted state when the application leaves the foreground.
	/// </summary>
	public interface IPersistenceServiceSaveOnAppDeactivatedMonitor
	{
	}
}
