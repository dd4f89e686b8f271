/*
 * Exposes the Xamarin.Essentials cache directory as a single container-registered instance,
 * captured once when that instance is built.
 */
using Core.Container.Attributes;

namespace Mobile.Infrastructure.FileManagement
{
    [Export(InstanceKind.Single, typeof(ICacheDirectoryProvider))]
    public class CacheDirectoryProvider : ICacheDirectoryProvider
    {
        public string CacheDirectory { get; } = Xamarin.Essentials.FileSystem.CacheDirectory;
    }
}
