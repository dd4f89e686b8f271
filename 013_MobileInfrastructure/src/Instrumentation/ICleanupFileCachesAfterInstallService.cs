namespace Mobile.Infrastructure.Instrumentation
{
	/// <summary>
	/// Removes file caches left from a previous installation.
	/// </summary>
	public interface ICleanupFileCachesAfterInstallService
	{
	}
}
