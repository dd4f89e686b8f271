/*
 * Adapts a Xamarin.Essentials FileResult to IPhotoFileWrapper, passing through its file name and
 * its asynchronous read stream unchanged. Disposal leaves the FileResult untouched.
 */
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Services.Photo
{
    public class FileResultWrapper : IPhotoFileWrapper
    {
        private readonly FileResult _file;

        public FileResultWrapper(FileResult file)
        {
            _file = file;
        }

        public string Name => _file.FileName;

        public Task<Stream> OpenReadAsync()
        {
            return _file.OpenReadAsync();
        }

        public void Dispose()
        {
            // No need to dispose
        }
    }
}
