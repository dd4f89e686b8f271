using JetBrains.Annotations;

namespace Mobile.Infrastructure.Persistence.PlatformSpecificSettings
{
	/// <summary>
	/// the storage of key-value pairs that are specific for the application's platform (ios/android).
	/// </summary>
	public interface IPlatformSpecificSettingsStorage
    {
		/// <summary>
		///	loads the string value from the storage bound to <paramref name="key"/>
		/// </summary>
		/// <param name="key">key to get the value by</param>
		/// <returns>the value from the storage or empty string if there is no such key and empty string cannot be parsed to required variable type</returns>
		[CanBeNull]
        string GetString([NotNull] string key);

		/// <summary>
		/// saves the key-value pair (<paramref name="key"/>, <paramref name="value"/>) to the storage.
		/// </summary>
		void SetString([NotNull] string key, [NotNull]string value);
    }
}
