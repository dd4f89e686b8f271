namespace Mobile.Infrastructure.FileManagement
{
	/// <summary>
	/// provides information about the location of the cache directory.
	/// For android it is the path is Android/data/<package_name>/cache
	/// For iOS it is /Library/Caches
	/// </summary>
	public interface ICacheDirectoryProvider
    {
		/// <summary>
		/// absolute path to the cache directory.
		/// </summary>
		string CacheDirectory { get; }
    }
}
