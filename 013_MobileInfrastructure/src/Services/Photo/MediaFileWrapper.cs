/*
 * Adapts a media plugin MediaFile to IPhotoFileWrapper. The name is taken from the file path, the
 * synchronously obtained stream is wrapped in a completed task, and Dispose disposes the
 * underlying file.
 */
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Mobile.Infrastructure.Services.Photo
{
    public class MediaFileWrapper : IPhotoFileWrapper
    {
        private readonly MediaFile _file;

        public MediaFileWrapper(MediaFile file)
        {
            _file = file;
        }

        public string Name => PathParser.GetFileName(_file.Path);

        public Task<Stream> OpenReadAsync()
        {
            return Task.FromResult(_file.GetStream()); 
        }

        public void Dispose()
        {
            _file.Dispose();
        }
    }
}
