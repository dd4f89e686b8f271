/*
 * Declares an asynchronous fetch of image bytes for a string URI.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Repositories
{
    public interface IImageRepository
    {
        Task<byte[]> GetImageAsync(string uri, IPublicCancellationToken cancellationToken);
    }
}
