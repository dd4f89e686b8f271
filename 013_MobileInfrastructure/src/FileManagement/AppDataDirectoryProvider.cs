/*
 * Exposes the Xamarin.Essentials app-data directory, read once when the instance is created.
 */
namespace Mobile.Infrastructure.FileManagement
{
    public class AppDataDirectoryProvider : IAppDataDirectoryProvider
    {
        public string AppDataDirectory { get; } = Xamarin.Essentials.FileSystem.AppDataDirectory;
    }
}
