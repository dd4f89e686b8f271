/*
 * Exposes a shared attachment URI through the shared-file interface; it always reports itself
 * available and reads the file from the URI when asked.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Async;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Services.Files;

namespace Mobile.Droid.Infrastructure.Services.File
{
    public class DroidSharedFileAdapter : AsyncInitializationObject, ISharedFileAdapter
    {
        private readonly ISharedAttachmentReader _sharedAttachmentReader;
        private readonly string _uri;

        public DroidSharedFileAdapter(string uri, ISharedAttachmentReader sharedAttachmentReader)
        {
            _uri = uri;
            _sharedAttachmentReader = sharedAttachmentReader;
        }

        public bool IsAvailable => true;

        /// <summary>
        /// The token is ignored and the read runs synchronously on the caller's thread; the result
        /// is only wrapped in an already completed task.
        /// </summary>
        public Task<IFile> GetAsync(IPublicCancellationToken _)
        {
            return Task.FromResult<IFile>(_sharedAttachmentReader.GetFile(_uri));
        }
    }
}
