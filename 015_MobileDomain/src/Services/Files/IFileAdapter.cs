/*
 * Declares an asynchronously initialized file source with an availability flag and an asynchronous
 * fetch that returns an IFile.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Async;

namespace Mobile.Domain.Services.Files
{
    public interface IFileAdapter : IAsyncInitializationObject
    {
        bool IsAvailable { get; }

        Task<IFile> GetAsync(IPublicCancellationToken publicCancellationToken);
    }
}
