namespace Mobile.Droid.Infrastructure.Application
{
	/// <summary>
	/// Memory trim levels the platform reports, from the mildest while running to the most
	/// severe while in the background.
	/// </summary>
	public enum MemoryTrimEventType
	{
		RunningModerate,
		RunningLow,
		RunningCritical,
		UiHidden,
		Background,
		Moderate,
		Complete
	}
}
