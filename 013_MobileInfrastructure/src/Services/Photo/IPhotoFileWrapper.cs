/*
 * A disposable photo file with a non-null name and a non-null read stream that is opened
 * asynchronously.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Services.Photo
{
    public interface IPhotoFileWrapper : IDisposable
    {
        [NotNull]
        string Name { get; }

        [ItemNotNull]
        Task<Stream> OpenReadAsync();
    }
}
