using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;
using Mobile.Domain.Async;

namespace Mobile.ViewModels.Services.Files.AttachmentHandlers
{
    /// <summary>
    /// Must finish its async initialisation before IsAvailable and GetAndHandleAsync are used.
    /// </summary>
    public interface IAttachmentHandler : IAsyncInitializationObject, IDisposable
    {
        bool IsAvailable { get; }

        /// <summary>
        /// Returns false, if the process has been interrupted in any way
        /// </summary>
        [ItemNotNull]
        Task<bool> GetAndHandleAsync(IPublicCancellationToken publicCancellationToken);
    }
}
