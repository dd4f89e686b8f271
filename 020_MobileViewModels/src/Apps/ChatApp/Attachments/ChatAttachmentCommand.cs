/*
 * Chat attachment command. Through the handler factory it builds a new chat attachment handler
 * from the given file adapter and compressor. It then passes that handler, the success callback
 * and the cancellation token factory to AttachmentCommandBase, which does the command's work.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Apps.ChatApp.Attachments.AttachmentHandler;
using Mobile.ViewModels.Services.Files;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    [Export(InstanceKind.PerDependency, typeof(IChatAttachmentCommand))]
    public class ChatAttachmentCommand : AttachmentCommandBase, IChatAttachmentCommand
    {
        /// <summary>
        /// The adapter and compressor are used only to create the handler and are not kept by this
        /// class.
        /// </summary>
        public ChatAttachmentCommand(
            IFileAdapter fileAdapter,
            IFileCompressor fileCompressor,
            System.Action actionOnSucceed,
            IFactory<IFileAdapter, IFileCompressor, IChatAttachmentHandler> chatAttachmentHandlerFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory
        ) : base(actionOnSucceed, chatAttachmentHandlerFactory.Create(fileAdapter, fileCompressor),
            privateCancellationTokenFactory)
        {
        }
    }
}
