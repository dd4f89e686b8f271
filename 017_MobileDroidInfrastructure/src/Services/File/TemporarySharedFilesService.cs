/*
 * Writes byte content to a file in a SharedFiles folder under the cache directory and returns a
 * URI for it from the file provider wrapper. The folder is created first if needed.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.FileManagement;
using Mobile.Droid.Infrastructure.Services.FileProvider;
using Mobile.Infrastructure.FileManagement;

namespace Mobile.Droid.Infrastructure.Services.File
{
    public class TemporarySharedFilesService : ITemporarySharedFilesService
    {
        private readonly ICacheDirectoryProvider _cacheDirectoryProvider;
        private readonly IFileProviderWrapper _fileProviderWrapper;
        private readonly IFileService _fileService;

        public TemporarySharedFilesService(IFileService fileService, IFileProviderWrapper fileProviderWrapper, ICacheDirectoryProvider cacheDirectoryProvider)
        {
            _fileService = fileService;
            _fileProviderWrapper = fileProviderWrapper;
            _cacheDirectoryProvider = cacheDirectoryProvider;
        }

        public async Task<string> CreateTemporaryFile(string fileName, byte[] data)
        {
            var sharedFilesDirectory = _fileService.Combine(_cacheDirectoryProvider.CacheDirectory, "SharedFiles");
            _fileService.EnsureDirectoryExists(sharedFilesDirectory);
            var sharedFilePath = _fileService.Combine(sharedFilesDirectory, fileName);
            // An existing file with the same name is left as it is, so a second call with the same
            // name but different data returns the URI of the first content. For example,
            // "report.pdf" always maps to the same path inside SharedFiles.
            if (_fileService.FileExists(sharedFilePath) == false)
            {
                await _fileService.WriteAllBytesAsync(sharedFilePath, data);
            }
            return _fileProviderWrapper.GetUriForFile(sharedFilePath);
        }
    }
}
