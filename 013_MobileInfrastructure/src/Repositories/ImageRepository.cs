/*
 * Returns image bytes for a URI, downloading them once and remembering them through weak
 * references so the garbage collector may still reclaim unused images. A miss, or a hit whose
 * target was collected, goes through DownloadImageAndAddToCacheAsync, which stores the new bytes
 * under the URI.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Repositories;
using Mobile.Infrastructure.Services;

namespace Mobile.Infrastructure.Repositories
{
    [Export(InstanceKind.Single, typeof(IImageRepository))]
    public class ImageRepository : IImageRepository
    {
        private readonly IDownloadService _downloadService;
        private readonly Dictionary<string, WeakReference> _imageCollection = new Dictionary<string, WeakReference>();

        public ImageRepository(IDownloadService downloadService)
        {
            this._downloadService = downloadService;
        }

        public async Task<byte[]> GetImageAsync(string uri, IPublicCancellationToken cancellationToken)
        {
            if (_imageCollection.TryGetValue(uri, out var imageWeakRef))
            {
                // A collected target leaves its key in the dictionary; the download below
                // overwrites that entry.
                if (imageWeakRef.Target == null)
                {
                    return await DownloadImageAndAddToCacheAsync(uri, cancellationToken);
                }

                return imageWeakRef.Target as byte[];
            }

            return await DownloadImageAndAddToCacheAsync(uri, cancellationToken);
        }

        private async Task<byte[]> DownloadImageAndAddToCacheAsync(
            string uri,
            IPublicCancellationToken cancellationToken)
        {
            var image = await _downloadService.DownloadAsByteArrayAsync(uri, cancellationToken);

            // A null download is returned as is but not cached, so the next call for the same URI
            // tries again.
            if (image != null)
            {
                _imageCollection[uri] = new WeakReference(image);
            }

            return image;
        }
    }
}
